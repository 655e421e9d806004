/*
 * Lists the VAT evidence records of a single document, identified by the object id and document
 * type held in `_dataForm`, as a sub-agenda of that document's agenda. The constructor sets up the
 * grid in order: load parameters, column mappings, totals and colour rules. It then loads the data
 * and builds the add/edit/delete menu. `Synchronize` turns menu items on and off for the selected
 * row. The add, edit and delete handlers open `frmPodAgendaEvidenceDPH` or call the proxy for a
 * `cFaDPHZdroj` loaded by the row's id. The refresh hook recomputes the remaining base and VAT
 * amounts in `_dataForm`, and the delete handler later passes those amounts on.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using CYVETO.Prizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.WinControls.Agendy;
using CYVETO.XAMLControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

using CYVETO.LanbeVan.PodvojneUcetnictvi;

namespace CYVETO.LanbeVan.Obecne.PodAgendy
{
	/// <summary>
	/// Evidence DPH.
	/// </summary>
	public class PodAgendaEvidenceDPH : CYVETO.CYVETOFramework.PraAgenda, CYVETO.XAMLControls.Agendy.IUniqueColumns
	{
		/// <summary>
		/// The grid with buttons is both the visible list and the target that opened forms refresh
		/// after saving.
		/// </summary>
		private CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma m_SeznamSCudly;
		/// <summary>
		/// The parent agenda, whose heading is copied into the titles of the add and edit forms.
		/// </summary>
		private CYVETO.CYVETOFramework.PraAgenda m_MainAgenda;
		/// <summary>
		/// Shared with every form opened from here; `ItemRefreshCriteria_BeforeAction` overwrites
		/// its amounts, date and type.
		/// </summary>
		private CYVETO.LanbeVan.SharedClasses.AgEvidenceDPH.DataForm _dataForm;
		/// <summary>
		/// When true, `Synchronize` disables ADD and EDIT after all its other rules have run, so
		/// this flag wins.
		/// </summary>
		private bool readOnly = false;

		#region Getter & Setter
		public CYVETO.LanbeVan.SharedClasses.AgEvidenceDPH.DataForm DataForm
		{
			get
			{
				return this._dataForm;
			}
			set
			{
				this._dataForm = value;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return readOnly;
			}
			set
			{
				readOnly = value;
			}
		}
		#endregion Getter & Setter
		
		/// <summary>
		/// The second base argument joins a fixed prefix with the document's object id; for
		/// example, id 42 gives "EvidenceDPH_42".
		/// </summary>
		public PodAgendaEvidenceDPH(CYVETO.CYVETOFramework.PraAgenda agenda, CYVETO.LanbeVan.SharedClasses.AgEvidenceDPH.DataForm dataForm)
			: base(agenda, "EvidenceDPH_" + dataForm.CObject_id.ToString(), "PodAgenda_EvidenceDPH")
		{
			AvTrace.WriteToTrace("Begin PodAgendaEvidenceDPH", this, Session.Current.ID.ToString());

			this.m_MainAgenda = agenda;
			this._dataForm = dataForm;

            // The list data comes from the "cFaDPHZdrojAgenda" source, with the document's id and
            // type added as extra parameters.
            CYVETO.WinControls.Agendy.DataProSeznam data = new CYVETO.WinControls.Agendy.DataProSeznam("cFaDPHZdrojAgenda", Session.Current.ID);

            System.Collections.Hashtable vsechnyNazvy = new System.Collections.Hashtable();
            vsechnyNazvy.Add("cObject_id", _dataForm.CObject_id.ToString());
            vsechnyNazvy.Add("cObject_name", _dataForm.TypDokladu.ToString());
            data.AdditionalParms = vsechnyNazvy;

			this.m_SeznamSCudly = CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.VratSeznamSCudly(this);
            this.m_SeznamSCudly.ObjektProLoad = data;

			// Document types the switch does not name keep the plain column name as the
			// document-number expression.
			string cisloDokladu = "cisloDokladu";

			switch (_dataForm.TypDokladu)
			{
				case CYVETO.LanbeVan.SharedClasses.AgEvidenceDPH.TypDokladu.cFaPrijatyDoklad:
				case CYVETO.LanbeVan.SharedClasses.AgEvidenceDPH.TypDokladu.cFaVydanyDoklad:
					cisloDokladu = "dbo.fnc_cisloFakturyZobraz(DOKL.[cislo])";
					break;
				case CYVETO.LanbeVan.SharedClasses.AgEvidenceDPH.TypDokladu.cPlatebniKalendar:
					// The single quotes are doubled because this expression is placed inside
					// another quoted SQL string.
					cisloDokladu = "dbo.fnc_SO_fmtCisloDokladu(SML.cislo, ''SMLOUVA'')";
					break;
			}

			//Mapovani nazvu sloupcu na viditelne nazvy a viditelnost sloupcu v seznamu
			this.m_SeznamSCudly.ColumnMapping(CYVETO.LanbeVan.SharedClasses.AgEvidenceDPH.DataSetNames(), CYVETO.LanbeVan.SharedClasses.AgEvidenceDPH.PublicNames(), CYVETO.LanbeVan.SharedClasses.AgEvidenceDPH.GuidsProPravo());
			// The SQL mapping gets the document-number expression chosen above, so its form
			// depends on the document type.
			this.m_SeznamSCudly.SetSQLColumnMapping(CYVETO.LanbeVan.SharedClasses.AgEvidenceDPH.DataSetNames(), CYVETO.LanbeVan.SharedClasses.AgEvidenceDPH.SqlNames(cisloDokladu, _dataForm.TypDokladu));
			// The footer shows summed totals for the base amount and VAT columns.
			this.m_SeznamSCudly.SetAggregateColumns(new string[] { "castkaZaklad", "castkaDPH" }, new CYVETO.WinControls.Custom.SummaryType[] { CYVETO.WinControls.Custom.SummaryType.Sum, CYVETO.WinControls.Custom.SummaryType.Sum });

			// Rows are coloured with the Info style according to the logical values of the
			// `rozdilZaklad` and `rozdilDPH` columns.
			this.m_SeznamSCudly.ColorStyles = new ZaltevexGridStyle[]
				{
					new ZaltevexGridStyle(ColorConditionsEnum.LogicalValue, 0, 0, "rozdilZaklad", ZaltevexGridStyle.GridColors.Info), 
					new ZaltevexGridStyle(ColorConditionsEnum.LogicalValue, 0, 0, "rozdilDPH", ZaltevexGridStyle.GridColors.Info)
				};

			//Nastaveni infoBar
			this.InitializeInfoBar(new string[] { "Období DPH - " + _dataForm.Obdobi.ToString() });

			//Inicializace seznamu
			this.Seznam = (Control)this.m_SeznamSCudly;
			((IDataGridProAgendu)this.m_SeznamSCudly).Requery();

			((IDataGridProAgendu)this.m_SeznamSCudly).SynchronizeEvent += new CYVETO.WinControls.Interfaces.SynchronizeDelegate(Synchronize);

			//MENU
			CYVETOObecneMenu menu = new CYVETOObecneMenu(this, typeof(frmPodAgendaEvidenceDPH), new cFaDPHZdroj(Session.Current.ID));
			menu.AutomatickyVyplnPolozky();
			menu.Caption = "&Evidence DPH";

			// The IDs "ADD", "EDIT" and "DELETE" are the keys that `Synchronize` uses to enable or
			// disable these items.
			AvItem itemPridej = new AvItem(MenuItemType.Custom, menu);
			itemPridej.ID = "ADD";
			itemPridej.Label = "&Přidat";
			itemPridej.Description = "Přidá záznam.";
			itemPridej.IcoFile = "\\Images\\univerzalni\\kniha.ICO";
			itemPridej.IcoFileNad = "\\Images\\univerzalni\\pridat.ico";
			itemPridej.Action += new CancelEventHandler(this.itemPridej_OnItemClick);

			AvItem itemOprav = new AvItem(MenuItemType.Custom, menu);
			itemOprav.ID = "EDIT";
			itemOprav.Label = "&Opravit";
			itemOprav.Description = "Opraví záznam.";
			itemOprav.IcoFile = "\\Images\\univerzalni\\kniha.ICO";
			itemOprav.IcoFileNad = "\\Images\\univerzalni\\opravit.ico";
			itemOprav.Action += new CancelEventHandler(this.itemOprav_OnItemClick);

			AvItem itemSmazat = new AvItem(MenuItemType.Custom, menu);
			itemSmazat.ID = "DELETE";
			itemSmazat.Label = "&Smazat";
			itemSmazat.Description = "Smaže záznam.";
			itemSmazat.IcoFile = "\\Images\\univerzalni\\kniha.ICO";
			itemSmazat.IcoFileNad = "\\Images\\univerzalni\\smazat.ico";
			itemSmazat.Action += new CancelEventHandler(this.itemSmazat_OnItemClick);

			// The delete item is shown as a small icon only.
			itemSmazat.Group |= AvSeznamMenu.Item.ItemLocation.SmallIconOnly;

			//skryti TISK_HISTORIE
			AvItem itemTisk = menu.ItemPrintHistory;
			itemTisk.Group |= AvSeznamMenu.Item.ItemLocation.SmallIconOnly;

            // Only when `JsemNaProseku` returns true does the menu include the delete item.
            if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
            {
                menu.SetItems(new AvSeznamMenu.Item[]{ 
					itemPridej, 
					itemOprav, 
					itemSmazat, 
					menu.ItemPrint,						
					itemTisk,
					menu.ItemRefresh});
            }
            else
            {
                menu.SetItems(new AvSeznamMenu.Item[]{ 
					itemPridej, 
					itemOprav, 
                    menu.ItemPrint,
					menu.ItemPrintHistory,
					menu.ItemRefresh});
            }

			this.AvMenu = menu;
			// Before every refresh, the amounts in `_dataForm` are recomputed from the document's
			// current data.
			menu.ItemRefresh.BeforeAction +=new CancelEventHandler(ItemRefreshCriteria_BeforeAction);

			this.NadpisNadAgendou = "Evidence DPH - " + _dataForm.CisloDokladu.ToString();
			Label = this.NadpisNadAgendou;

			AvTrace.WriteToTrace("End PodAgendaEvidenceDPH", this, Session.Current.ID.ToString());
		}

		/// <summary>
		/// Opens the form in new-record mode: `Nacti` gets no id and no row, and the form refreshes
		/// `m_SeznamSCudly` afterwards.
		/// </summary>
		public void itemPridej_OnItemClick(Object sender, CancelEventArgs e)
		{
			frmPodAgendaEvidenceDPH frm = new frmPodAgendaEvidenceDPH(this);
			frm.ObjektProRefresh = this.m_SeznamSCudly;
			frm.NadpisNadForm += " - " + this.m_MainAgenda.NadpisNadAgendou + " " + _dataForm.CisloDokladu.ToString() + " - nový záznam";
			frm.DataForm = _dataForm;
			frm.Nacti(null, null);
			frm.ShowAsDialog();
		}

		/// <summary>
		/// Needs a selected row (`CurrentRowNumber` &gt; -1). It reloads the record by the row's id
		/// and asks for confirmation before deleting. It passes the document's amounts, object id,
		/// type and DUZP from `_dataForm`. The row and the parent agenda's current row are
		/// refreshed whether or not the user confirmed.
		/// </summary>
		public void itemSmazat_OnItemClick(Object sender, CancelEventArgs e)
		{
			if (this.m_SeznamSCudly.CurrentRowNumber > -1)
			{
				cFaDPHZdroj ef = new cFaDPHZdroj(Session.Current.ID);
				ef = (cFaDPHZdroj)ef.ClientLoad(this.m_SeznamSCudly.CurrentDataRow["id"].ToString());

				if (AvMessageBox.Show("Opravdu chcete vybraný záznam smazat?", Label, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{

					cFaDPHZdrojSingl_Proxy.Delete(ef, _dataForm.CastkaZaklad.ToDecimal(), _dataForm.CastkaDPH.ToDecimal(), _dataForm.CObject_id.ToString(), _dataForm.TypDokladu.ToString(), _dataForm.Duzp.ToDateTime());
				}
				this.m_SeznamSCudly.RefreshRow(ef.ID);
				((CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma)this.NadAgenda.Seznam).RefreshRow(((CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma)this.NadAgenda.Seznam).CurrentDataRow["id"].ToString());
			}
		}

		/// <summary>
		/// The edit form opens only when the record is neither cancelled nor already included in a
		/// VAT return calculation; in either blocked case a message is shown and the row is
		/// refreshed so the grid shows the stored state.
		/// </summary>
		public void itemOprav_OnItemClick(Object sender, CancelEventArgs e)
		{
			if (this.m_SeznamSCudly.CurrentRowNumber > -1)
			{
				cFaDPHZdroj ef = new cFaDPHZdroj(Session.Current.ID);
				ef = (cFaDPHZdroj)ef.ClientLoad(this.m_SeznamSCudly.CurrentDataRow["id"].ToString());

				if (ef.Storno.IsTrue)
				{
					AvMessageBox.Show("Záznam v evidenci DPH je stornovaný.\nZáznam nelze opravit.", this.Label, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					this.m_SeznamSCudly.RefreshRow(ef.ID);
				}
				else
					if (!ef.CFaDPHVypocetPol_id.IsNull)
					{
						AvMessageBox.Show("Záznam v evidenci DPH je zahrnut do výpočtu přiznání DPH.\nZáznam nelze opravit.", this.Label, MessageBoxButtons.OK, MessageBoxIcon.Stop);
						this.m_SeznamSCudly.RefreshRow(ef.ID);
					}
					else
					{
						frmPodAgendaEvidenceDPH frm = new frmPodAgendaEvidenceDPH(this);
						frm.ObjektProRefresh = this.m_SeznamSCudly;
						frm.NadpisNadForm += " - " + this.m_MainAgenda.NadpisNadAgendou + " " + _dataForm.CisloDokladu.ToString() + " - oprava záznamu";
						frm.DataForm = _dataForm;
						// Passes the row's id and the row itself so the form loads the existing
						// record instead of starting a new one.
						frm.Nacti(this.m_SeznamSCudly.CurrentDataRow["id"].ToString(), this.m_SeznamSCudly.CurrentDataRow);
						frm.ShowAsDialog();
					}
			}
		}

		/// <summary>
		/// The object id column is reported as the unique column for `IUniqueColumns`.
		/// </summary>
		public string GetUniqueColumns()
		{
			return "cObject_id";
		}

		public override System.Windows.Forms.Control SestavDetail()
		{
			// The detail tab uses its own form instance but the same `_dataForm`, and is
			// registered as the grid's synchronization target.
			CYVETO.WinControls.Agendy.AvDetailTabProAgendu proc = new AvDetailTabProAgendu(new frmPodAgendaEvidenceDPH(this) { DataForm = this._dataForm}, "cHistoryShow", "cFaDPHZdroj");
			this.m_SeznamSCudly.ObjektProSynchronizaci = proc;

			return proc;
		}

		/// <summary>
		/// With a row selected, EDIT is disabled in these cases: `storno` reads as true,
		/// `cFaDPHVypocetPol_id` is set, or `cObject_id_Zdroj` is set with `rozdilZaloh` equal to
		/// 0. For example, a source-linked row whose `rozdilZaloh` is "0.00" cannot be edited. The
		/// checks read `CurrentDataRow`, not `dr`. With no row, only ADD stays enabled.
		/// </summary>
		public void Synchronize(string UID, System.Data.DataRow dr)
		{
			if (dr != null)
			{
				m_SeznamSCudly.SetEnableOnMenuItem("ADD", true);

				m_SeznamSCudly.SetEnableOnMenuItem("EDIT", true);
				
				if (Convert.ToBoolean(this.m_SeznamSCudly.CurrentDataRow["storno"].ToString()))
					m_SeznamSCudly.SetEnableOnMenuItem("EDIT", false);

				if (this.m_SeznamSCudly.CurrentDataRow["cFaDPHVypocetPol_id"] != DBNull.Value)
					m_SeznamSCudly.SetEnableOnMenuItem("EDIT", false);

				if (this.m_SeznamSCudly.CurrentDataRow["cObject_id_Zdroj"] != DBNull.Value)
				{
					if (decimal.Parse(this.m_SeznamSCudly.CurrentDataRow["rozdilZaloh"].ToString()) == 0)
						m_SeznamSCudly.SetEnableOnMenuItem("EDIT", false);
				}

				m_SeznamSCudly.SetEnableOnMenuItem("TISK", true);
				m_SeznamSCudly.SetEnableOnMenuItem("TISK_HISTORIE", true);
			}
			else
			{
				m_SeznamSCudly.SetEnableOnMenuItem("ADD", true);
				m_SeznamSCudly.SetEnableOnMenuItem("EDIT", false);
				m_SeznamSCudly.SetEnableOnMenuItem("TISK", false);
				m_SeznamSCudly.SetEnableOnMenuItem("TISK_HISTORIE", false);
			}

			if (readOnly)
			{
				m_SeznamSCudly.SetEnableOnMenuItem("ADD", false);
				m_SeznamSCudly.SetEnableOnMenuItem("EDIT", false);
			}
		}

		/// <summary>
		/// Reads the document's list row through the query named by the type plus "Seznam", and
		/// does nothing unless exactly one row comes back. It subtracts the advances already
		/// recorded by "cEvidenceDPHSpoctiEvidovanouCastkuZaloh". For example, a base of 1000 with
		/// VAT 210, minus recorded amounts of 400 and 84, stores 600 and 126 in `_dataForm`.
		/// </summary>
		public void ItemRefreshCriteria_BeforeAction(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(_dataForm.CObject_id.ToString(), _dataForm.TypDokladu.ToString() + "Seznam", Session.Current.ID);

			if (dt.Rows.Count == 1)
			{
				System.Collections.Hashtable parmsProSql = new System.Collections.Hashtable();
				parmsProSql.Add("cObject_id", dt.Rows[0]["id"].ToString());
				// DUZP is sent as text in the "RRRR.MM.DD" format, built from the row's
				// `datumPlneni`.
				parmsProSql.Add("duzp", CYVETO.CYVETOFramework.UserFunction.DateTimeFormat(Convert.ToDateTime(Convert.ToDateTime(dt.Rows[0]["datumPlneni"].ToString())), "RRRR.MM.DD"));
				parmsProSql.Add("cObject_name", _dataForm.TypDokladu.ToString());
				DataTable dataTable = cBaseDataCommunication.VratTabulkuZSQL("cEvidenceDPHSpoctiEvidovanouCastkuZaloh", Session.Current.ID, null, parmsProSql);

				decimal castkaZaklad = decimal.Parse(dt.Rows[0]["castkaBezDph"].ToString());
				decimal castkaDPH = decimal.Parse(dt.Rows[0]["DPH"].ToString());

				// With no recorded advances, the document's full base and VAT are kept.
				if (dataTable.Rows.Count > 0)
				{
					castkaZaklad = castkaZaklad - decimal.Parse(dataTable.Rows[0]["castka"].ToString());
					castkaDPH = castkaDPH - decimal.Parse(dataTable.Rows[0]["DPH"].ToString());
				}

				_dataForm.CastkaZaklad = castkaZaklad;
				_dataForm.CastkaDPH = castkaDPH;
				_dataForm.Duzp = Convert.ToDateTime(dt.Rows[0]["datumPlneni"].ToString());
				_dataForm.Typ = dt.Rows[0]["typ"].ToString();
			}
		}
	}
}
