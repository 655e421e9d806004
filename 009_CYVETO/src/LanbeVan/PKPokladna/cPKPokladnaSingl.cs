using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.PKPokladna
{
    /// <summary>Server service of the PK cash desks.</summary>
    public class cPKPokladnaSingl : cBaseForSingl
    {
        /// <summary>Totals of the cash desk: sumaCelkem, sumaZaknihovano, sumaCelkemCM, sumaZaknihovanoCM.</summary>
        public DataTable GetPoklInfo(cPKPokladna pokladna)
        {
            return cBaseDataCommunication.VratTabulkuZSQL(pokladna.ID, "cPKPokladna_Info", pokladna.SessionId);
        }
    }
}
