/*
 * Before showing this form, the caller sets ObecnaPoznamka and, for a new note, IDZaznamu and
 * ParentTable; when editing, it calls NactiData first. The ItemUloz click copies the four inputs
 * into the note and saves it through ClientSave. It then reloads ObjektProRefresh for the same
 * record and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Editor of a general note (cObecnaPoznamka) of a record: title, text, private and whether
    /// others may delete it. NactiData loads the note to edit; without it a new note is written.
    /// Saving reloads the notes grid (ObjektProRefresh).
    /// </summary>
    public class frmObecnaPoznamka : CYVETO.WinControls.BasicForms.frmUlozAPridej
    {
        private AvLabel lblNadpis;
        private AvTextBox txtNadpis;
        private AvLabel lblPoznamka;
        private TextBox txtPoznamka;
        private AvCheckBox chckPrivatni;
        private AvCheckBox chckAllDelete;
        /// <summary>
        /// Stays false until NactiData runs. It decides whether saving resets the note and fills in
        /// its link, author and creation date.
        /// </summary>
        private bool oprava = false;

        public DBGuid IDZaznamu;
        public string ParentTable;
        public cObecnaPoznamka ObecnaPoznamka;
        public PoznamkaGrid ObjektProRefresh;
        public ISeznamSCudly GridAgendy;

        public frmObecnaPoznamka(ISeznamSCudly gridAgendy)
        {
            GridAgendy = gridAgendy;
            InitializeComponent();
            this.NadpisNadForm = "Poznámka";
            // ItemUlozAPridej is hidden, which leaves ItemUloz as the only save path wired here.
            this.btnUloz.ItemUlozAPridej.Visible = false;
            this.btnUloz.ItemUloz.Click += new EventHandler(ItemUloz_Click);
        }

        /// <summary>Fills the editor from ObecnaPoznamka (an existing note).</summary>
        public void NactiData(object ignored)
        {
            oprava = true;
            txtNadpis.Text = ObecnaPoznamka.Nadpis.ToString();
            txtPoznamka.Text = ObecnaPoznamka.Poznamka.ToString();
            // Privátní is the inverse of AllRead, so a note that all users may read loads
            // unchecked.
            chckPrivatni.Checked = !ObecnaPoznamka.AllRead.IsTrue;
            chckAllDelete.Checked = ObecnaPoznamka.AllDelete.IsTrue;
        }

        private void ItemUloz_Click(object sender, EventArgs e)
        {
            try
            {
                if (!oprava)
                {
                    // ObecnaPoznamka must already exist even for a new note. Reset clears it
                    // before the record link, author and creation time are set.
                    ObecnaPoznamka.Reset();
                    ObecnaPoznamka.ParentTable = ParentTable;
                    ObecnaPoznamka.CLink_id = IDZaznamu;
                    ObecnaPoznamka.CUzivatel_id = Session.Current.CUzivatel_id;
                    ObecnaPoznamka.DatumVytvoreni = DateTime.Now;
                }
                ObecnaPoznamka.Nadpis = txtNadpis.Text;
                ObecnaPoznamka.Poznamka = txtPoznamka.Text;
                ObecnaPoznamka.AllRead = !chckPrivatni.Checked;
                ObecnaPoznamka.AllDelete = chckAllDelete.Checked;
                ObecnaPoznamka.ID = ObecnaPoznamka.ClientSave();
                if (ObjektProRefresh != null)
                    ObjektProRefresh.Load(IDZaznamu);
                if (Thisform != null)
                    Thisform.Close();
            }
            catch (Exception ex)
            {
                // Any failure, including a null ObecnaPoznamka, is reported to the user and leaves
                // the form open.
                CYVETOErrors.UserErrors(ex);
            }
        }

        private void InitializeComponent()
        {
            this.lblNadpis = new AvLabel();
            this.txtNadpis = new AvTextBox();
            this.lblPoznamka = new AvLabel();
            this.txtPoznamka = new TextBox();
            this.chckPrivatni = new AvCheckBox();
            this.chckAllDelete = new AvCheckBox();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            this.lblNadpis.Location = new Point(8, 10);
            this.lblNadpis.Size = new Size(70, 13);
            this.lblNadpis.Text = "Nadpis:";
            this.txtNadpis.Location = new Point(84, 7);
            this.txtNadpis.Size = new Size(380, 20);
            this.txtNadpis.TabIndex = 0;
            this.lblPoznamka.Location = new Point(8, 36);
            this.lblPoznamka.Size = new Size(70, 13);
            this.lblPoznamka.Text = "Poznámka:";
            this.txtPoznamka.Location = new Point(84, 33);
            this.txtPoznamka.Multiline = true;
            this.txtPoznamka.ScrollBars = ScrollBars.Vertical;
            this.txtPoznamka.Size = new Size(380, 120);
            this.txtPoznamka.TabIndex = 1;
            this.chckPrivatni.Location = new Point(84, 160);
            this.chckPrivatni.Size = new Size(120, 20);
            this.chckPrivatni.Text = "Privátní";
            this.chckPrivatni.TabIndex = 2;
            this.chckAllDelete.Location = new Point(220, 160);
            this.chckAllDelete.Size = new Size(160, 20);
            this.chckAllDelete.Text = "Lze zrušit kýmkoli";
            this.chckAllDelete.TabIndex = 3;
            this.HorniPanel.Controls.AddRange(new Control[] { lblNadpis, txtNadpis, lblPoznamka, txtPoznamka, chckPrivatni, chckAllDelete });
            this.HorniPanel.Size = new Size(480, 190);
            this.Name = "frmObecnaPoznamka";
            this.Size = new Size(480, 230);
            this.HorniPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
