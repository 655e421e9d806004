using System;
using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>Look-up of the exchange-rate list.</summary>
    public class CiselnikMenovyKurz3
    {
        /// <summary>
        /// The rate of the currency valid on the date, of the rate type the module's parameters
        /// name ("PO": TypKurzu, other modules: MenovyKurzTyp); null when the list has none.
        /// </summary>
        public static DataRow VratRadekKurzu(string cMena_id, DateTime kdatu, string modul)
        {
            string typKurzu = cParametr.DejHodnotu("OO", modul, modul == "PO" ? "TypKurzu" : "MenovyKurzTyp", Session.Current.ID);
            Hashtable parms = new Hashtable();
            parms.Add("cMena_id", cMena_id);
            parms.Add("datum", kdatu);
            parms.Add("typKurzu", typKurzu);
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cMenovyKurz_Platny", Session.Current.ID, null, parms);
            return dt != null && dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }
    }
}
