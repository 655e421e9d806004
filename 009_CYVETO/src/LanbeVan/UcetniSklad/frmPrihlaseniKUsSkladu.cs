/*
 * Shows the accounting warehouses in a grid bound to the cUsSklad list, with number and name
 * columns. On OK, it records the selected row's id as the signed-in warehouse and sets the US
 * module caption. The constructor binds and queries the grid before any click can happen, and
 * btnOK_Click reads the grid's current row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.UcetniSklad
{
    /// <summary>
    /// Sign-in to an accounting warehouse: lists the warehouses the user may work in; OK signs in
    /// to the selected one (Prihlaseni_UsSklad.ID_Skladu).
    /// </summary>
    public class frmPrihlaseniKUsSkladu : CYVETO.WinControls.BasicForms.frmOkZrus
    {
        public CYVETO.WinControls.Agendy.AvSeznamSCudly GridSeznamPristupu;

        public frmPrihlaseniKUsSkladu()
        {
            InitializeComponent();
            this.NadpisNadForm = "Přihlášení k účetnímu skladu";
            GridSeznamPristupu.FilterTabPageVisible = false;
            CYVETO.WinControls.Agendy.DataProSeznam dps = new CYVETO.WinControls.Agendy.DataProSeznam("cUsSklad", Session.Current.ID);
            dps.AdditionalParms.Add("jenPlatne", 0);
            GridSeznamPristupu.ColumnMapping(new string[] { "cisloSkladu", "nazev" }, new string[] { "Číslo skladu", "Název skladu" });
            // Rows are keyed by the id column, the same column btnOK_Click stores.
            GridSeznamPristupu.IDIdentifier = "id";
            GridSeznamPristupu.ObjektProLoad = dps;
            GridSeznamPristupu.Requery();
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            DataRow row = GridSeznamPristupu.AvROGrid1.CurrentDataRow;
            // With no selected row, the warning is shown, nothing is signed in and the base OK
            // handler is not called.
            if (row == null)
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Nebyl vybrán žádný sklad!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The id and caption are set before the base OK handler runs, so they are in place
            // when the dialog ends. For example, warehouse 01 named Sklad gives the caption text
            // "Přihlášen ke skladu : 01, Sklad".
            Prihlaseni_UsSklad.ID_Skladu = row["id"].ToString();
            CYVETO.WinControls.Agendy.AvDefinicePopiskuKModulumAgendam.NastavPopisek("US", "Přihlášen ke skladu : " + row["cisloSkladu"] + ", " + row["nazev"]);
            base.btnOK_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.GridSeznamPristupu = new CYVETO.WinControls.Agendy.AvSeznamSCudly();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            this.GridSeznamPristupu.Dock = DockStyle.Fill;
            this.GridSeznamPristupu.Name = "GridSeznamPristupu";
            this.HorniPanel.Controls.Add(this.GridSeznamPristupu);
            this.Name = "frmPrihlaseniKUsSkladu";
            this.Size = new System.Drawing.Size(480, 320);
            this.HorniPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
