using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi
{
    /// <summary>
    /// Static gateway: each method either sends the call through CallProcedure when
    /// AvTrace.OnlyOneProxy is set, or runs it on a new local cFaDPHZdrojSingl.
    /// </summary>
    public class cFaDPHZdrojSingl_Proxy
    {
        public static string Save(cFaDPHZdroj zdroj, bool evidenceDPH)
        {
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(cFaDPHZdrojSingl), "Save", new object[] { zdroj, evidenceDPH });
            return new cFaDPHZdrojSingl().Save(zdroj, evidenceDPH);
        }

        public static void Delete(cFaDPHZdroj zdroj, decimal castkaZaklad, decimal castkaDPH, string cObject_id, string typDokladu, System.DateTime duzp)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(cFaDPHZdrojSingl), "Delete", new object[] { zdroj, castkaZaklad, castkaDPH, cObject_id, typDokladu, duzp });
            else
                new cFaDPHZdrojSingl().Delete(zdroj, castkaZaklad, castkaDPH, cObject_id, typDokladu, duzp);
        }

    }
}
