/*
 * Builds the "Dokumenty" menu for a list of document records stored in a DMS, runs the chosen
 * action and keeps each item's enabled state in step with the selected row. The constructor picks
 * which items exist from the read-only flag and the feature flags. It also builds the rights-key
 * prefix guidProPravo from the agenda's primary container or record and caches three rights
 * derived from it. OnSelect switches on the item uid. It either builds an add or replace form,
 * which is shown once at the end, or calls the DMS and list objects directly. Synchronize is
 * driven by the current row and enables or disables items by uid, using the same readOnly, rights
 * and row columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Basic;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;

using CYVETO.LanbeVan.SpisovaSluzba;

namespace CYVETO.DMS
{
	/// <summary>
	/// Menu bound to a document-list agenda. Its Agenda is cast to AgendaDokumentyElo in the
	/// constructor, OnSelect and Synchronize, so it must be created with that agenda type.
	/// </summary>
	public class MenuDokumentyElo : AvSeznamMenu
	{
		/// <summary>
		/// Chooses which editing items are created in the constructor and gates their enabled state
		/// in Synchronize. Changing it later through ReadOnly only affects Synchronize; items
		/// already created stay in the menu.
		/// </summary>
		private bool readOnly = false;

		const string pripoj = "Znovu připojit";
		const string odpoj = "Odpojit (smazat)";

		/// <summary>
		/// The flags are stored before the items are built because the item list and the later
		/// actions read them. The agenda passed to base must already carry its primary container or
		/// record, because guidProPravo is derived from them here.
		/// </summary>
		public MenuDokumentyElo(PraAgenda ag, bool readOnly,
			bool zobrazitMenuPodepsatOrazitkovat, bool zobrazitMenuVypravit,
			bool kontrolovatPristup, bool zobrazitMenuOdeslatPisemnostDoElVypravny)
			: base(ag)
		{
			this.readOnly = readOnly;

			this.Caption = "&Dokumenty";

            this.zobrazitMenuVypravit = zobrazitMenuVypravit;
            this.zobrazitMenuOdeslatPisemnostDoElVypravny = zobrazitMenuOdeslatPisemnostDoElVypravny;

            this.kontrolovatPristup = kontrolovatPristup;

			// Every item shares this base icon. Each item then gets its own second icon through
			// IcoFileNad.
			string ikonka = @"\Images\zamestnanci\agenda_uzivatele.ico";

			// The first Item argument is the uid that OnSelect switches on and Synchronize enables
			// by. Renaming one means changing all three places.
			Item itemAddDisk					= new Item("PRIDEJ_DISK", "&Přidat hlavní dokument ze souboru", "Přidat hlavní dokument ze souboru", ikonka);
			itemAddDisk.IcoFileNad				= @"\Images\univerzalni\pridat.ico";
			Item itemAddScanner					= new Item("PRIDEJ_SCANNER", "Přidat hlavní dokument ze &scanneru", "Přidat hlavní dokument ze scanneru", ikonka);
			itemAddScanner.IcoFileNad			= @"\Images\univerzalni\pridat.ico";
			Item itemAddMail					= new Item("PRIDEJ_MAIL", "Přidat hlavní dokument ze z&ásobníku", "Přidat hlavní dokument ze zásobníku", ikonka);
			itemAddMail.IcoFileNad				= @"\Images\univerzalni\pridat.ico";
			Item itemAddPrinter					= new Item("PRIDEJ_PRINTER", "Přidat prostřednictvím štítku s čárovým &kódem", "Přidat hlavní dokument prostřednictvím štítku s čárovým &kódem", ikonka);
			itemAddPrinter.IcoFileNad			= @"\Images\univerzalni\pridat.ico";
			// This group flag is OR-ed onto the item that closes each block in the order built
			// below. Reordering the list changes which item carries it.
			itemAddPrinter.Group				|= Item.ItemLocation.KonecPouzeSepFile;

			Item itemAddPrilohaDisk				= new Item("PRIDEJ_PRILOHU_DISK", "&Přidat doplňující dokument ze souboru", "Přidat doplňující dokument ze souboru", ikonka);
			itemAddPrilohaDisk.IcoFileNad		= @"\Images\univerzalni\pridat.ico";
			Item itemAddPrilohaScanner			= new Item("PRIDEJ_PRILOHU_SCANNER", "&Přidat doplňující dokument ze scanneru", "Přidat doplňující dokument ze scanneru", ikonka);
			itemAddPrilohaScanner.IcoFileNad	= @"\Images\univerzalni\pridat.ico";
			Item itemAddPrilohaMail				= new Item("PRIDEJ_PRILOHU_MAIL", "&Přidat doplňující dokument ze zásobníku", "Přidat doplňující dokument ze zásobníku", ikonka);
			itemAddPrilohaMail.IcoFileNad		= @"\Images\univerzalni\pridat.ico";
			Item itemAddPrilohaPrinter			= new Item("PRIDEJ_PRILOHU_PRINTER", "&Přidat doplňující dokument prostřednictvím štítku s čárovým &kódem", "Přidat doplňující dokument prostřednictvím štítku s čárovým &kódem", ikonka);
			itemAddPrilohaPrinter.IcoFileNad	= @"\Images\univerzalni\pridat.ico";
			itemAddPrilohaPrinter.Group			|= Item.ItemLocation.KonecPouzeSepFile;

			Item itemPrejmenovat				= new Item("PREJMENOVAT", "&Přejmenovat", "Přejmenuje záznam o dokumentu", ikonka);
			itemPrejmenovat.IcoFileNad			= @"\Images\univerzalni\opravit.ico";
			Item itemOpravDisk					= new Item("OPRAV_DISK", "&Zaměnit dokument ze souboru", "Zaměnit dokument ze souboru", ikonka);
			itemOpravDisk.IcoFileNad			= @"\Images\univerzalni\opravit.ico";
			Item itemOpravScanner				= new Item("OPRAV_SCANNER", "Zaměnit dokument ze &scanneru", "Zaměnit dokument ze scanneru", ikonka);
			itemOpravScanner.IcoFileNad			= @"\Images\univerzalni\opravit.ico";
			Item itemOpravMail					= new Item("OPRAV_MAIL", "Zaměnit dokument ze &zásobníku", "Zaměnit dokument ze zásobníku", ikonka);
			itemOpravMail.IcoFileNad			= @"\Images\univerzalni\opravit.ico";
			Item itemOpravPrinter				= new Item("OPRAV_PRINTER", "Vytisknout znovu štítek s čárovým &kódem", "Vytisknout znovu štítek s čárovým kódem", ikonka);
			itemOpravPrinter.IcoFileNad			= @"\Images\univerzalni\opravit.ico";
			itemOpravPrinter.Group				|= Item.ItemLocation.KonecPouzeSepFile;
			Item itemSmazat						= new Item("SMAZ", "Odpojit(&Smazat)/Připojit", "Nastaví příznak \"smazáno\".", ikonka);
			itemSmazat.IcoFileNad				= @"\Images\univerzalni\smazat.ico";
			Item itemSmazatVazbu				= new Item("SMAZVAZBU", "Smazat vazbu na DMS", "Dokument zůstane jen v DMS", ikonka);
			itemSmazatVazbu.IcoFileNad			= @"\Images\univerzalni\smazat.ico";
			itemSmazatVazbu.Group				|= Item.ItemLocation.KonecPouzeSepFile;

			Item itemPodepsat					= new Item("PODEPSAT", "Po&depsat dokument", "Elektronicky podepíše dokument.", ikonka);
			itemPodepsat.IcoFileNad				= @"\Images\univerzalni\zobrazit.ico";
			Item itemOrazitkovat				= new Item("ORAZITKOVAT", "Časo&vé razítko", "Vloží do elektronického podpisu časové razítko.", ikonka);
			itemOrazitkovat.IcoFileNad			= @"\Images\univerzalni\ulozit.ico";
			Item itemCheckSign					= new Item("CHECKSIGN", "Zkontrolovat el. podpis [DEV]", "Zkontroluje platnost elektronického podpisu a časového razítka - Developer only.", ikonka);
			itemCheckSign.IcoFileNad			= @"\Images\univerzalni\ulozit.ico";
			Item itemVypravit					= new Item("VYPRAVIT", "Vypravit/Nevypravit", "(Ne)označit dokument pro zpracování v elektronické výpravně.", ikonka);
			itemVypravit.IcoFileNad				= @"\Images\univerzalni\ulozit.ico";
			itemVypravit.Group					|= Item.ItemLocation.KonecPouzeSepFile;
			Item itemOdeslatPisemnostDoElVypravny =
												new Item("ODESLATPISDOELVYPRAVNY", "Odeslat písemnost do el. výpravny", "Odešle písemnost se zařazenými dokumenty do elektronické výpravny.", ikonka);
			itemOdeslatPisemnostDoElVypravny.IcoFileNad
												= @"\Images\univerzalni\ulozit.ico";
			itemOdeslatPisemnostDoElVypravny.Group
												|= Item.ItemLocation.KonecPouzeSepFile;
			Item itemZobraz						= new Item("ZOBRAZ", "&Zobrazit", "Stáhne dokument, uloží na disk a zobrazí v přidružené aplikaci.", ikonka);
			itemZobraz.IcoFileNad				= @"\Images\univerzalni\zobrazit.ico";
			Item itemUloz						= new Item("ULOZ", "&Uložit jako", "Stáhne dokument a uloží ho na vybrané místo.", ikonka);
			itemUloz.IcoFileNad					= @"\Images\univerzalni\ulozit.ico";
			itemUloz.Group						|= Item.ItemLocation.KonecPouzeSepFile;

			Item itemRefresh					= new Item("REFRESH", "Ob&novit", "Znovu načte seznam.", ikonka);
			itemRefresh.IcoFileNad				= @"\Images\univerzalni\obnovit.ico";

			// The order of additions is the order in the menu. Example: readOnly true, all flags
			// false, non-developer user gives exactly ZOBRAZ, ULOZ and REFRESH.
			List<Item> hodnoty = new List<Item>();
			if (!readOnly) {
				hodnoty.Add(itemAddDisk);
				hodnoty.Add(itemAddScanner);
				hodnoty.Add(itemAddMail);
				hodnoty.Add(itemAddPrinter);

				hodnoty.Add(itemAddPrilohaDisk);
				hodnoty.Add(itemAddPrilohaScanner);
				hodnoty.Add(itemAddPrilohaMail);
				hodnoty.Add(itemAddPrilohaPrinter);

				hodnoty.Add(itemOpravDisk);
				hodnoty.Add(itemOpravScanner);
				hodnoty.Add(itemOpravMail);
				hodnoty.Add(itemOpravPrinter);

				if (zobrazitMenuPodepsatOrazitkovat) {
					hodnoty.Add(itemPodepsat);
					hodnoty.Add(itemOrazitkovat);
				}
			}
			// The signature check is added outside the readOnly block, so developers see it even
			// in a read-only menu when signing is enabled.
			if (zobrazitMenuPodepsatOrazitkovat && AvTrace.UserType == AvTrace.UserTypeEnum.Developer) hodnoty.Add(itemCheckSign);
			if (!readOnly && zobrazitMenuVypravit) hodnoty.Add(itemVypravit);
			if (!readOnly && zobrazitMenuOdeslatPisemnostDoElVypravny) hodnoty.Add(itemOdeslatPisemnostDoElVypravny);
			hodnoty.Add(itemZobraz);
			if (!readOnly) hodnoty.Add(itemPrejmenovat);
			hodnoty.Add(itemUloz);
			if (!readOnly) {
				hodnoty.Add(itemSmazat);
				hodnoty.Add(itemSmazatVazbu);
			}
			hodnoty.Add(itemRefresh);

			this.SetItems(hodnoty.ToArray());

			// The prefix is "cDokumentDMS" plus the document type, taken from the container first
			// and from the record's Typ otherwise. For type T the mail right becomes
			// "cDokumentDMST_MailBox". With neither present, the prefix stays the empty string set
			// in the field.
			if (((AgendaDokumentyElo)this.Agenda).agendaPrimaryContainer != null)
				guidProPravo = "cDokumentDMS" + ((BaseDocContainer)((AgendaDokumentyElo)this.Agenda).agendaPrimaryContainer).DocumentType;
			else if (((AgendaDokumentyElo)this.Agenda).agendaPrimaryRecord != null)
				guidProPravo = "cDokumentDMS" + BaseDocContainer.AbbrevAsDocumentType(((AgendaDokumentyElo)this.Agenda).agendaPrimaryRecord.Typ.ToString());

			// These rights are read once here for Synchronize. OnSelect checks the mail, printer
			// and unlink rights again at click time.
			bSmazatVazbu = Session.Current.Rights.IsAccessExecute(guidProPravo + "_SmazVazbuNaDMS");
			addFromMailVisible = Session.Current.Rights.IsAccessExecute(guidProPravo + "_MailBox");
			addFromPrinterVisible = Session.Current.Rights.IsAccessExecute(guidProPravo + "_Printer");

			this.OnClick += new ClickDelegate(this.OnSelect);
		}

		/// <summary>
		/// Setting this does not add or remove items. It only changes what the next Synchronize
		/// enables.
		/// </summary>
		public bool ReadOnly
		{
			get { return this.readOnly; }
			set { this.readOnly = value; }
		}

		/// <summary>
		/// Action invoked by the ODESLATPISDOELVYPRAVNY flow through
		/// poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla_doIt, which calls it directly. It
		/// has to be assigned whenever that item is shown.
		/// </summary>
		public AgendaDokumentyElo.PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoElaDelegate PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla {
			get { return poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla; }
			set { poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla = value; }
		}
		AgendaDokumentyElo.PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoElaDelegate poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla = null;

		/// <summary>
		/// Akce pro jednotlivá položky menu.
		/// </summary>
		/// <param name="uid">Identifikace položky v menu.</param>
		public void OnSelect(string uid)
		{
			try
			{
				AgendaDokumentyElo agenda = (AgendaDokumentyElo)this.Agenda;
				ISeznamSCudly seznam = (ISeznamSCudly)agenda.Seznam;
				// Only the add and replace cases assign a form. It is shown once after the switch,
				// so cases that act inline leave it null.
				frmDokumentyElo form = null;
				switch (uid)
				{
					case "PRIDEJ_DISK":
						{
							// Main documents use ParamProPridani. Attachments use
							// ParamProPridaniPrilohy, whose null result makes the case open
							// nothing.
							form = new frmDokumentyEloFile(agenda.ParamProPridani());
							break;
						}
					case "PRIDEJ_SCANNER":
						{
							form = new frmDokumentyEloScanner(agenda.ParamProPridani());
							break;
						}
					case "PRIDEJ_MAIL":
						{
							// The mail and printer variants check the right again when clicked,
							// independent of the values cached in the constructor. A denial shows
							// a message and leaves form null.
							if (Session.Current.Rights.IsAccessExecute(guidProPravo + "_MailBox")) {
								form = new frmDokumentyEloMail(agenda.ParamProPridani());
							} else {
								AvMessageBox.Show("Přístup k funkci odmítnut.");
							}
							break;
						}
					case "PRIDEJ_PRINTER":
						{
							if (Session.Current.Rights.IsAccessExecute(guidProPravo + "_Printer")) {
								form = new frmDokumentyEloPrinter(agenda.ParamProPridani());
							} else {
								AvMessageBox.Show("Přístup k funkci odmítnut.");
							}
							break;
						}
					case "PRIDEJ_PRILOHU_DISK":
						{
							EloDocFrmParametr param = agenda.ParamProPridaniPrilohy();
							if (param != null) {
								form = new frmDokumentyEloFile(param);
							}
							break;
						}
						case "PRIDEJ_PRILOHU_SCANNER":
						{
							EloDocFrmParametr param = agenda.ParamProPridaniPrilohy();
							if (param != null) {
								form = new frmDokumentyEloScanner(param);
							}
							break;
						}
						case "PRIDEJ_PRILOHU_MAIL":
						{
							if (Session.Current.Rights.IsAccessExecute(guidProPravo + "_MailBox")) {
								EloDocFrmParametr param = agenda.ParamProPridaniPrilohy();
								if (param != null) {
									form = new frmDokumentyEloMail(param);
								}
							} else {
								AvMessageBox.Show("Přístup k funkci odmítnut.");
							}
							break;
						}
						case "PRIDEJ_PRILOHU_PRINTER":
						{
							if (Session.Current.Rights.IsAccessExecute(guidProPravo + "_Printer")) {
								EloDocFrmParametr param = agenda.ParamProPridaniPrilohy();
								if (param != null) {
									form = new frmDokumentyEloPrinter(param);
								}
							} else {
								AvMessageBox.Show("Přístup k funkci odmítnut.");
							}
							break;
						}
					case "PREJMENOVAT":
						{
							// Rename reads the id of the current row without checking for null. It
							// relies on Synchronize disabling PREJMENOVAT when no row is selected.
							// objektProRefresh hands the list to the dialog.
							frmDokumentyDetail d = new frmDokumentyDetail();
							d.Nacti(seznam.CurrentDataRow["id"].ToString(), seznam.CurrentDataRow);
							d.objektProRefresh = seznam;
							d.ShowAsForm(agenda);
							
							break;
						}
					case "OPRAV_DISK":
						{
							// Replace cases take their parameters from ParamProEdit. A null result
							// opens no form.
							EloDocFrmParametr param = agenda.ParamProEdit();
							if (param != null) {
								form = new frmDokumentyEloFile(param);
							}
							break;
						}
					case "OPRAV_SCANNER":
						{
							EloDocFrmParametr param = agenda.ParamProEdit();
							if (param != null) {
								form = new frmDokumentyEloScanner(param);
							}
							break;
						}
						case "OPRAV_MAIL":
						{
							if (Session.Current.Rights.IsAccessExecute(guidProPravo + "_MailBox")) {
								EloDocFrmParametr param = agenda.ParamProEdit();
								if (param != null) {
									form = new frmDokumentyEloMail(param);
								}
							} else {
								AvMessageBox.Show("Přístup k funkci odmítnut.");
							}
							break;
						}
						case "OPRAV_PRINTER":
						{
							if (Session.Current.Rights.IsAccessExecute(guidProPravo + "_Printer")) {
								EloDocFrmParametr param = agenda.ParamProEdit();
								if (param != null) {
									// The active container is used when set, otherwise the primary
									// one. Relabelling is refused once any document is attached:
									// with Documents.Count of 1 only the message appears.
									BaseDocContainer doc = param.activeContainer;
									if (doc == null) {
										doc = param.primaryContainer;
									}
									if (doc.Documents.Count > 0)
										AvMessageBox.Show("Štítky lze znovu tisknout jen pokud není žádný dokument k záznamu připojen.");
									else
										form = new frmDokumentyEloPrinter(param);
								}
							} else {
								AvMessageBox.Show("Přístup k funkci odmítnut.");
							}
							break;
						}
					case "SMAZVAZBU":
						{
							// Unlinking first clears the agenda entity's reference if it points at
							// this record. Only then is the record hard-deleted, so the entity is
							// not left pointing at a removed row.
							if (seznam.CurrentDataRow != null) {
								if (Session.Current.Rights.IsAccessExecute(guidProPravo + "_SmazVazbuNaDMS")) {
									if ((AvMessageBox.Show("Opravdu si přejete smazat vazbu na dokument v DMS?", "Varování", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)) {
										cDokumentDMS gc = new cDokumentDMS(Session.Current.ID);
										gc = (cDokumentDMS)gc.ClientLoad(seznam.CurrentDataRow["id"].ToString());
										IObjectDMS aagenda = (IObjectDMS)agenda.agendaPrimaryEntity;
										if (aagenda != null && aagenda.CDokumentDMS_ID == gc.ID) {
											// The entity is reloaded before editing and again
											// after saving, so the agenda holds the saved server
											// copy rather than a stale one.
											aagenda = (IObjectDMS)aagenda.ClientLoad(aagenda.ID);
											// Casting a null string to DBGuid is how the reference
											// is set to empty here.
											aagenda.CDokumentDMS_ID = (DBGuid)(string)null;
											aagenda.ClientSave();
											agenda.agendaPrimaryEntity = (IObjectDMS)aagenda.ClientLoad(aagenda.ID);
										}
										gc.ClientHardDelete(gc.ID);
										((IDataGridProAgendu)seznam).RefreshRow(gc.ID);
										// If the refreshed row no longer exists, the primary
										// record is cleared and the whole list is reloaded.
										if (seznam.CurrentDataRow == null) {
											agenda.agendaPrimaryRecord = null;
											seznam.RefreshDataset();
										}
									}
								} else {
									AvMessageBox.Show("Přístup k funkci odmítnut.");
								}
							}
							break;
						}
					case "SMAZ":
						{
							// SMAZ toggles the record's Deleted flag, where "A" means flagged.
							// Flagging asks for confirmation; restoring to "N" does not. The DMS
							// copy is updated and checked in only when GetDocumentById yields a
							// BaseDocContainer, but the local flag is saved either way.
							if (seznam.CurrentDataRow != null) {
								cDokumentDMS gc = new cDokumentDMS(Session.Current.ID);
								string uid2 = seznam.CurrentDataRow["id"].ToString();
								gc = (cDokumentDMS)gc.ClientLoad(uid2);
								if (!"A".Equals(gc.Deleted.Value)) {
									if ((AvMessageBox.Show("Opravdu si přejete smazat tento dokument?", "Varování", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)) {
										BaseDocContainer d1 = EloClientSingle_Proxy.GetDocumentById(Session.Current.ID, gc.DmsID) as BaseDocContainer;
										if (d1 != null) {
											d1.IsDeleted = true;
											EloClientSingle_Proxy.CheckInDocument(Session.Current.ID, d1);
										}
										gc.Deleted = "A";
										gc.ClientSave();
										seznam.RefreshDataset();
									}
								} else {
									BaseDocContainer d1 = EloClientSingle_Proxy.GetDocumentById(Session.Current.ID, gc.DmsID) as BaseDocContainer;
									if (d1 != null) {
										d1.IsDeleted = false;
										EloClientSingle_Proxy.CheckInDocument(Session.Current.ID, d1);
									}
									gc.Deleted = "N";
									gc.ClientSave();
									seznam.RefreshDataset();
								}
							}
							break;
						}
					case "ULOZ":
						{
							if (seznam.CurrentDataRow != null) {
								cDokumentDMS gc = new cDokumentDMS(Session.Current.ID);
								string uid2 = seznam.CurrentDataRow["id"].ToString();
								gc = (cDokumentDMS)gc.ClientLoad(uid2);
								// With access control on, a row marked cSSISDSdoVlastnichRukou is
								// blocked unless both pristupKPisemnosti is true and
								// cFunkcniMisto_id differs from Guid.Empty. Example: true, true,
								// empty GUID is blocked. The return leaves OnSelect at once.
								if (kontrolovatPristup) {
									bool cSSISDSdoVlastnichRukou = Convert.ToBoolean(seznam.CurrentDataRow["cSSISDSdoVlastnichRukou"]);
									bool pristupKPisemnosti = Convert.ToBoolean(seznam.CurrentDataRow["pristupKPisemnosti"]);
									bool cFunkcniMisto_idExistuje = !seznam.CurrentDataRow["cFunkcniMisto_id"].ToString().Equals(Guid.Empty.ToString());
									if (cSSISDSdoVlastnichRukou && !(pristupKPisemnosti && cFunkcniMisto_idExistuje)) {
										CYVETOAplication.MessageBox.Show("Nemáte přístup k této příloze písemnosti do valstních rukou.", "Info");
										return;
									}
								}
								// A success message appears only when SaveEloDocToFile returns a
								// non-null value.
								if (EloUtils.SaveEloDocToFile(gc) != null) {
									AvMessageBox.Show("Dokument byl úspěšně uložen.");
								}
							}
							break;
						}
					case "ZOBRAZ":
						{
							if (seznam.CurrentDataRow != null) {
								// The same access rule as ULOZ is applied before the document is
								// displayed by its row id.
								if (kontrolovatPristup) {
									bool cSSISDSdoVlastnichRukou = Convert.ToBoolean(seznam.CurrentDataRow["cSSISDSdoVlastnichRukou"]);
									bool pristupKPisemnosti = Convert.ToBoolean(seznam.CurrentDataRow["pristupKPisemnosti"]);
									bool cFunkcniMisto_idExistuje = !seznam.CurrentDataRow["cFunkcniMisto_id"].ToString().Equals(Guid.Empty.ToString());
									if (cSSISDSdoVlastnichRukou && !(pristupKPisemnosti && cFunkcniMisto_idExistuje)) {
										CYVETOAplication.MessageBox.Show("Nemáte přístup k této příloze písemnosti do valstních rukou.", "Info");
										return;
									}
								}
								EloUtils.ShowEloDoc(seznam.CurrentDataRow["id"].ToString());
							}
							break;
						}
					case "PODEPSAT":
						{
							// PODEPSAT and ORAZITKOVAT share one routine, and the bool picks
							// stamping only (true) or signing (false).
							podepsatNeboOrazitkovatDokumentZEla(false, agenda, seznam);
							break;
						}
						case "ORAZITKOVAT":
						{
							podepsatNeboOrazitkovatDokumentZEla(true, agenda, seznam);
							break;
						}
					case "CHECKSIGN":
						{
							if (seznam.CurrentDataRow != null)
							{
								EloUtils.CheckSign(agenda.ParamProEdit());
							}
							break;
						}
					case "VYPRAVIT":
						{
							if (seznam.CurrentDataRow != null) {
								// The call toggles the document's inclusion and returns true when
								// it is now included. Both the local list and the parent row are
								// refreshed before the message.
								bool zaradit = cSsElektronickaVypravnaSingl_Proxy.NastavitVypravitNevypravitDokument(
									seznam.CurrentDataRow["id"].ToString(), null, Session.Current.ID);
								seznam.RefreshDataset();
								RefreshAlfaAgend();
								if (zaradit) {
									AvMessageBox.Show("Dokument byl úspěšně zařazen do elektronické výpravny.");
								} else {
									AvMessageBox.Show("Dokument byl úspěšně vyřazen z elektronické výpravny.");
								}
							}
							break;
						}
					case "ODESLATPISDOELVYPRAVNY":
						{
							if (seznam.CurrentDataRow != null) {
								// The whole table is handed over together with the callback that
								// performs the send. The selected row only acts as a guard here.
								DataTable dt = seznam.GetDataTable();
								AgendaDokumentyElo.ShowRegisteredDocumentsList(dt, new AgendaDokumentyElo.ShowRegisteredDocumentsListDelegate(poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla_doIt));
							}
							break;
						}
					case "REFRESH":
						{
							seznam.RefreshDataset();
							break;
						}
					default:
						{
							break;
						}
				}
				if (form != null)
				{
					// Only the file form gets the e-dispatch checkbox visibility; other form types
					// ignore the flag.
					if(form is frmDokumentyEloFile){
						((frmDokumentyEloFile)form).ZaraditDoElVypravnyVisible = zobrazitMenuVypravit;
					}
					form.ShowAsForm(agenda);
				}
			}
			catch (Exception ex)
			{
				// Any exception from an action, including a failed cast of Agenda or Seznam, is
				// reported here and not rethrown.
				CYVETOErrors.UserErrors(ex);
			}
		}

		/// <summary>
		/// Zavolá metodu nad agendou pro podepsání, orazítkování, zařazení do el. výpravny a zacheckínování dokumentu do el. DMS.
		/// </summary>
		private bool poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla_doIt() {
			// Passes the parent agenda and the primary entity to the assigned action. On a true
			// result the menu becomes read-only, so the next Synchronize disables editing. Both
			// lists are refreshed whatever the result, and the bool goes back to
			// ShowRegisteredDocumentsList.
			bool ret = poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla(this.Agenda.NadAgenda, ((AgendaDokumentyElo)this.Agenda).agendaPrimaryEntity, null);
            if (ret)
                //pokud se nechal odeslat, je v seznamu v hláčku
                ReadOnly = true;
            RefreshAgend();
			RefreshAlfaAgend();
			return ret;
		}

		public void RefreshAgend() {
			((ISeznamSCudly)this.Agenda.Seznam).RefreshDataset();
		}

		public void RefreshAlfaAgend() {
			// Refreshes only the parent list's row for the primary entity, and only when a parent
			// agenda exists and its list implements the needed interface.
			if (this.Agenda.NadAgenda != null && this.Agenda.NadAgenda.Seznam is ISeznamSCudlySeVsemaVlastnostma)
				((IDataGridProAgendu)(ISeznamSCudlySeVsemaVlastnostma)this.Agenda.NadAgenda.Seznam).RefreshRow(((AgendaDokumentyElo)this.Agenda).agendaPrimaryEntity.ID);
		}

		/// <summary>
		/// Pokud je pouzeRazitko true, dokument orazítkuje, jinak ho podepíše.
		/// </summary>
		private void podepsatNeboOrazitkovatDokumentZEla(bool pouzeRazitko, AgendaDokumentyElo agenda, ISeznamSCudly seznam) {
			// The wait window opened here is closed in finally, so it also closes when the DMS
			// call throws. Exceptions are reported locally and do not reach OnSelect's handler.
			if (seznam.CurrentDataRow != null) {
				string UID = CekaciOkno.NahodOkno("Navazování spojení s DMS databází...");
				try {
					EloDocFrmParametr param = agenda.ParamProEdit();
					if (param != null)
					{
						string msg = null;
						if (pouzeRazitko)
							msg = "Probíhá elektronické orazítkování";
						else {
							msg = "Probíhá elektronické podepsání";
							if (zobrazitMenuOdeslatPisemnostDoElVypravny)
								msg += ", orazítkování";
						}
						if (zobrazitMenuOdeslatPisemnostDoElVypravny)
							msg += " a zařazení dokumentu do elektronické výpravny...";
						else
							msg += " dokumentu...";
						// The wait window shows a fixed text per mode, separate from msg.
						if (pouzeRazitko)
							CekaciOkno.ZmenText("Probíhá elektronické orazítkování dokumentu...");
						else
							CekaciOkno.ZmenText("Probíhá elektronické podepsání dokumentu...");
						// The result reports three outcomes: Podepsano, Orazitkovano and Zarazeno.
						// The third argument asks for inclusion in e-dispatch only when that item
						// is enabled for this menu.
						EloUtils.PodepsatNeboOrazitkovatDokumentZElaBack back = EloUtils.PodepsatNeboOrazitkovatDokumentZEla(
							param, pouzeRazitko, zobrazitMenuOdeslatPisemnostDoElVypravny);

						// Nothing is refreshed unless Podepsano is true. In stamp mode a missing
						// Orazitkovano gives a warning. Otherwise the message is composed:
						// Orazitkovano true with Zarazeno false yields "…podepsán, orazítkován".
						if (back.Podepsano) {
							seznam.RefreshDataset();

							if (pouzeRazitko && !back.Orazitkovano)
								AvMessageBox.Show("Dokument nebyl elektronicky orazítkován.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							else {
								msg = "Dokument byl úspěšně elektronicky podepsán";
								if (back.Orazitkovano)
									msg += ", orazítkován";
								if (back.Zarazeno)
									msg += " a zařazen do elektronické výpravny.";
								AvMessageBox.Show(msg);
							}

							RefreshAlfaAgend();
						} else
							AvMessageBox.Show("Dokument nebyl elektronicky podepsán.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				} catch (Exception ex) {
					CYVETOErrors.UserErrors(ex);
				} finally {
					CekaciOkno.ShodOkno(UID);
				}
			}
		}

		/// <summary>
		/// Called with the selected row, or null when none is selected. Item states are addressed
		/// through the agenda's ID.
		/// </summary>
		public void Synchronize(string UID, DataRow dr)
		{
			AgendaDokumentyElo agenda = (AgendaDokumentyElo)this.Agenda;
			string id = agenda.ID;
			// Without the unlink right SMAZVAZBU is disabled up front. With a row it is re-enabled
			// only through hl when the right is present.
			if (!bSmazatVazbu)
				this.SetEnableOnMenuItem(id, "SMAZVAZBU", false);
			this.SetEnableOnMenuItem(id, "SMAZ", !readOnly);
			// Adding a main document needs a writable menu, a sub-agenda, and no primary record
			// yet.
			bool edit = !readOnly && agenda.jsemPodAgenda && agenda.agendaPrimaryRecord == null;
			this.SetEnableOnMenuItem(id, "PRIDEJ_DISK", edit);
			this.SetEnableOnMenuItem(id, "PRIDEJ_SCANNER", edit);
			this.SetEnableOnMenuItem(id, "PRIDEJ_MAIL", edit && agenda.addFromMailVisible);
			this.SetEnableOnMenuItem(id, "PRIDEJ_PRINTER", edit && agenda.addFromPrinterVisible);
			if (dr != null)
			{
				// A row counts as a main document when the column is absent or typDokumentu is 0.
				// Example: typDokumentu 1 disables replace, rename, sign, stamp, dispatch and
				// unlink. The cast requires an int value in that column.
				bool hl = !readOnly && (!dr.Table.Columns.Contains("typDokumentu") || (int)dr["typDokumentu"] == 0);
				this.SetEnableOnMenuItem(id, "OPRAV_DISK", hl);
				this.SetEnableOnMenuItem(id, "OPRAV_SCANNER", hl);
				// Replace by mail or printer needs both the agenda's flag and the right cached in
				// this menu.
				this.SetEnableOnMenuItem(id, "OPRAV_MAIL", hl && agenda.addFromMailVisible && addFromMailVisible);
				this.SetEnableOnMenuItem(id, "OPRAV_PRINTER", hl && agenda.addFromPrinterVisible && addFromPrinterVisible);
				this.SetEnableOnMenuItem(id, "PREJMENOVAT", hl);
				// With a row selected, SMAZ is enabled unless readOnly is set.
				this.SetEnableOnMenuItem(id, "SMAZ", !readOnly);
				if (bSmazatVazbu)
					this.SetEnableOnMenuItem(id, "SMAZVAZBU", hl);
				// Viewing and saving are allowed only for rows whose deleted value is "N",
				// ignoring case. A row flagged "A" disables both.
				bool ok = string.Equals(dr["deleted"].ToString(), "N", StringComparison.OrdinalIgnoreCase);
				this.SetEnableOnMenuItem(id, "ZOBRAZ", ok);
				this.SetEnableOnMenuItem(id, "ULOZ", ok);
				this.SetEnableOnMenuItem(id, "PODEPSAT", hl);
				this.SetEnableOnMenuItem(id, "ORAZITKOVAT", hl);
				this.SetEnableOnMenuItem(id, "VYPRAVIT", hl);
				// Attachments can be added only to a row with an empty cDokumentDMS_ID.
				bool edit_d = !readOnly && string.IsNullOrEmpty(dr["cDokumentDMS_ID"].ToString());
				this.SetEnableOnMenuItem(id, "PRIDEJ_PRILOHU_DISK", edit_d);
				this.SetEnableOnMenuItem(id, "PRIDEJ_PRILOHU_SCANNER", edit_d);
				this.SetEnableOnMenuItem(id, "PRIDEJ_PRILOHU_MAIL", edit_d && agenda.addFromMailVisible && addFromMailVisible);
				this.SetEnableOnMenuItem(id, "PRIDEJ_PRILOHU_PRINTER", edit_d && agenda.addFromPrinterVisible && addFromPrinterVisible);
			}
			else
			{
				// With no row selected the add items are enabled outright, and every row-dependent
				// item is disabled.
				this.SetEnableOnMenuItem(id, "PRIDEJ_DISK", true);
				this.SetEnableOnMenuItem(id, "PRIDEJ_SCANNER", true);
				this.SetEnableOnMenuItem(id, "PRIDEJ_MAIL", true);
				this.SetEnableOnMenuItem(id, "PRIDEJ_PRINTER", true);

				this.SetEnableOnMenuItem(id, "PRIDEJ_PRILOHU_DISK", false);
				this.SetEnableOnMenuItem(id, "PRIDEJ_PRILOHU_SCANNER", false);
				this.SetEnableOnMenuItem(id, "PRIDEJ_PRILOHU_MAIL", false);
				this.SetEnableOnMenuItem(id, "PRIDEJ_PRILOHU_PRINTER", false);

				this.SetEnableOnMenuItem(id, "OPRAV_DISK", false);
				this.SetEnableOnMenuItem(id, "OPRAV_SCANNER", false);
				this.SetEnableOnMenuItem(id, "OPRAV_MAIL", false);
				this.SetEnableOnMenuItem(id, "OPRAV_PRINTER", false);
				this.SetEnableOnMenuItem(id, "PREJMENOVAT", false);
				this.SetEnableOnMenuItem(id, "SMAZVAZBU", false);
				this.SetEnableOnMenuItem(id, "SMAZ", false);
				this.SetEnableOnMenuItem(id, "ULOZ", false);
				this.SetEnableOnMenuItem(id, "ZOBRAZ", false);
				this.SetEnableOnMenuItem(id, "PODEPSAT", false);
				this.SetEnableOnMenuItem(id, "ORAZITKOVAT", false);
				this.SetEnableOnMenuItem(id, "VYPRAVIT", false);
			}
		}

		#region Nemenit

        /// <summary>
        /// Also decides whether the file form shows its e-dispatch option.
        /// </summary>
        bool zobrazitMenuVypravit = false;
		public bool ZobrazitMenuVypravit { get { return zobrazitMenuVypravit; } }

        /// <summary>
        /// Turns on the row-level access rule checked by ZOBRAZ and ULOZ.
        /// </summary>
        bool kontrolovatPristup = false;

		/// <summary>
		/// Shows the send item and is passed to signing, which makes it also stamp and include the
		/// document in e-dispatch.
		/// </summary>
		bool zobrazitMenuOdeslatPisemnostDoElVypravny = false;

		/// <summary>
		/// Prefix for every rights key. It stays empty when the agenda has neither a primary
		/// container nor a primary record.
		/// </summary>
		string guidProPravo = "";
		/// <summary>
		/// Rights cached by the constructor for Synchronize: unlink, add from mailbox, add through
		/// printer.
		/// </summary>
		bool bSmazatVazbu;
		bool addFromMailVisible;
		bool addFromPrinterVisible;
		#endregion

	}
}
