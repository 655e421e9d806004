/*
 * Server-side wrappers that forward each call to the shared cUcObdobiSingletOn instance, so every
 * caller uses one process-wide cache and RefreshObdobi clears it for all of them.
 */
using System;
using CYVETO.CYVETOFramework.Attribute;

using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi
{
    [ServerSideAttribute(ServerMode.ServerModeSingl)]
    class cUcObdobiSingletOnSingl : cBaseForSingl
    {
        [MethodSinglAttribute]
        public string GetObdobi(DBGuid cUcetniRok_id, DBGuid sId)
        {
            return cUcObdobiSingletOn.Instance.GetObdobi(cUcetniRok_id, sId);
        }

        [MethodSinglAttribute]
        public CYVETO.CYVETOFramework.NH_String_DateTime GetObdobi(DBGuid cUcetniRok_id, DBGuid sId, DateTime casServeru)
        {
            return cUcObdobiSingletOn.Instance.GetObdobi(cUcetniRok_id, sId, casServeru);
        }

        [MethodSinglAttribute]
        public void RefreshObdobi()
        {
            cUcObdobiSingletOn.Instance.RefreshObdobi();            
        }


    }
}
