/*
 * Both overloads pass the same method name to CallProcedure.Invoke and differ only in the argument
 * array: three values, or four with the leading bool. A new cSsElektronickaVypravnaSingl is made
 * for every local call, so no state carries over between calls.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.SpisovaSluzba
{
    /// <summary>
    /// Static gateway: each method either sends the call through CallProcedure when
    /// AvTrace.OnlyOneProxy is set, or runs it on a new local cSsElektronickaVypravnaSingl.
    /// </summary>
    public class cSsElektronickaVypravnaSingl_Proxy
    {
        /// <summary>
        /// Sets the dispatch flag explicitly from vypravit. It returns nothing, so the remote
        /// branch discards whatever Invoke returns.
        /// </summary>
        public static void NastavitVypravitNevypravitDokument(bool vypravit, string cDokumentDMS_id, string cPisemnost_id, DBGuid Session_ID)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(cSsElektronickaVypravnaSingl), "NastavitVypravitNevypravitDokument", new object[] { vypravit, cDokumentDMS_id, cPisemnost_id, Session_ID });
            else
                new cSsElektronickaVypravnaSingl().NastavitVypravitNevypravitDokument(vypravit, cDokumentDMS_id, cPisemnost_id, Session_ID);
        }

        /// <summary>
        /// This overload has no flag and returns a bool. On the remote branch, Invoke's object
        /// result is unboxed to bool, so a null result throws.
        /// </summary>
        public static bool NastavitVypravitNevypravitDokument(string cDokumentDMS_id, string cPisemnost_id, DBGuid Session_ID)
        {
            if (AvTrace.OnlyOneProxy)
                return (bool)CallProcedure.Invoke(typeof(cSsElektronickaVypravnaSingl), "NastavitVypravitNevypravitDokument", new object[] { cDokumentDMS_id, cPisemnost_id, Session_ID });
            // Reached only when OnlyOneProxy is false, because the remote branch has already
            // returned.
            return new cSsElektronickaVypravnaSingl().NastavitVypravitNevypravitDokument(cDokumentDMS_id, cPisemnost_id, Session_ID);
        }
    }
}
