using System;
using System.Collections.Generic;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.XAMLControls.Agendy
{
	/// <summary>
	/// Obecné menu agendy: položky Přidat, Opravit, Smazat, Tisk, Tisk historie, Obnovit a Obnovit s kritérii (AvItem),
	/// které pracují s obchodním objektem agendy (Sdc) a jejím editačním formulářem (Form_type). Podle aktuálního řádku
	/// seznamu zapíná položky, které řádek potřebují.
	/// </summary>
	public class CYVETOObecneMenu : AvSeznamMenu
	{
		private Type form_type;
		private SmallBaseObject sdc;

		public CYVETOObecneMenu(PraAgenda agenda, Type form_type, SmallBaseObject sdc) : base(agenda)
		{
			this.form_type = form_type;
			this.sdc = sdc;
			Caption = agenda == null ? null : agenda.Label;
		}

		/// <summary>Typ editačního formuláře agendy (null: agenda nic needituje).</summary>
		public Type Form_type { get { return form_type; } set { form_type = value; } }

		/// <summary>Obchodní objekt, s nímž položky pracují.</summary>
		public SmallBaseObject Sdc { get { return sdc; } set { sdc = value; } }

		public AvItem ItemAdd { get; private set; }
		public AvItem ItemEdit { get; private set; }
		public AvItem ItemDelete { get; private set; }
		public AvItem ItemPrint { get; private set; }
		public AvItem ItemPrintHistory { get; private set; }
		public AvItem ItemRefresh { get; private set; }
		public AvItem ItemRefreshCriteria { get; private set; }

		/// <summary>
		/// Vytvoří standardní položky: úpravy jen s editačním formulářem a objektem, tisk historie jen u objektu s historií.
		/// </summary>
		public void AutomatickyVyplnPolozky()
		{
			List<AvItem> polozky = new List<AvItem>();
			if (form_type != null && sdc != null)
			{
				polozky.Add(ItemAdd = new AvItem(MenuItemType.Add, this));
				polozky.Add(ItemEdit = new AvItem(MenuItemType.Edit, this));
				polozky.Add(ItemDelete = new AvItem(MenuItemType.Delete, this));
			}
			if (sdc != null)
			{
				polozky.Add(ItemPrint = new AvItem(MenuItemType.Print, this));
				if (sdc is SmallHistoricObject)
					polozky.Add(ItemPrintHistory = new AvItem(MenuItemType.PrintHistory, this));
				polozky.Add(ItemRefresh = new AvItem(MenuItemType.Refresh, this));
				polozky.Add(ItemRefreshCriteria = new AvItem(MenuItemType.RefreshCriteria, this));
			}
			if (ItemEdit != null) ItemEdit.ItemForDoubleClick = true;
			SetItems(polozky.ToArray());
		}

		/// <summary>Položky pracující s aktuálním řádkem jsou dostupné, jen když nějaký řádek je.</summary>
		public override void Synchronize(string uid, DataRow dr)
		{
			bool radek = dr != null;
			foreach (AvItem it in new AvItem[] { ItemEdit, ItemDelete, ItemPrintHistory })
				if (it != null && it.Enabled != radek) it.Enabled = radek;
		}
	}
}
