/*
 * Signs the current user in to a PK cash desk on demand. It fills the static state of
 * PKAktualniPristup from the chosen access row and the session: cash desk, processing state, cost
 * centre, period, document kinds and accounting year. A non-null Pokladna is what counts as signed
 * in.
 */
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.LanbeVan.GlobalniCiselniky;

namespace CYVETO.LanbeVan.PKPokladna
{
    public partial class PKAktualniPristup
    {
        /// <summary>
        /// Returns whether a PK cash desk is selected; with ZkusHoPrihlasit it opens the sign-in
        /// form, and when the grid offers exactly one access row that row is taken without showing
        /// the dialog. The logout of the user signs off the cash desk too.
        /// </summary>
        public static bool JePrihlasen(bool ZkusHoPrihlasit)
        {
            // The UserLogout handler is hooked only on the first call, through the static flag, so
            // repeated calls do not stack OdhlasSe handlers.
            if (!uzSemSeZachytil)
            {
                CYVETO.Client.MainMdiContainer.HlavniOknoAplikace.UserLogout += new CYVETO.Client.MainMdiContainer.LoginLogoutDelegate(PKAktualniPristup.OdhlasSe);
                uzSemSeZachytil = true;
            }
            bool vrat = (Pokladna != null);
            if (!vrat && ZkusHoPrihlasit)
            {
                frmPrihlaseniPKPokladna frm = new frmPrihlaseniPKPokladna();
                DataTable dt = frm.GridSeznamPristupu.AvROGrid1.GetDataTable();
                // With exactly one access row, the || short-circuits and the dialog is never
                // shown; otherwise the user must confirm with OK.
                if (dt.Rows.Count == 1 || frm.ShowAsDialog() == DialogResult.OK)
                {
                    DataRow Drow = frm.GridSeznamPristupu.AvROGrid1.CurrentDataRow;
                    // CurrentRowNumber -1 means no row is selected. In that case nothing is loaded
                    // and false is returned.
                    if (frm.GridSeznamPristupu.AvROGrid1.CurrentRowNumber > -1)
                    {
                        string cPKPokladna_id = Drow["cPKPokladna_id"].ToString();

                        cPKPokladna poklObj = new cPKPokladna(Session.Current.ID);
                        Pokladna = (cPKPokladna)poklObj.ClientLoad(cPKPokladna_id);

                        cPKStavZpracovani stavZp = new cPKStavZpracovani(Session.Current.ID);
                        StavZpracovani = (cPKStavZpracovani)stavZp.ClientLoad(Drow["cPKStavZpracovani_id"].ToString());

                        cStredisko str = new cStredisko(Session.Current.ID);
                        Stredisko = (cStredisko)str.ClientLoad(Session.Current.CStredisko_id.ToString());

                        cPKObdobi obdobi = cPKObdobiSingl_Proxy.SoucasneObdobi(Session.Current.ID, cPKPokladna_id);
                        // When no open period is found, Obdobi keeps its previous value.
                        if (obdobi != null)
                            Obdobi = obdobi;

                        SeznamIDDruhuDokladu = frm.SeznamIDDruhuDokladu;
                        cUcetniRok_id = Session.Current.CUcetniRok_id;
                        vrat = true;
                        // Automatic actions run last, after all the static state has been set.
                        ProjedAutomatickeAkce();
                    }
                }
            }
            return vrat;
        }
    }
}
