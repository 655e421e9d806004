/*
 * Saves a limit order header and its lines in one transaction, hard-deletes the lines whose IDs
 * the caller lists, and returns the header ID. The lines to delete are loaded before the
 * transaction opens. The header is saved first so its ID can be stamped on each line, and any
 * failure rolls the whole transaction back.
 */
using System;
using System.Linq;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.EDS.Ciselniky;
using System.Collections;

namespace CYVETO.EDS.Akce
{
    [ServerSide(ServerMode.Master)]
    class cLimitPrikazSingl : cIsprofinCommunicationSingle
    {
        public cLimitPrikazSingl()
        {
        }

        [MethodSingl]
        public string UlozLimitPrikaz(cLimitPrikaz _cLimitPrikaz, cLimitPrikazRadek[] pole_Bilance, ArrayList array_smazaneRadky)
        {
            string ID = "";
            // The removed rows arrive only as IDs, so each one is loaded into a full line object
            // before it is deleted below.
            cLimitPrikazRadek[] lprSmazatRadky = new cLimitPrikazRadek[array_smazaneRadky.Count];
            for (int i = 0; i < array_smazaneRadky.Count; i++)
            {
                lprSmazatRadky[i] = new cLimitPrikazRadek(_cLimitPrikaz.SessionId);
                lprSmazatRadky[i].ServerLoad(array_smazaneRadky[i].ToString());
            }
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
            _cLimitPrikaz.BeginTransaction();

            try
            {
                try
                {
                    _cLimitPrikaz.ServerSave();
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    // A duplicate on the unique index for EDS number plus reference number becomes
                    // a message-box exception, with both listed index names checked. Other SQL
                    // errors are rethrown unchanged.
                    if (ex.Message.Contains("IX_UNQ_isp_eLimitPrikaz$cisloEDS$cisloJendaci") || ex.Message.Contains("IX_UNQ_isp_eLimitPrikaz$cisloEDS$cisloJednaci"))
                        throw new CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException("Zadaný kód čísla jednacího již existuje.");
                    else
                        throw;
                }
                ID = _cLimitPrikaz.ID;

                foreach (cLimitPrikazRadek lpr in pole_Bilance)
                {
                    // Null entries are skipped, and every other line gets the saved header ID
                    // before it is saved.
                    if (lpr != null)
                    {
                        lpr.ELimitPrikaz_id = _cLimitPrikaz.ID;
                        lpr.ServerSave();
                    }
                }
                foreach (cLimitPrikazRadek lpr in lprSmazatRadky)
                {
                    lpr.ServerHardDelete(lpr.ID);
                }
                _cLimitPrikaz.CommitTransaction();

            }
            catch (Exception)
            {
                // Any failure, including the message-box exception, undoes the header save, the
                // line saves and the deletes before the exception is rethrown.
                _cLimitPrikaz.RollbackTransaction();
                throw;
            }
            return ID;


        }
    }
}
