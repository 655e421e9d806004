using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SpisovaSluzba
{
    /// <summary>
    /// Server service of the electronic dispatch office: marks a document (of a letter) for
    /// dispatch or takes the mark off, through the stored procedure of cSsElektronickaVypravnaDokumentDMS.
    /// </summary>
    public class cSsElektronickaVypravnaSingl : cBaseForSingl
    {
        private static DataTable Nastav(string vypravit, string cDokumentDMS_id, string cPisemnost_id, DBGuid sessionId)
        {
            Hashtable parms = new Hashtable();
            parms.Add("vypravit", vypravit);
            parms.Add("cPisemnost_id", cPisemnost_id);
            return cBaseDataCommunication.VratTabulkuZSQL(cDokumentDMS_id, "cSsElektronickaVypravnaDokumentDMS_Nastav", sessionId, null, parms);
        }

        public void NastavitVypravitNevypravitDokument(bool vypravit, string cDokumentDMS_id, string cPisemnost_id, DBGuid sessionId)
        {
            Nastav(vypravit ? "A" : "N", cDokumentDMS_id, cPisemnost_id, sessionId);
        }

        /// <summary>Toggles the mark; true when the document is now marked for dispatch.</summary>
        public bool NastavitVypravitNevypravitDokument(string cDokumentDMS_id, string cPisemnost_id, DBGuid sessionId)
        {
            DataTable dt = Nastav(null, cDokumentDMS_id, cPisemnost_id, sessionId);
            return dt.Rows.Count > 0 && "A".Equals(dt.Rows[0]["vypravit"].ToString());
        }
    }
}
