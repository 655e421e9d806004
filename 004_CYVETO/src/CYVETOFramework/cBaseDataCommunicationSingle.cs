/*
 * Server-side entry points that forward load, save, table-save and delete requests to the
 * ILoadSave object passed in, and a DBF read to cBaseDataCommunication; the class keeps no state
 * of its own.
 */
using System;
using CYVETO.CYVETOFramework.Attribute;

using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
    [ServerSideAttribute(ServerMode.ServerModeSingl)]
    class cBaseDataCommunicationSingle : cBaseForSingl
    {

        public cBaseDataCommunicationSingle()
        {
        }

        #region NACTEN√ç A ULO≈ΩEN√ç
        /// <summary>
        /// Loads into the given object and returns that same object reference.
        /// </summary>
        [MethodSinglAttribute]
        public ILoadSave Load(ILoadSave obLoad, string Guid)
        {
            ILoadSave o1 = obLoad;
            o1.ServerLoad(Guid);
            return o1;
        }

        [MethodSinglAttribute]
        public string Save(ILoadSave obSave)
        {
            // ID is read only after ServerSave has run on the object.
            obSave.ServerSave();
            return obSave.ID;
        }

        [MethodSinglAttribute]
        public void UlozDataZTabulky(ILoadSave obSave, System.Data.DataTable tabulka)
        {
            obSave.ServerUlozDataZTabulky(tabulka);
        }

        /// <summary>
        /// Delete and HardDelete both act on the object's current ID, so the object must already
        /// carry it.
        /// </summary>
        [MethodSinglAttribute]
        public void Delete(ILoadSave obSave)
        {
            obSave.ServerDelete(obSave.ID);
        }

        [MethodSinglAttribute]
        public void HardDelete(ILoadSave obSave)
        {
            obSave.ServerHardDelete(obSave.ID);
        }
        #endregion

        #region vrati tabulku do vrstvy

        [MethodSinglAttribute]
        public System.Data.DataTable VratTabulkuZDBFNaServeru(string DBFFileName, string sloupce)
        {
            return cBaseDataCommunication.VratTabulkuZDBF(DBFFileName, sloupce);
        }

        #endregion
    }
}
