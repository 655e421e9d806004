/*
 * Lists the equipment warehouses for the current user in a grid bound to the cVsSkladPristupy
 * list, passing the user's id and showing code, name and cost-centre number. The grid is bound and
 * queried in the constructor, before the dialog is shown.
 */
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.VystrojniSklad
{
    /// <summary>
    /// Sign-in to an equipment warehouse: lists the warehouses the user has access to (column
    /// cVsSklad_id); VsAktualniPristup signs in to the row selected when the dialog ends with OK.
    /// </summary>
    public class frmPrihlaseniVsSkladu : CYVETO.WinControls.BasicForms.frmOkZrus
    {
        public CYVETO.WinControls.Agendy.AvSeznamSCudly GridSeznamPristupu;

        public frmPrihlaseniVsSkladu()
        {
            InitializeComponent();
            this.NadpisNadForm = "Přihlášení k výstrojnímu skladu";
            GridSeznamPristupu.FilterTabPageVisible = false;
            CYVETO.WinControls.Agendy.DataProSeznam dps = new CYVETO.WinControls.Agendy.DataProSeznam("cVsSkladPristupy", Session.Current.ID);
            // The current user's id is handed to the list as a string parameter named
            // cUzivatel_id.
            dps.AdditionalParms.Add("cUzivatel_id", Session.Current.CUzivatel_id.ToString());
            GridSeznamPristupu.ColumnMapping(new string[] { "kod", "nazev", "strediskoCislo" }, new string[] { "Kód skladu", "Název skladu", "Středisko" });
            // Rows are keyed by the cVsSklad_id column instead of id, unlike the
            // accounting-warehouse sign-in form.
            GridSeznamPristupu.IDIdentifier = "cVsSklad_id";
            GridSeznamPristupu.ObjektProLoad = dps;
            GridSeznamPristupu.Requery();
        }

        private void InitializeComponent()
        {
            this.GridSeznamPristupu = new CYVETO.WinControls.Agendy.AvSeznamSCudly();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            this.GridSeznamPristupu.Dock = DockStyle.Fill;
            this.GridSeznamPristupu.Name = "GridSeznamPristupu";
            this.HorniPanel.Controls.Add(this.GridSeznamPristupu);
            this.Name = "frmPrihlaseniVsSkladu";
            this.Size = new System.Drawing.Size(480, 320);
            this.HorniPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
