/*
 * Caches, per process, the obdobi string of each cUcetniRok_id in each database, read once through
 * the cUcObdobiOpenFromRok query and served from memory afterwards. One lazily created instance
 * holds the cache and callers reach it through Instance. RefreshObdobi empties the cache so the
 * next request reads the database again.
 */
using System;
using CYVETO.CYVETOFramework.Attribute;
using System.Collections;

using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi
{    
    class cUcObdobiSingletOn : cBaseForSingltOn
    {        
        private static cUcObdobiSingletOn instance;
        /// <summary>
        /// Maps server|database|year id to the obdobi string.
        /// </summary>
        Hashtable tabObdobiRok = new Hashtable();

        cUcObdobiSingletOn()
        {          
            
        }

        public static cUcObdobiSingletOn Instance
        {
            get
            {
                // Created on first use with double-checked locking on the type object, so
                // concurrent first calls build a single instance.
                if (instance == null)
                {
                    lock (typeof(cUcObdobiSingletOn))
                    {
                        if (instance == null)
                        {                            
                            instance = new cUcObdobiSingletOn();                                                   
                        }
                    }
                }

                return instance;
            }
        }

        void getConnectionInfo(string sId, ref string dbServerName, ref string dbName)
        {
            CYVETO.Sys.Obj.ConnectionStack.GetConnectionInfo(sId, ref dbServerName, ref dbName);
        }


        public string GetObdobi(DBGuid cUcetniRok_id, DBGuid sId)
        {
            // The default DateTime only satisfies the overload, which ignores it.
            DateTime maxCasServeru = new DateTime();
            return GetObdobi(cUcetniRok_id, sId, maxCasServeru).DataString;
        }

        public CYVETO.CYVETOFramework.NH_String_DateTime GetObdobi(DBGuid cUcetniRok_id, DBGuid sId, DateTime casServeru)
        {
            // Always works on the cache of the single instance, whichever object this is called
            // on.
            Hashtable ht = Instance.tabObdobiRok;

            string vrat = "";
            // A null year id returns an empty string without touching the cache or the database.
            if (!cUcetniRok_id.IsNull)
            {
                string dbServerName = null;
                string dbName = null;

                getConnectionInfo(sId.ToString(), ref dbServerName, ref dbName);

                // E.g. server SRV, database DB and year id X give the key SRV|DB|X, so the same
                // year id in two databases is cached separately.
                string key = dbServerName + "|" + dbName + "|" + cUcetniRok_id.ToString();
                if (!ht.Contains(key))
                {
                    lock (typeof(cUcObdobiSingletOn))
                    {
                        // Checked again under the lock so two threads missing at the same time
                        // query the database once.
                        if (!ht.Contains(key))
                        {
                            vrat = nactiObdobiDB(cUcetniRok_id.ToString(), sId);
                            ht.Add(key, vrat);
                        }
                    }
                }

                vrat = ht[key].ToString();

            }

            // The incoming casServeru is overwritten; the result carries the server's current
            // time.
            casServeru = System.DateTime.Now;

            NH_String_DateTime _NH_String_DateTime = new NH_String_DateTime();
            _NH_String_DateTime.DataString = vrat;
            _NH_String_DateTime.DataDateTime = casServeru;
            return _NH_String_DateTime;
        }

        public void RefreshObdobi()
        {
            Instance.tabObdobiRok.Clear();            
        }

        string nactiObdobiDB(string cUcetniRok_id, DBGuid sId)
        {
            Hashtable param = new Hashtable();
            param.Add("cUcetniRok_id", cUcetniRok_id);
            
            System.Data.DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(null,"cUcObdobiOpenFromRok",sId,null,param,false);            
            // A year with no row caches an empty string, which is returned without a new query
            // until RefreshObdobi is called.
            if (dt.Rows.Count > 0)
                return dt.Rows[0]["obdobi"].ToString();
            else
                return "";
        }

    }
}
