using System;
using System.Collections;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi
{
    /// <summary>
    /// Server service of the VAT evidence: saves or deletes an entry and recalculates the VAT of
    /// the document it belongs to (advance payments included) in the same transaction.
    /// </summary>
    public class cFaDPHZdrojSingl : cBaseForSingl
    {
        private static void Prepocitej(cFaDPHZdroj zdroj, Hashtable parms)
        {
            parms.Add("cObject_Name", zdroj.CObject_Name.ToString());
            cBaseDataCommunication.VratTabulkuZSQL(zdroj.CObject_id.ToString(), "cFaDPHZdroj_Prepocet", zdroj.SessionId, null, parms);
        }

        /// <summary>Saves the entry; evidenceDPH tells that the entries now cover the document's base and VAT.</summary>
        public string Save(cFaDPHZdroj zdroj, bool evidenceDPH)
        {
            zdroj.BeginTransaction();
            try
            {
                zdroj.ServerSave();
                Hashtable parms = new Hashtable();
                parms.Add("evidenceDPH", evidenceDPH);
                Prepocitej(zdroj, parms);
                zdroj.CommitTransaction();
            }
            catch (Exception)
            {
                zdroj.RollbackTransaction();
                throw;
            }
            return zdroj.ID;
        }

        /// <summary>Deletes the entry; the document's amounts and DUZP go with it for the recalculation.</summary>
        public void Delete(cFaDPHZdroj zdroj, decimal castkaZaklad, decimal castkaDPH, string cObject_id, string typDokladu, DateTime duzp)
        {
            zdroj.BeginTransaction();
            try
            {
                zdroj.ServerDelete(zdroj.ID);
                Hashtable parms = new Hashtable();
                parms.Add("castkaZaklad", castkaZaklad);
                parms.Add("castkaDPH", castkaDPH);
                parms.Add("typDokladu", typDokladu);
                parms.Add("duzp", duzp);
                Prepocitej(zdroj, parms);
                zdroj.CommitTransaction();
            }
            catch (Exception)
            {
                zdroj.RollbackTransaction();
                throw;
            }
        }
    }
}
