/*
 * Employee picker for reports that adds warehouse rules when it is built with proCo "VS63" and a
 * current warehouse exists. It then reads the warehouse's "VsZobrazeni" parameter. If that is "P",
 * the list is limited to employees whose ukonceniPPV is empty or not yet passed. Either way the
 * warehouse ID is set. Any other proCo value leaves the base class settings as they are.
 */
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Agendy;
using CYVETO.LanbeVan.VystrojniSklad;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikZamestnanecDoSestav : CiselnikZamestnanec
    {

        /// <summary>
        /// Both shorter constructors chain to the four-argument one with null for everything they
        /// omit.
        /// </summary>
        public CiselnikZamestnanecDoSestav()
            : this(null, null, null, null) { }
        public CiselnikZamestnanecDoSestav(string proCo)
            : this(proCo, null, null, null) { }
        public CiselnikZamestnanecDoSestav(string proCo, string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplnen)
            : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplnen)
        {
            switch (proCo)
            {
                case "VS63":
                    if (CYVETO.LanbeVan.VystrojniSklad.VsAktualniPristup.Sklad != null)
                    {
                        string pouzeZamVSkladu = "VsZobrazeni";
                        // Reads the hodnota column of cVsParametr for the current warehouse and
                        // key, cast to string; the quotes inside the filter are written doubled.
                        string hodnotaPouzeZamVSkladu = (string)VsBusEnvironment.GetValueFromTable("cVsParametr", " cVsSklad_id = ''" + VsAktualniPristup.Sklad.ID + "'' and [key] = ''" + pouzeZamVSkladu + "''", "hodnota", Session.Current.ID.ToString());
                        if (hodnotaPouzeZamVSkladu == "P")
                        {
                            // Keeps employees with no ukonceniPPV or one on or after the server's
                            // current date.
                            this.WHEre = "( ukonceniPPV is null or getdate() <= ukonceniPPV )";
                            this.CVsSklad_id = VsAktualniPristup.Sklad.ID;
                        }
                        else
                        {
                            // Any other value, or null, drops the row filter but still sets the
                            // warehouse ID.
                            this.WHEre = null;
                            this.CVsSklad_id = VsAktualniPristup.Sklad.ID;
                        }
                    }
                    break;
            }
        }
    }
}
