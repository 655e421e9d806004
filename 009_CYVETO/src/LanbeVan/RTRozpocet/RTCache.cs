/*
 * Returns the budget dimensions of an accounting year as a list keyed by code list. The list is
 * built once from cRTDimenze rows and then served from a static dictionary shared by every caller
 * in the process. Every later hit hands out the same SortedList instance, so a caller that changes
 * it changes it for all.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.RTRozpocet
{
    /// <summary>Budget (RT) dimensions of a year, read once per organisation, year and kind and then kept.</summary>
    public class RTCache
    {
        public enum TypVolitelnychDimenzi
        {
            Vsechny,
            Pravomoci
        }

        private static readonly Dictionary<string, SortedList<string, cRTDimenze>> cache = new Dictionary<string, SortedList<string, cRTDimenze>>();

        /// <summary>The dimensions by their code list; Pravomoci gives only those authorities are given by.</summary>
        public static SortedList<string, cRTDimenze> VratDimenzeRozpoctu(DBGuid cFirma_id, DBGuid cRokUcetni_id, TypVolitelnychDimenzi typ)
        {
            // The key joins all three arguments; for example, firm F, year Y and Pravomoci give
            // "F|Y|Pravomoci", so the filtered and unfiltered lists are cached separately.
            string klic = cFirma_id + "|" + cRokUcetni_id + "|" + typ;
            // The whole lookup and load runs inside the lock, so two first calls with the same key
            // cannot both query and overwrite each other.
            lock (cache)
            {
                SortedList<string, cRTDimenze> dimenze;
                if (cache.TryGetValue(klic, out dimenze))
                    return dimenze;
                Hashtable parms = new Hashtable();
                parms.Add("cUcetniRok_id", cRokUcetni_id.ToString());
                // The query is filtered only by the year, and it runs under Session.Current.ID
                // rather than under any of the arguments.
                DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cRTDimenze", Session.Current.ID, null, parms);
                dimenze = new SortedList<string, cRTDimenze>();
                foreach (DataRow row in dt.Rows)
                {
                    cRTDimenze dim = new cRTDimenze(Session.Current.ID);
                    dim.NactiZRadku(row);
                    if (typ == TypVolitelnychDimenzi.Vsechny || dim.Pravomoc.IsTrue)
                        dimenze[dim.Ciselnik.ToString()] = dim;
                }
                cache[klic] = dimenze;
                return dimenze;
            }
        }
    }
}
