using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Položka menu s identifikátorem (UID, ParentUID), ikonou, zkratkou a podpoložkami (MenuItems);
	/// Popup nastává před otevřením podpoložek.
	/// </summary>
	public class AvMenuItem : ToolStripMenuItem
	{
		private string uid;
		private string parentUID;
		private Shortcut shortcut = Shortcut.None;
		private EventHandler onPopup;

		public AvMenuItem()
		{
			this.DropDownOpening += new EventHandler(this.AvMenuItem_DropDownOpening);
		}

		public AvMenuItem(string text) : this()
		{
			this.Text = text;
		}

		public AvMenuItem(string text, EventHandler onClick) : this(text)
		{
			if (onClick != null)
				this.Click += onClick;
		}

		public AvMenuItem(string text, ToolStripItem[] items) : this(text)
		{
			this.DropDownItems.AddRange(items);
		}

		[DefaultValue(null)]
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}

		[DefaultValue(null)]
		public string ParentUID
		{
			get { return parentUID; }
			set { parentUID = value; }
		}

		/// <summary>
		/// Ikona položky.
		/// </summary>
		[DefaultValue(null)]
		public Image Icon
		{
			get { return this.Image; }
			set { this.Image = value; }
		}

		/// <summary>
		/// Klávesová zkratka položky.
		/// </summary>
		[DefaultValue(Shortcut.None)]
		public Shortcut Shortcut
		{
			get { return shortcut; }
			set
			{
				shortcut = value;
				this.ShortcutKeys = (Keys)value;
			}
		}

		public ToolStripItemCollection MenuItems
		{
			get { return this.DropDownItems; }
		}

		/// <summary>
		/// Položka je v menu zobrazena (nezávisle na tom, zda je menu právě otevřené).
		/// </summary>
		[DefaultValue(true)]
		public bool ViditelneVMenu
		{
			get { return this.Available; }
			set { this.Available = value; }
		}

		/// <summary>
		/// Nastává před otevřením podpoložek.
		/// </summary>
		public event EventHandler Popup
		{
			add { onPopup += value; }
			remove { onPopup -= value; }
		}

		private void AvMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			if (this.onPopup != null)
				this.onPopup(this, e);
		}
	}//konec AvMenuItem
}
