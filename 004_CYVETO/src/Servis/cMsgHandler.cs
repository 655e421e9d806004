using System;
using System.Collections.Generic;
using CYVETO.CYVETOFramework;

namespace CYVETO.Servis
{
    /// <summary>
    /// Trida resi prenosy zprav na server.
    /// </summary>
    [CYVETO.CYVETOFramework.Attribute.ServerSide(CYVETO.CYVETOFramework.Attribute.ServerMode.Singleton)]
    class cMsgHandler : cBaseForSingltOn
    {

        /// <summary>
        /// Tabulka uzivatelu, pro ktere je pripravena nova zprava.
        /// </summary>
        private static System.Collections.Hashtable MsgTable = new System.Collections.Hashtable();
        

        /// <summary>
        /// MsgTable is static, so every instance shares the same pending-message flags.
        /// </summary>
        public cMsgHandler()
        {
        }

        #region NONSTATIC Metody ke zprace
        /// <summary>
        /// Metoda vraci info o tom, jestli je zprava pro zadaneho uzivatele nebo ne.
        /// </summary>
        /// <param name="cUzivatel_id"></param>
        /// <returns></returns>
        [MethodSingl()] 
        public bool JeZpravaNonStatic(string cUzivatel_id) 
        {
            // Reads take no lock. Hashtable allows many readers alongside a single writer, and the
            // writers below serialise on SyncRoot.
            if (MsgTable.ContainsKey(cUzivatel_id))
                if (Convert.ToBoolean(MsgTable[cUzivatel_id]))
                    return true;

            return false;
        }

        /// <summary>
        /// Odhlasi uzivatele ze seznamu uzivatelu, kteri cekaji na reload zprav.
        /// </summary>
        /// <param name="cUzivatel_id"></param>
        [MethodSingl()]
        public void OdregistrujNonStatic(string cUzivatel_id)
        {
            lock (MsgTable.SyncRoot)
            {
                if (MsgTable.ContainsKey(cUzivatel_id))
                    MsgTable.Remove(cUzivatel_id);
            }
        }

        [MethodSingl()]
        public void PridejNovouZpravuNonStatic(string cUzivatel_id)
        {
            lock (MsgTable.SyncRoot)
            {
                // A repeated add for the same user does nothing. The value is only ever true, so
                // presence alone means a message is waiting.
                if (!MsgTable.ContainsKey(cUzivatel_id))
                    MsgTable.Add(cUzivatel_id, true);
            }
        }
        #endregion




    }
}
