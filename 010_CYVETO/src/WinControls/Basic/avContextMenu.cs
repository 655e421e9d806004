using System;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
    /// <summary>
    /// Context menu that adds a Popup event, raised each time the menu opens.
    /// </summary>
    public class AvContextMenu : ContextMenuStrip
	{
        private EventHandler onPopup;

		/// <summary>
		/// Vytvari novou instanci tridy
		/// </summary>
		public AvContextMenu()
		{

			this.Opening += new System.ComponentModel.CancelEventHandler(this.AvMenuItem_DropDownOpening);
		}

		/// <summary>
		/// Vytvari novou instanci tridy pro urcite pole polozek
		/// </summary>
		/// <param name="menuItems">Pole polozek menu</param>
		public AvContextMenu(AvMenuItem[] menuItems) : this()
		{
			this.Items.AddRange(menuItems);
		}

		public ToolStripItemCollection MenuItems
		{
			get { return this.Items; }
		}

		/// <summary>
		/// occours before showing context menu
		/// </summary>
		public event EventHandler Popup
		{
			add	{	onPopup += value;	}
			remove	{ onPopup -= value; }
		}

		private void AvMenuItem_DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Raised from Opening, before the menu is shown; the CancelEventArgs are not passed
			// on, so handlers cannot cancel it.
			if (this.onPopup != null)
				this.onPopup(sender, new EventArgs());
		}

	}
}
