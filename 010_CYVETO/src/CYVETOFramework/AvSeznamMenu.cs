using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Menu agendy: položky (Item) s umístěním (menu, kontextové menu, tlačítka, panel nástrojů), z nichž rámec agendy
	/// sestaví položku hlavního menu, kontextové menu seznamu, tlačítka a panel nástrojů. Klik na položku vyvolá OnClick
	/// s ID položky; změnu dostupnosti položky hlásí SetEnableOnMenuItemEvent.
	/// </summary>
	public class AvSeznamMenu : IOdstranSiObjekty
	{
		public delegate void ClickDelegate(string uid);
		public delegate void ZmenaEnableNaMenuDelegate(string agendaID, string uid, bool enable);

		/// <summary>
		/// Jedna položka menu agendy.
		/// </summary>
		public class Item
		{
			/// <summary>Kde se položka zobrazí (lze kombinovat); od NewOne začíná nová skupina.</summary>
			[Flags]
			public enum ItemLocation
			{
				None = 0,
				Menu = 1,
				Context = 2,
				Buttons = 4,
				StandardToolBar = 8,
				ToolBar = StandardToolBar,
				SmallIconOnly = 16,
				/// <summary>A separator follows the item in the file menu only.</summary>
				KonecPouzeSepFile = 32,
				Misc = Menu | Context | Buttons | StandardToolBar,
				NewOne = 64,
				SEPARATOR = NewOne
			}

			private string id;
			private string label;
			private string description;
			private string icoFile;
			private string icoFileNad;
			private ItemLocation group = ItemLocation.Misc;
			private bool enabled = true;
			private bool visible = true;
			private bool @checked;
			private Shortcut shortcut = Shortcut.None;
			private Item nadrizeneMenu;
			private AvSeznamMenu parent;

			/// <summary>Klik na položku (s jejím ID).</summary>
			public event ClickDelegate OnItemClick;

			public Item(string id, string label, string description, string icoFile)
			{
				this.id = id;
				this.label = label;
				this.description = description;
				this.icoFile = icoFile;
			}

			public string ID { get { return id; } set { id = value; } }
			public string Label { get { return label; } set { label = value; } }
			public string Description { get { return description; } set { description = value; } }
			/// <summary>Ikona položky (cesta k .ico vůči adresáři programu).</summary>
			public string IcoFile { get { return icoFile; } set { icoFile = value; } }
			/// <summary>Ikona kreslená přes IcoFile.</summary>
			public string IcoFileNad { get { return icoFileNad; } set { icoFileNad = value; } }
			public ItemLocation Group { get { return group; } set { group = value; } }
			public bool Visible { get { return visible; } set { visible = value; } }
			public bool Checked { get { return @checked; } set { @checked = value; } }
			public Shortcut Shortcut { get { return shortcut; } set { shortcut = value; } }
			/// <summary>Položka, v jejímž podmenu tato leží (null: nejvyšší úroveň).</summary>
			public Item NadrizeneMenu { get { return nadrizeneMenu; } set { nadrizeneMenu = value; } }
			/// <summary>Menu, do něhož položka patří.</summary>
			public AvSeznamMenu Parent { get { return parent; } set { parent = value; } }
			/// <summary>Položka se spouští dvojklikem v seznamu.</summary>
			public bool ItemForDoubleClick { get; set; }
			/// <summary>Položka je dostupná jen v aktuálním účetním roce.</summary>
			public bool PouzeAktualniUcetniRok { get; set; }
			/// <summary>Právo, které položka vyžaduje (null: žádné).</summary>
			public string Pravo { get; set; }

			/// <summary>Dostupnost; změna se ohlásí rámci agendy.</summary>
			public bool Enabled
			{
				get { return enabled; }
				set
				{
					enabled = value;
					if (parent != null) parent.SetEnableOnMenuItem(id, value);
				}
			}

			/// <summary>Nastaví dostupnost bez ohlášení (rámec ji už zobrazuje).</summary>
			public void SetPropertyEnabled(bool enable)
			{
				enabled = enable;
			}

			/// <summary>Vyvolá OnItemClick položky.</summary>
			public void ItemClick(string uid)
			{
				if (OnItemClick != null) OnItemClick(uid);
			}
		}

		private PraAgenda agenda;
		private Item[] items = new Item[0];
		private string caption;
		private ISeznamProMenu seznamProMenu;
		private bool odstranSiObjektyVolano;

		public event ClickDelegate OnClick;
		public event ZmenaEnableNaMenuDelegate SetEnableOnMenuItemEvent;

		public AvSeznamMenu(PraAgenda agenda)
		{
			this.agenda = agenda;
		}

		/// <summary>Text položky hlavního menu.</summary>
		public string Caption { get { return caption; } set { caption = value; } }

		public PraAgenda Agenda { get { return agenda; } set { agenda = value; } }

		/// <summary>Seznam, nad nímž menu pracuje (nenastavený: seznam agendy).</summary>
		public ISeznamProMenu SeznamProMenu
		{
			get { return seznamProMenu ?? (agenda == null ? null : agenda.Seznam as ISeznamProMenu); }
			set { seznamProMenu = value; }
		}

		/// <summary>Popisky tlačítek panelu nástrojů se zobrazují vždy.</summary>
		public bool PopiskyToolbarVzdy { get; set; }

		public Item[] Items { get { return items; } }

		public void SetItems(Item[] items)
		{
			this.items = items ?? new Item[0];
			foreach (Item i in this.items) i.Parent = this;
		}

		public void RemoveItems()
		{
			foreach (Item i in items) i.Parent = null;
			items = new Item[0];
		}

		/// <summary>Položka s daným ID (null: není).</summary>
		public Item UIDToItem(string uid)
		{
			foreach (Item i in items)
				if (i.ID == uid) return i;
			return null;
		}

		/// <summary>Klik na položku s daným ID.</summary>
		public void Click(string uid)
		{
			if (OnClick != null) OnClick(uid);
		}

		/// <summary>Ohlásí změnu dostupnosti položky rámci agendy.</summary>
		public void SetEnableOnMenuItem(string uid, bool enable)
		{
			if (SetEnableOnMenuItemEvent != null)
				SetEnableOnMenuItemEvent(agenda == null ? null : agenda.ID, uid, enable);
		}

		/// <summary>Ohlásí změnu dostupnosti položky v agendě s daným ID.</summary>
		public void SetEnableOnMenuItem(string agendaID, string uid, bool enable)
		{
			if (SetEnableOnMenuItemEvent != null)
				SetEnableOnMenuItemEvent(agendaID, uid, enable);
		}

		/// <summary>Před otevřením kontextového menu seznamu.</summary>
		public virtual void OnPopup(object sender, EventArgs e)
		{
		}

		/// <summary>Změnil se aktuální řádek seznamu.</summary>
		public virtual void Synchronize(string uid, DataRow dr)
		{
		}

		public virtual void SaveOptionToXML()
		{
		}

		public virtual void ReadOptionFromXML()
		{
		}

		public virtual void OdstranSiObjekty()
		{
			odstranSiObjektyVolano = true;
			OnClick = null;
			SetEnableOnMenuItemEvent = null;
			seznamProMenu = null;
		}

		public bool OdstranSiObjektyVolano { get { return odstranSiObjektyVolano; } }
	}
}
