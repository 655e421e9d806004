using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Hlavní menu okna.
	/// </summary>
	public class AvMenuStrip : MenuStrip
	{
		public AvMenuStrip()
		{
		}

		public ToolStripItemCollection MenuItems
		{
			get { return this.Items; }
		}

		/// <summary>
		/// Vloží položku na danou pozici.
		/// </summary>
		public void Add(int index, ToolStripItem item)
		{
			this.Items.Insert(index, item);
		}
	}//konec AvMenuStrip
}
