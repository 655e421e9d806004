/*
 * Tool strip that switches between a large and a small icon list and decides for each button
 * whether its caption shows. Each AvToolBarButton is set up as it is added, and changing
 * PopiskyVzdy applies the rule again to all items. The chosen icon size is remembered per UID, but
 * only in a static table for the life of the process.
 */
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Panel nástrojů agendy: tlačítka (AvToolBarButton) s ikonami z ImageList (velké 32 px) nebo SmallImageList;
	/// s PopiskyVzdy se pod ikonou ukazuje i text tlačítka.
	/// </summary>
	public class AvToolBar : ToolStrip
	{
		/// <summary>Velikost malých ikon (16 nebo 24 px).</summary>
		public static int SmallSize = 24;

		private string uid;
		private bool popiskyVzdy;
		private bool velkeIkony = true;
		private ImageList imageList;
		private ImageList smallImageList = new ImageList();
		private ImageList largeImageList = new ImageList();

		public AvToolBar()
		{
			// SmallSize is read here, so changing it affects only toolbars created afterwards.
			smallImageList.ImageSize = new System.Drawing.Size(SmallSize, SmallSize);
			largeImageList.ImageSize = new System.Drawing.Size(32, 32);
			GripStyle = ToolStripGripStyle.Hidden;
			ItemAdded += delegate(object s, ToolStripItemEventArgs e) { nastavTlacitko(e.Item); };
		}

		public string UID { get { return uid; } set { uid = value; } }

		/// <summary>Popisky tlačítek se zobrazují vždy.</summary>
		public bool PopiskyVzdy
		{
			get { return popiskyVzdy; }
			set { popiskyVzdy = value; foreach (ToolStripItem i in Items) nastavTlacitko(i); }
		}

		public new ImageList ImageList
		{
			get { return imageList; }
			// The assigned list reaches the strip only in large-icon mode; in small mode the small
			// list stays active.
			set { imageList = value; base.ImageList = velkeIkony ? value : smallImageList; }
		}

		public ImageList SmallImageList { get { return smallImageList; } set { smallImageList = value; } }
		public ImageList LargeImageList { get { return largeImageList; } set { largeImageList = value; } }

		/// <summary>Přepne velké a malé ikony.</summary>
		public bool VelkeIkony
		{
			get { return velkeIkony; }
			set
			{
				velkeIkony = value;
				base.ImageList = value ? (imageList ?? largeImageList) : smallImageList;
				// Scaling follows the active list, for example 32×32 for the large list, and falls
				// back to 16×16 when there is none.
				ImageScalingSize = base.ImageList == null ? new System.Drawing.Size(16, 16) : base.ImageList.ImageSize;
			}
		}

		private void nastavTlacitko(ToolStripItem item)
		{
			AvToolBarButton b = item as AvToolBarButton;
			if (b == null) return;
			// A button without an image always shows its caption so it is not left blank. With an
			// image, the caption appears only under PopiskyVzdy.
			b.Text = (popiskyVzdy || b.ImageIndex < 0) ? b.SkrytyText : "";
			b.DisplayStyle = b.Text.Length > 0 && b.ImageIndex >= 0 ? ToolStripItemDisplayStyle.ImageAndText
				: (b.ImageIndex >= 0 ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text);
			b.TextImageRelation = TextImageRelation.ImageAboveText;
		}

		/// <summary>Velikost ikon z nastavení uživatele (v tomto běhu programu).</summary>
		public void ReadOptionFromXML()
		{
			// Nothing happens without a UID or a saved value for it.
			if (uid != null && nastaveni.Contains(uid)) VelkeIkony = (bool)nastaveni[uid];
		}

		public void SaveOptionToXML()
		{
			if (uid != null) nastaveni[uid] = velkeIkony;
		}

		private static readonly System.Collections.Hashtable nastaveni = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
	}
}
