using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Seznam agend z katalogu agend (moduly a jejich agendy) jako ikony ve skupinách podle modulů.
	/// Položka (Item) je definice agendy; dvojklik vybere agendu (AgendaVybrana).
	/// </summary>
	public class AvSeznamAgend : UserControl
	{
		/// <summary>ID, které místo spuštění agendy otevře seznam agend.</summary>
		public const string NovaAgenda = "NOVA_AGENDA";

		/// <summary>
		/// Definice jedné agendy katalogu.
		/// </summary>
		public class Item : IDefiniceAgendy
		{
			public string ID { get; set; }
			public string IDForXML { get; set; }
			public string Label { get; set; }
			/// <summary>Ikona agendy (cesta k .ico vůči adresáři programu).</summary>
			public string Picture { get; set; }
			public string AssemblyName { get; set; }
			public string ClassName { get; set; }
			public string IDNadrizenaAgenda { get; set; }
			public string Description { get; set; }
			public string GuidProFrmWorking { get; set; }
			/// <summary>Název modulu, do něhož agenda patří.</summary>
			public string Modul { get; set; }
			public string Shortcut { get; set; }

			public override string ToString()
			{
				return Label;
			}
		}

		private readonly ListView listView = new ListView();
		private readonly ImageList velkeIkony = new ImageList();

		public event EventHandler AgendaVybrana;

		public AvSeznamAgend()
		{
			velkeIkony.ImageSize = new Size(32, 32);
			velkeIkony.ColorDepth = ColorDepth.Depth32Bit;
			listView.Dock = DockStyle.Fill;
			listView.View = View.LargeIcon;
			listView.LargeImageList = velkeIkony;
			listView.MultiSelect = false;
			listView.HideSelection = false;
			listView.ItemActivate += delegate { if (AgendaVybrana != null && SelectedItem != null) AgendaVybrana(this, EventArgs.Empty); };
			Controls.Add(listView);
		}

		/// <summary>Ukáže dané agendy ve skupinách podle modulů.</summary>
		public void NaplnSe(Item[] agendy)
		{
			listView.BeginUpdate();
			listView.Items.Clear();
			listView.Groups.Clear();
			velkeIkony.Images.Clear();
			Hashtable skupiny = new Hashtable();
			foreach (Item it in agendy)
			{
				string modul = it.Modul ?? "";
				ListViewGroup g = (ListViewGroup)skupiny[modul];
				if (g == null)
				{
					g = new ListViewGroup(modul, modul);
					skupiny[modul] = g;
					listView.Groups.Add(g);
				}
				ListViewItem li = new ListViewItem(it.Label, g);
				li.Tag = it;
				li.ToolTipText = it.Description;
				Bitmap ikona = AvSeznamDefinovanychAgend.VratIkonu(it.Picture, 32);
				if (ikona != null)
				{
					velkeIkony.Images.Add(ikona);
					li.ImageIndex = velkeIkony.Images.Count - 1;
				}
				listView.Items.Add(li);
			}
			listView.EndUpdate();
			if (listView.Items.Count > 0) listView.Items[0].Selected = true;
		}

		/// <summary>Vybraná agenda (null: žádná).</summary>
		public Item SelectedItem
		{
			get { return listView.SelectedItems.Count == 0 ? null : (Item)listView.SelectedItems[0].Tag; }
		}
	}
}
