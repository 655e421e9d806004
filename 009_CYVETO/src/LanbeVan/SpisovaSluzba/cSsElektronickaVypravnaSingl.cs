using System.Collections;
using System.Collections.Generic;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;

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

        /// <summary>
        /// Run by the server scheduler (cSchedulerSingl, without a session): the delivery reports in the dispatch office's
        /// POP3 box (SmallPop3Client) are matched to the sent mails not yet confirmed (by the Message-ID EmailSender.SendSigned
        /// gave them); delivery or its error is recorded with the report, and the matched reports are deleted from the box.
        /// </summary>
        public void ZkontrolujDoruceniVypravenychMailu()
        {
            DataTable odeslane = cBaseDataCommunication.VratTabulkuZSQL("cSsElektronickaVypravnaMail_Nepotvrzene", DBGuid.Null);
            if (odeslane == null || odeslane.Rows.Count == 0)
                return;
            SmallPop3Client schranka = new SmallPop3Client(DBGuid.Null);
            schranka.Initialize();
            List<string> vyrizene = new List<string>();
            foreach (DataRow r in odeslane.Rows)
            {
                string id = r["messageId"].ToString();
                MailObject stav = schranka.DeliveryCheck(id);
                if (stav.emlString == null)
                    continue;
                Hashtable parms = new Hashtable();
                parms.Add("messageId", id);
                parms.Add("doruceno", stav.delivered ? "A" : "N");
                parms.Add("datumDoruceni", stav.time);
                parms.Add("chyba", stav.error);
                parms.Add("dorucenka", stav.emlString);
                cBaseDataCommunication.SpustSQLProceduru(null, "dsp_cSsElektronickaVypravnaMail_Doruceni", DBGuid.Null, null, parms);
                vyrizene.Add(id);
            }
            if (vyrizene.Count > 0)
                schranka.DeleteFromServer(vyrizene);
        }
    }
}
