/*
 * Blocks deletion and the creation of empty records whenever cZamek.JeZamcenoNavrhem returns a
 * message for the linked EProjekt_ID. A non-empty message is thrown as AkceZamcenaException;
 * otherwise the base class's ServerDeleteObejdeTe or FillEmptyObejdeTe runs.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.EDS.Base;
namespace CYVETO.EDS.Base
{
    [Serializable()]
    public class cIsprofinPodAkceNeNavrhCommunication : cIsprofinPodAkceCommunication
    {
        public cIsprofinPodAkceNeNavrhCommunication(DBGuid sId)
            : base(sId)
        {

        }
        public override void ServerDelete(string guid)
        {
            // Loading first fills EProjekt_ID from the record being deleted. When EProjekt_ID is
            // null, the lock check is skipped.
            ServerLoad(guid);
            // ---- Kontrola zámku proti navrhu rozpoètu ----
            if (!this.EProjekt_ID.IsNull)
            {
                string error = cZamek.JeZamcenoNavrhem(EProjekt_ID.ToString(), SessionId);
                if (error.Length > 0)
                    throw new AkceZamcenaException(error);
            }
            // ---- /Kontrola zámku proti navrhu ----

            base.ServerDeleteObejdeTe(guid);
        }

        public override DataSetMain FillEmpty()
        {
            // ---- Kontrola zámku proti navrhu rozpoètu ----
            if (!this.EProjekt_ID.IsNull)
            {
                string error = cZamek.JeZamcenoNavrhem(EProjekt_ID.ToString(), SessionId);
                if (error.Length > 0)
                    throw new AkceZamcenaException(error);
            }
            // ---- /Kontrola zámku proti navrhu ----

            return base.FillEmptyObejdeTe();
        }
    }
}
