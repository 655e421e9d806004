/*
 * Radio button that also stores an identifier and a developer tooltip text, held in plain fields
 * for the IUID and IDeveloperToolTip interfaces.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Přepínač s identifikátorem.
	/// </summary>
	public class AvRadioButton : RadioButton, IUID, IDeveloperToolTip
	{
		private string uid;
		private string textProDeveloperToolTip;

		public AvRadioButton()
		{
		}

		[DefaultValue(null)]
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}

		/// <summary>
		/// Hidden from the property grid and never written into designer code, so it is only set at
		/// run time.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TextProDeveloperToolTip
		{
			get { return textProDeveloperToolTip; }
			set { textProDeveloperToolTip = value; }
		}
	}//konec AvRadioButton
}
