/*
 * Builds the "Sestavy" menu for an agenda and dispatches its item clicks. The tree-print item is
 * always shown; the print-window item is added only when the application runs with the web
 * interface. OnSelect tells the items apart by the id string each Item was created with.
 */
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Report;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.Sestavy {
	public class SestavyMenu : CYVETO.CYVETOFramework.AvSeznamMenu   {
		public SestavyMenu(CYVETO.CYVETOFramework.PraAgenda ag) : base(ag)   {
			this.Caption = "Ses&tavy";
			
			string tisk_strom_Item = "\\Images\\univerzalni\\tisk_strom.ico";
			// The first constructor argument ("TISK") is the id that OnSelect later receives and
			// switches on.
			CYVETO.CYVETOFramework.AvSeznamMenu.Item tisk = new CYVETO.CYVETOFramework.AvSeznamMenu.Item("TISK", "&Tisk stromu", "Tisk stromu", tisk_strom_Item);
			tisk.IcoFileNad = tisk_strom_Item;

			string tisk_sestava_Item = "\\Images\\univerzalni\\tisk_strom.ico";
			CYVETO.CYVETOFramework.AvSeznamMenu.Item okno_pro_tisk = new CYVETO.CYVETOFramework.AvSeznamMenu.Item("TISKOVE_OKNO", "&Okno pro tisk", "Zobrazí okno pro tisk sestavy", tisk_strom_Item);
			okno_pro_tisk.IcoFileNad = tisk_sestava_Item;

			// Only in web mode does the menu also get the print-window item, which works through
			// the agenda's web extension.
			if (CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.BezimSWebovymRozhranim) {
				this.SetItems(new CYVETO.CYVETOFramework.AvSeznamMenu.Item[]{tisk, okno_pro_tisk});
			}
			else {
				this.SetItems(new CYVETO.CYVETOFramework.AvSeznamMenu.Item[]{tisk});
			}
			// OnSelect is wired to the menu's click event. It only reacts to ids that match the
			// cases in its switch.
			this.OnClick += new ClickDelegate(OnSelect);
			// Je to tady, protože před tím se nenačítaly specifické podmínky...
			// to by způsobilo, že i agenda bez sestav by dědila EditFP...
			this.ReadOptionFromXML();
		}

		public void OnSelect(string uid)  {
			switch (uid) {
				case "TISK":		// tisk stromu
					// This assumes the agenda's list is an AvTreeViewSCudly. A different list type
					// makes the cast throw InvalidCastException.
					ShowReport.TiskTree(((AvTreeViewSCudly)this.Agenda.Seznam).TreeView, this.Agenda);
					break;
				case "TISKOVE_OKNO": // tisk okna
					// Earlier action parameters are cleared before the user control path is set,
					// so the general report control starts without stale parameters.
					this.Agenda.WebovaNadstavba.ParametryProAkci = null;
					this.Agenda.WebovaNadstavba.WusrControlProAkci = "Sestavy/wusrObecnaSestava.ascx";
					break;
			}
		}
	}
}
