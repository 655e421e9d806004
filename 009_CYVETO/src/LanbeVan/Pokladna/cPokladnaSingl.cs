using System.Collections;
using System.Data;
using System.Text;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.Pokladna
{
    /// <summary>
    /// Server service of the cash desks: the automatic transfer to the ledger, the month closing
    /// and the totals shown in the status bar.
    /// </summary>
    public class cPokladnaSingl : cBaseForSingl
    {
        /// <summary>True when the interval for the automatic transfer to the ledger has passed.</summary>
        public bool VyprselIntervalProPrenosDoPU(cPokladna pokladna)
        {
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(pokladna.ID, "cPokladna_VyprselIntervalPrenosu", pokladna.SessionId);
            return dt != null && dt.Rows.Count > 0 && System.Convert.ToBoolean(dt.Rows[0][0]);
        }

        /// <summary>Transfers the documents to the ledger; returns the lines of those not transferred (empty when all were).</summary>
        public string UdelejPrenosDoUcta(cPokladna pokladna, bool jenKontrola, string cStredisko_id, bool vcetneNezaknihovanych, bool vylocitDobropisyDoHU)
        {
            Hashtable parms = new Hashtable();
            parms.Add("jenKontrola", jenKontrola);
            parms.Add("cStredisko_id", cStredisko_id);
            parms.Add("vcetneNezaknihovanych", vcetneNezaknihovanych);
            parms.Add("vylocitDobropisyDoHU", vylocitDobropisyDoHU);
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(pokladna.ID, "cPokladna_PrenosDoUcta", pokladna.SessionId, null, parms);
            StringBuilder nezaknihovano = new StringBuilder();
            if (dt != null)
                foreach (DataRow row in dt.Rows)
                    nezaknihovano.AppendLine(row[0].ToString());
            return nezaknihovano.ToString();
        }

        /// <summary>Closes the current period of the cash desk.</summary>
        public void UdelejUzaverku(cPokladna pokladna)
        {
            cBaseDataCommunication.VratTabulkuZSQL(pokladna.ID, "cPokladna_Uzaverka", pokladna.SessionId);
        }

        /// <summary>Totals of the cash desk: sumaCelkem, sumaZaknihovano, sumaCelkemCM, sumaZaknihovanoCM.</summary>
        public DataTable GetPoklInfo(cPokladna pokladna)
        {
            return cBaseDataCommunication.VratTabulkuZSQL(pokladna.ID, "cPokladna_Info", pokladna.SessionId);
        }
    }
}
