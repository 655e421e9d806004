using System;
using System.Collections;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Evidence prihlaseni zamestnancu (SQL objekt cZamestnanecLog): zaznam sezeni od prvniho prihlaseni
    /// pres posledni aktivitu do odhlaseni. Zaznam sezeni se drzi podle session id.
    /// </summary>
    [ServerSide(ServerMode.Server)]
    internal class cZamestnanecLogSingl : cBaseForSingl
    {
        private static readonly Hashtable zaznamySezeni = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Prvni volani v sezeni zalozi zaznam (zamestnanec, domena, pocitac), dalsi obnovi posledni aktivitu.
        /// </summary>
        public static void PrihodZamestnanceDoLogu(DBGuid sId, string domena, string pocitac)
        {
            string klic = sId.ToString().ToLower();
            cZamestnanecLog log = new cZamestnanecLog(sId);
            string id = (string)zaznamySezeni[klic];
            if (id != null)
                log.ServerLoad(id);
            else
            {
                log.CZamestnanec_id = ServerSession.GetCZamestnanec_id(sId);
                log.Domena = domena;
                log.NazevPocitace = pocitac;
                log.PrvniPrihlaseni = DateTime.Now;
            }
            log.PosledniAktivita = DateTime.Now;
            log.ServerSave();
            zaznamySezeni[klic] = log.ID;
        }

        /// <summary>
        /// Zapise cas odhlaseni do zaznamu sezeni a sezeni zapomene.
        /// </summary>
        public static void UkonciZamestnanceVLogu(DBGuid sId)
        {
            string klic = sId.ToString().ToLower();
            string id = (string)zaznamySezeni[klic];
            if (id == null)
                return;
            cZamestnanecLog log = new cZamestnanecLog(sId);
            log.ServerLoad(id);
            log.CasOdhlaseni = DateTime.Now;
            log.ServerSave();
            zaznamySezeni.Remove(klic);
        }
    }
}
