using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Tlačítko panelu nástrojů agendy (UID položky menu, ParentUID agendy); SkrytyText je popisek tlačítka.
	/// </summary>
	public class AvToolBarButton : ToolStripButton
	{
		private string skrytyText = "";

		public AvToolBarButton()
		{
		}

		public string UID { get; set; }
		public string ParentUID { get; set; }

		public string SkrytyText
		{
			get { return skrytyText; }
			set { skrytyText = value ?? ""; if (Owner is AvToolBar) Text = ((AvToolBar)Owner).PopiskyVzdy ? skrytyText : ""; }
		}
	}
}
