/*
 * TabPage base that adds three stored string values: a developer tooltip text, a UID and a logical
 * operator. The tooltip text is hidden from the designer and the property grid. The class only
 * holds these values and reads none of them itself.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.Sys.XamlPrizpusobeni;
namespace CYVETO.WinControls.Basic
{
	[MDAName("CYVETOBasic:CYVETOTabPage")]
	public class AvTabPage: TabPage, IDeveloperToolTip
	{
		/// <summary>
		/// Not serialized by the designer and not shown in the property grid, so it can only be set
		/// at run time.
		/// </summary>
		private string textProDeveloperToolTip;
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string TextProDeveloperToolTip
		{
			get { return textProDeveloperToolTip; }
			set { textProDeveloperToolTip = value; }
		}

		public AvTabPage()
		{
		}

		public AvTabPage(string text): base(text)
		{
		}

		// UID pro agendy WorkFlow---------------------------------------------------------------
		private string uid = null;
		/// <summary>
		/// Null until someone assigns it.
		/// </summary>
		[DefaultValue(null)]
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}
		//------------------------------------------------------------------------------------------


		// LogicOperator pro agendy MicroFilterForm-------------------------------------------
		private string logicOperator = " and ";
		/// <summary>
		/// The field starts as " and ", with a space on both sides.
		/// </summary>
		[DefaultValue(null)]
		public string LogicOperator
		{
			get { return logicOperator; }
			set { logicOperator = value; }
		}
		//---------------------------------------------------------------------------------

	}
}
