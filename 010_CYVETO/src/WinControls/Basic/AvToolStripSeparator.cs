using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Oddělovač položek menu.
	/// </summary>
	public class AvToolStripSeparator : ToolStripSeparator
	{
		public AvToolStripSeparator()
		{
		}
	}//konec AvToolStripSeparator
}
