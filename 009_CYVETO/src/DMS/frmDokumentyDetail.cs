/*
 * Shows one DMS document row in a mostly read-only form and lets the user rename only its name.
 * Nacti takes a DataRow, keeps its id and picks which text box is editable: the primary-name box
 * for a row without a parent, or the attachment box for a row whose cDokumentDMS_Id is set. It
 * also fills the type, number, date and flag fields. ItemUloz_Click reloads the record by the kept
 * id. If the name changed, it renames the document through EloClientSingle_Proxy, saves the record
 * and requeries objektProRefresh. Nacti must run with a row before save, since it sets both rowId
 * and editovatelnejBox.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.WinControls;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.Prizpusobeni;
namespace CYVETO.DMS
{
    public class frmDokumentyDetail : WinControls.BasicForms.frmUlozAPridej, IDetailForm
    {
        /// <summary>
        /// List that is requeried after a successful rename; when it is null the refresh is
        /// skipped.
        /// </summary>
        public ISeznamSCudly objektProRefresh;
        /// <summary>
        /// The box whose text becomes the new name; assigned only by Nacti when it receives a
        /// non-null row.
        /// </summary>
        private WinControls.Basic.AvTextBox editovatelnejBox;
        /// <summary>
        /// Id of the loaded row; when it is null or empty, saving only closes the form.
        /// </summary>
        private string rowId;
        private WinControls.Basic.AvTextBox txtAttachmentName;
        private WinControls.Basic.AvTextBox txtPrimaryDocName;
        private WinControls.Basic.AvTextBox txtTypDokumentu;
        private WinControls.Basic.AvLabel lblAttachmentName;
        private WinControls.Basic.AvTextBox txtCislo;
        private WinControls.Basic.AvLabel lblCislo;
        private WinControls.Basic.AvTextBoxDatum txtDatum;
        private WinControls.Basic.AvCheckBox chckElPodpis;
        private WinControls.Basic.AvCheckBox chckTimeStamp;
        private WinControls.Basic.AvCheckBox chckZarazenoDoElVypravny;
        private WinControls.Basic.AvLabel lblStampObtainedDatetime;
        private WinControls.Basic.AvLabel lblElPodpis;
        private WinControls.Basic.AvLabel lblZarazenoDoElVypravny;
        private WinControls.Basic.AvLabel lblTimeStamp;
        private System.ComponentModel.IContainer components = null;

        public frmDokumentyDetail()
        {
            this.InitializeComponent();
            this.btnUloz.ItemUloz.Click += new System.EventHandler(ItemUloz_Click);
            // Hides the save-and-add option, so the only way to save is the plain save item wired
            // above.
            this.btnUloz.ItemUlozAPridej.Visible = false;
        }

        private void ItemUloz_Click(object sender, System.EventArgs e)
        {
            // The guid identifies this wait window, so the finally block can close it on both
            // success and error.
            string guid = CYVETO.WinControls.Custom.CekaciOkno.NahodOkno("Probíhá ukládání dokumentu...");
            try
            {
                if (!(string.IsNullOrEmpty(this.rowId)))
                {
                    cDokumentDMS spis = new cDokumentDMS(CYVETO.CYVETOFramework.Session.Current.ID);
                    // Reloads the stored record so the comparison below uses the saved name, not
                    // the grid's copy.
                    spis = (cDokumentDMS)spis.ClientLoad(this.rowId);

                    // Concat(object) turns a null Jmeno into an empty string, so the ordinal
                    // comparison never receives null.
                    string puvodniJmenoDokumentu = string.Concat((object)spis.Jmeno);
                    string noveJmenoDokumentu = this.editovatelnejBox.Text;

                    // jmeno se liši, budu upravovat i jméno v Elu
                    if (string.CompareOrdinal(puvodniJmenoDokumentu, noveJmenoDokumentu) != 0)
                    {
                        BaseDocContainer oDokument = null;
                        oDokument = CYVETO.DMS.EloClientSingle_Proxy.GetDocumentById(CYVETO.CYVETOFramework.Session.Current.ID, spis.DmsID) as BaseDocContainer;

                        // If no container comes back, the store copy is not renamed, but the
                        // record below is still renamed and saved.
                        if (oDokument != null)
                        {
                            oDokument.Name = noveJmenoDokumentu;
                            EloClientSingle_Proxy.CheckInDocument(CYVETO.CYVETOFramework.Session.Current.ID, oDokument);
                        }

                        spis.Jmeno = noveJmenoDokumentu;
                        spis.ClientSave();
                        if (this.objektProRefresh != null) { this.objektProRefresh.Requery(); }
                    }
                }
                // Reached only without an exception; on error the form stays open after the
                // message is shown.
                this.Thisform.Close();
            }
            catch (System.Exception errr)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(errr, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
            finally
            {
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(guid);
            }
        }

        /// <summary>
        /// Načtení i uložení probíhá na základě názvu buňky.
        /// </summary>
        /// <param name="dr"></param>
        public void Nacti(string uid, System.Data.DataRow dr)
        {
            // Cleared first, so a call with a null row leaves save as a close-only action.
            this.rowId = null;
            if (dr != null)
            {
                this.rowId = dr["id"].ToString();

                string parentId = dr["cDokumentDMS_Id"].ToString();

                // A DBNull parent converts to an empty string, which marks a primary document.
                if (string.IsNullOrEmpty(parentId))
                {
                    txtAttachmentName.Visible = false;
                    lblAttachmentName.Visible = false;

                    this.editovatelnejBox = this.txtPrimaryDocName;
                    this.txtPrimaryDocName.Text = dr["jmeno"].ToString();
                }
                else
                {
                    txtAttachmentName.Visible = true;
                    lblAttachmentName.Visible = true;
                    // For an attachment the parent's name is shown disabled, and only the
                    // attachment name can be edited.
                    txtPrimaryDocName.Enabled = false;

                    this.editovatelnejBox = this.txtAttachmentName;
                    this.txtAttachmentName.Text = dr["jmeno"].ToString();

                    // Quotes are doubled for DataTable.Select syntax, e.g. parent id a'b gives
                    // [id] = 'a''b'. The parent must be in the same table.
                    var rows = dr.Table.Select("[id] = '" + parentId.Replace("'", "''") + "'");
                    // Zero matches or several matches leave the primary name blank.
                    if (rows.Length == 1)
                    {
                        this.txtPrimaryDocName.Text = rows[0]["jmeno"].ToString();
                    }
                    else
                    {
                        this.txtPrimaryDocName.Text = "";
                    }
                }

                string strTyp = dr["typ"].ToString();
                EloDocumentType typ;
                try
                {
                    // An abbreviation that cannot be converted is swallowed by the empty catch, so
                    // the title and type box keep their previous text.
                    typ = BaseDocContainer.AbbrevAsDocumentType(strTyp);
                    NadpisNadForm = "Dokument " + BaseDocContainer.DocumentTypeAsStringGenitive(typ) + " - přejmenování";

                    this.txtTypDokumentu.Text = BaseDocContainer.DocumentTypeAsString(typ);
                }
                catch
                {
                }

                int indexSloupceSCislemDokladu = dr.Table.Columns.IndexOf("cislo");

                // The number column is optional; without it, its box and label are hidden.
                if (indexSloupceSCislemDokladu > -1)
                {
                    txtCislo.Visible = true;
                    lblCislo.Visible = true;
                    txtCislo.Text = dr[indexSloupceSCislemDokladu].ToString();
                }
                else
                {
                    txtCislo.Visible = false;
                    lblCislo.Visible = false;
                }

                txtDatum.Datum = Convert.ToDateTime(dr["cas"]);

                // The checkbox appears only when the column exists, and it is ticked when the row
                // has a non-null link id.
                chckZarazenoDoElVypravny.Visible = dr.Table.Columns.Contains("cSsElektronickaVypravnaDokumentDMS_id");
                if (chckZarazenoDoElVypravny.Visible)
                    chckZarazenoDoElVypravny.Checked = (dr["cSsElektronickaVypravnaDokumentDMS_id"] != DBNull.Value);

                // The && check skips the cast when the column is missing; when the column is
                // present, its value is cast directly to bool.
                chckElPodpis.Checked = dr.Table.Columns.Contains("elektronickyPodpis") && (bool)dr["elektronickyPodpis"];
                chckTimeStamp.Checked = dr.Table.Columns.Contains("casoveRazitko") && (bool)dr["casoveRazitko"];

                // Shown only for a stamped document whose table has the date column; text is e.g.
                // "obdrženo: 05.03.2021 14:07:09" or "obdrženo: -".
                lblStampObtainedDatetime.Visible = chckTimeStamp.Checked && dr.Table.Columns.Contains("datumObdrzeniCasovehoRazitka");
                if (lblStampObtainedDatetime.Visible)
                {
                    lblStampObtainedDatetime.Text = "obdrženo: ";
                    if (dr["datumObdrzeniCasovehoRazitka"] != System.DBNull.Value)
                        lblStampObtainedDatetime.Text += ((DateTime)dr["datumObdrzeniCasovehoRazitka"]).ToString("dd.MM.yyyy HH:mm:ss");
                    else
                        lblStampObtainedDatetime.Text += "-";
                }

                // Runs last so it overrides the visibility set above: type codes found in this
                // string hide the dispatch, signature and stamp rows.
                if ("BFVLTM".IndexOf(dr["typ"].ToString()) != -1)
                {
                    lblZarazenoDoElVypravny.Visible = false;
                    chckZarazenoDoElVypravny.Visible = false;

                    lblElPodpis.Visible = false;
                    chckElPodpis.Visible = false;

                    lblTimeStamp.Visible = false;
                    chckTimeStamp.Visible = false;
                }
            }
        }

        #region Windows Form Designer generated code      

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on explicit disposal, then lets the base form
            // release its own controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.txtAttachmentName = new CYVETO.WinControls.Basic.AvTextBox();
            this.lblAttachmentName = new CYVETO.WinControls.Basic.AvLabel();
            this.txtPrimaryDocName = new CYVETO.WinControls.Basic.AvTextBox();
            this.txtTypDokumentu = new CYVETO.WinControls.Basic.AvTextBox();
            this.txtCislo = new CYVETO.WinControls.Basic.AvTextBox();
            this.lblCislo = new CYVETO.WinControls.Basic.AvLabel();
            this.txtDatum = new CYVETO.WinControls.Basic.AvTextBoxDatum();
            this.chckElPodpis = new CYVETO.WinControls.Basic.AvCheckBox();
            this.chckTimeStamp = new CYVETO.WinControls.Basic.AvCheckBox();
            this.chckZarazenoDoElVypravny = new CYVETO.WinControls.Basic.AvCheckBox();
            this.lblStampObtainedDatetime = new CYVETO.WinControls.Basic.AvLabel();
            this.lblTimeStamp = new CYVETO.WinControls.Basic.AvLabel();
            this.lblZarazenoDoElVypravny = new CYVETO.WinControls.Basic.AvLabel();
            this.lblElPodpis = new CYVETO.WinControls.Basic.AvLabel();
            CYVETO.WinControls.Basic.AvLabel AvLabel21 = new CYVETO.WinControls.Basic.AvLabel();
            CYVETO.WinControls.Basic.AvLabel AvLabel29 = new CYVETO.WinControls.Basic.AvLabel();
            CYVETO.WinControls.Basic.AvLabel AvLabel1 = new CYVETO.WinControls.Basic.AvLabel();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            //
            //btnUloz
            //
            this.btnUloz.Location = new System.Drawing.Point(197, 9);
            //
            //btnZrus
            //
            this.btnZrus.Location = new System.Drawing.Point(322, 9);
            //
            //DolniPanel
            //
            this.DolniPanel.Location = new System.Drawing.Point(0, 210);
            this.DolniPanel.Size = new System.Drawing.Size(595, 40);
            //
            //HorniPanel
            //
            this.HorniPanel.Controls.Add(this.lblElPodpis);
            this.HorniPanel.Controls.Add(this.lblZarazenoDoElVypravny);
            this.HorniPanel.Controls.Add(this.lblTimeStamp);
            this.HorniPanel.Controls.Add(this.lblStampObtainedDatetime);
            this.HorniPanel.Controls.Add(this.chckZarazenoDoElVypravny);
            this.HorniPanel.Controls.Add(this.chckTimeStamp);
            this.HorniPanel.Controls.Add(this.chckElPodpis);
            this.HorniPanel.Controls.Add(this.txtDatum);
            this.HorniPanel.Controls.Add(AvLabel1);
            this.HorniPanel.Controls.Add(this.txtCislo);
            this.HorniPanel.Controls.Add(this.lblCislo);
            this.HorniPanel.Controls.Add(this.txtTypDokumentu);
            this.HorniPanel.Controls.Add(AvLabel29);
            this.HorniPanel.Controls.Add(this.txtPrimaryDocName);
            this.HorniPanel.Controls.Add(AvLabel21);
            this.HorniPanel.Controls.Add(this.txtAttachmentName);
            this.HorniPanel.Controls.Add(this.lblAttachmentName);
            this.HorniPanel.Size = new System.Drawing.Size(595, 210);
            //
            //AvLabel21
            //
            AvLabel21.Location = new System.Drawing.Point(26, 25);
            AvLabel21.Name = "lblPrimaryDocName";
            AvLabel21.Size = new System.Drawing.Size(142, 13);
            AvLabel21.TabIndex = 12;
            AvLabel21.Text = "Název hlavního dokumentu:";
            AvLabel21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //AvLabel29
            //
            AvLabel29.Location = new System.Drawing.Point(26, 77);
            AvLabel29.Name = "lblTypDokumentu";
            AvLabel29.Size = new System.Drawing.Size(84, 13);
            AvLabel29.TabIndex = 16;
            AvLabel29.Text = "Typ dokumentu:";
            AvLabel29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //AvLabel1
            //
            AvLabel1.Location = new System.Drawing.Point(382, 77);
            AvLabel1.Name = "avLabel1";
            AvLabel1.Size = new System.Drawing.Size(79, 13);
            AvLabel1.TabIndex = 20;
            AvLabel1.Text = "Datum uložení:";
            AvLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //txtAttachmentName
            //
            this.txtAttachmentName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtAttachmentName.Location = new System.Drawing.Point(185, 48);
            this.txtAttachmentName.Name = "txtAttachmentName";
            this.txtAttachmentName.NenastavovatNahodnouHodnotu = false;
            this.txtAttachmentName.ObjektVyplneneHodnoty = null;
            this.txtAttachmentName.Size = new System.Drawing.Size(374, 20);
            this.txtAttachmentName.TabIndex = 11;
            //
            //lblAttachmentName
            //
            this.lblAttachmentName.Location = new System.Drawing.Point(26, 51);
            this.lblAttachmentName.Name = "lblAttachmentName";
            this.lblAttachmentName.Size = new System.Drawing.Size(150, 13);
            this.lblAttachmentName.TabIndex = 10;
            this.lblAttachmentName.Text = "Název doplňujího dokumentu:";
            this.lblAttachmentName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //txtPrimaryDocName
            //
            this.txtPrimaryDocName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtPrimaryDocName.Location = new System.Drawing.Point(185, 22);
            this.txtPrimaryDocName.Name = "txtPrimaryDocName";
            this.txtPrimaryDocName.NenastavovatNahodnouHodnotu = false;
            this.txtPrimaryDocName.ObjektVyplneneHodnoty = null;
            this.txtPrimaryDocName.Size = new System.Drawing.Size(374, 20);
            this.txtPrimaryDocName.TabIndex = 13;
            //
            //txtTypDokumentu
            //
            this.txtTypDokumentu.Enabled = false;
            this.txtTypDokumentu.Location = new System.Drawing.Point(185, 74);
            this.txtTypDokumentu.Name = "txtTypDokumentu";
            this.txtTypDokumentu.NenastavovatNahodnouHodnotu = false;
            this.txtTypDokumentu.ObjektVyplneneHodnoty = null;
            this.txtTypDokumentu.Size = new System.Drawing.Size(165, 20);
            this.txtTypDokumentu.TabIndex = 17;
            //
            //txtCislo
            //
            this.txtCislo.Enabled = false;
            this.txtCislo.Location = new System.Drawing.Point(185, 100);
            this.txtCislo.Name = "txtCislo";
            this.txtCislo.NenastavovatNahodnouHodnotu = false;
            this.txtCislo.ObjektVyplneneHodnoty = null;
            this.txtCislo.Size = new System.Drawing.Size(165, 20);
            this.txtCislo.TabIndex = 19;
            //
            //lblCislo
            //
            this.lblCislo.Location = new System.Drawing.Point(26, 103);
            this.lblCislo.Name = "lblCislo";
            this.lblCislo.Size = new System.Drawing.Size(101, 13);
            this.lblCislo.TabIndex = 18;
            this.lblCislo.Text = "Iden. číslo dokladu:";
            this.lblCislo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //txtDatum
            //
            txtDatum.DalsiWhere = null;
            txtDatum.Enabled = false;
            txtDatum.Location = new System.Drawing.Point(472, 74);
            txtDatum.ModAddParams = false;
            this.txtDatum.Name = "txtDatum";
            this.txtDatum.NenastavovatNahodnouHodnotu = false;
            this.txtDatum.ObjektVyplneneHodnoty = null;
            txtDatum.PictureBoxProNevyplneny = null;
            txtDatum.ReadOnly = false;
            this.txtDatum.Size = new System.Drawing.Size(87, 21);
            this.txtDatum.TabIndex = 0;
            txtDatum.VsechnyVyrazy = false;
            //
            //chckElPodpis
            //
            chckElPodpis.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chckElPodpis.Enabled = false;
            chckElPodpis.GuidProText = null;
            chckElPodpis.Location = new System.Drawing.Point(183, 152);
            this.chckElPodpis.Name = "chckElPodpis";
            this.chckElPodpis.Size = new System.Drawing.Size(15, 14);
            this.chckElPodpis.TabIndex = 21;
            chckElPodpis.TextAlignCYVETO = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //chckTimeStamp
            //
            chckTimeStamp.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chckTimeStamp.Enabled = false;
            chckTimeStamp.GuidProText = null;
            chckTimeStamp.Location = new System.Drawing.Point(183, 175);
            this.chckTimeStamp.Name = "chckTimeStamp";
            this.chckTimeStamp.Size = new System.Drawing.Size(15, 14);
            this.chckTimeStamp.TabIndex = 22;
            chckTimeStamp.TextAlignCYVETO = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //chckZarazenoDoElVypravny
            //
            this.chckZarazenoDoElVypravny.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chckZarazenoDoElVypravny.Enabled = false;
            this.chckZarazenoDoElVypravny.GuidProText = null;
            this.chckZarazenoDoElVypravny.Location = new System.Drawing.Point(183, 129);
            this.chckZarazenoDoElVypravny.Name = "chckZarazenoDoElVypravny";
            this.chckZarazenoDoElVypravny.Size = new System.Drawing.Size(15, 14);
            this.chckZarazenoDoElVypravny.TabIndex = 24;
            this.chckZarazenoDoElVypravny.TextAlignCYVETO = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //lblStampObtainedDatetime
            //
            this.lblStampObtainedDatetime.Location = new System.Drawing.Point(216, 174);
            this.lblStampObtainedDatetime.Name = "lblStampObtainedDatetime";
            this.lblStampObtainedDatetime.Size = new System.Drawing.Size(60, 13);
            this.lblStampObtainedDatetime.TabIndex = 25;
            this.lblStampObtainedDatetime.Text = "obdrženo: -";
            this.lblStampObtainedDatetime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //lblTimeStamp
            //
            this.lblTimeStamp.Location = new System.Drawing.Point(26, 174);
            this.lblTimeStamp.Name = "lblTimeStamp";
            this.lblTimeStamp.Size = new System.Drawing.Size(82, 13);
            this.lblTimeStamp.TabIndex = 26;
            this.lblTimeStamp.Text = "Časové razítko:";
            this.lblTimeStamp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //lblZarazenoDoElVypravny
            //
            this.lblZarazenoDoElVypravny.Location = new System.Drawing.Point(26, 128);
            this.lblZarazenoDoElVypravny.Name = "lblZarazenoDoElVypravny";
            this.lblZarazenoDoElVypravny.Size = new System.Drawing.Size(131, 13);
            this.lblZarazenoDoElVypravny.TabIndex = 27;
            this.lblZarazenoDoElVypravny.Text = "Zařazeno do el. výpravny:";
            this.lblZarazenoDoElVypravny.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //lblElPodpis
            //
            this.lblElPodpis.Location = new System.Drawing.Point(26, 151);
            this.lblElPodpis.Name = "lblElPodpis";
            this.lblElPodpis.Size = new System.Drawing.Size(102, 13);
            this.lblElPodpis.TabIndex = 28;
            this.lblElPodpis.Text = "Elektronický podpis:";
            this.lblElPodpis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //frmDokumentyDetail
            //
            this.Name = "frmDokumentyDetail";
            this.Size = new System.Drawing.Size(595, 250);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.HorniPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
