/*
 * Builds the EDS menu for an agenda and passes every item click to the agenda's list form. The
 * constructor creates the items, each from a code, a caption with an access-key ampersand, a
 * description and an icon path, and places each one in the Misc group. It then registers them
 * through SetItems and subscribes OnSelect to the base click event. OnSelect forwards the clicked
 * string unchanged to frmEDS.UdalostMenu, so the agenda's list must be that form type.
 */
using System.Windows.Forms;
using System.Data.OleDb;

using CYVETO.WinControls.Basic;
using CYVETO.EDS.Base;

using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// Popis akce AvEvidenceByt.
	/// </summary>
	internal class MenuEDS : CYVETO.EDS.Base.MenuIsprofinBase
	{
		/// <summary>
		/// Vytvoření propojení menu se seznamem.
		/// Případné dodatečné akce je pak potřeba dát do funkce PoVyrobeSeznamu,
		/// která je volána hned po vytvoření agendy a možnosti/uživatelská práva
		/// se projevejí až zde a jsou předávány do seznamu pomoci Informace().
		/// </summary>
		public MenuEDS(CYVETO.CYVETOFramework.PraAgenda ag) : base((CYVETO.EDS.Base.AgendaIsprofinBase) ag, "&EDS")
		{
			base.PopiskyToolbarVzdy = true;
			// The first argument is the code a click hands on to frmEDS, so renaming it changes
			// which action the form receives.
			CYVETO.CYVETOFramework.AvSeznamMenu.Item itemOEDS = new CYVETO.CYVETOFramework.AvSeznamMenu.Item("OPEN", "&Otevřít/Nový", "Otevření nebo vytvoření nového projektu  .", "\\EDSImages\\EDS_Otevrit.ico");
			CYVETO.CYVETOFramework.AvSeznamMenu.Item itemSEDS = new CYVETO.CYVETOFramework.AvSeznamMenu.Item("SAVE", "&Uložit", "Uložení souboru", "\\EDSImages\\EDS_Ulozit.ico");
			// Every item goes into the Misc location, not only these two.
			itemOEDS.Group = CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.Misc;
			itemSEDS.Group = CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.Misc;
			CYVETO.CYVETOFramework.AvSeznamMenu.Item itemSAEDS = new CYVETO.CYVETOFramework.AvSeznamMenu.Item("SAVEAS", "Uložit &jako", "Uložení souboru por jiným jménem", "\\EDSImages\\EDS_Ulozit_jako.ico");
			itemSAEDS.Group = CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.Misc;
			CYVETO.CYVETOFramework.AvSeznamMenu.Item itemKEDS = new CYVETO.CYVETOFramework.AvSeznamMenu.Item("CHECK", "&Kontrolovat", "Kontrola formuláře", "\\EDSImages\\EDS_Kontrolovat.ico");
			itemKEDS.Group = CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.Misc;
			CYVETO.CYVETOFramework.AvSeznamMenu.Item itemTEDS = new CYVETO.CYVETOFramework.AvSeznamMenu.Item("PRINTLOCAL", "&Vytisknout", "Tisk formuláře", "\\EDSImages\\EDS_Vytisknout.ico");
			itemTEDS.Group = CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.Misc;
			CYVETO.CYVETOFramework.AvSeznamMenu.Item itemODEDS = new CYVETO.CYVETOFramework.AvSeznamMenu.Item("GET_EC", "&Odeslat MF", "Odeslání formuláře MF", "\\EDSImages\\EDS_Odeslat_MF.ico");
			itemODEDS.Group = CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.Misc;
			CYVETO.CYVETOFramework.AvSeznamMenu.Item itemNEDS = new CYVETO.CYVETOFramework.AvSeznamMenu.Item("HELPIK", "&Nápověda", "Nápověda", "\\EDSImages\\EDS_Napoveda.ico");
			itemNEDS.Group = CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.Misc;
			CYVETO.CYVETOFramework.AvSeznamMenu.Item itemAbdaEDS = new CYVETO.CYVETOFramework.AvSeznamMenu.Item("OAPP", "O aplikaci", "O aplikaci", "\\EDSImages\\EDS_O_aplikaci.ico");
			itemAbdaEDS.Group = CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.Misc;
			CYVETO.CYVETOFramework.AvSeznamMenu.Item itemZSZEDS = new CYVETO.CYVETOFramework.AvSeznamMenu.Item("GET_STAV", "&Zjistit stav žádosti", "Zjištění stavu žádosti", "\\EDSImages\\EDS_Ziskat_EC.ico");
			itemZSZEDS.Group = CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.Misc;
			CYVETO.CYVETOFramework.AvSeznamMenu.Item itemTS = new CYVETO.CYVETOFramework.AvSeznamMenu.Item("TESTSPOJENI", "&Test spojení", "Zjištění stavu žádosti", "\\EDSImages\\EDS_Test_spojeni.ico");
			itemTS.Group = CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.Misc;
			CYVETO.CYVETOFramework.AvSeznamMenu.Item itemKopirovat = new CYVETO.CYVETOFramework.AvSeznamMenu.Item("COPY", "&Kopírovat", "Kopírovat data do nového projektu", "\\EDSImages\\EDS_Kopirovat.ico");
			itemKopirovat.Group = CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.Misc;
			// The array order is the order in which the items are handed to SetItems.
			this.SetItems(new CYVETO.CYVETOFramework.AvSeznamMenu.Item[]{itemOEDS, itemKopirovat, itemSEDS, itemKEDS, itemTEDS, itemODEDS, itemNEDS, itemAbdaEDS, itemZSZEDS, itemTS});
			// Must follow SetItems so the handler is attached once the items exist. Clicks arrive
			// as a string that OnSelect receives.
			base.OnClick += new CYVETO.CYVETOFramework.AvSeznamMenu.ClickDelegate(this.OnSelect);
		}

		/// <summary>
		/// Throws InvalidCastException if the agenda's Seznam is not a frmEDS.
		/// </summary>
		public void OnSelect(string uid)
		{
			((CYVETO.EDS.Akce.frmEDS)base.Agenda.Seznam).UdalostMenu(uid);
		}
	}
}
