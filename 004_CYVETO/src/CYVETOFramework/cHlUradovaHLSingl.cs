/*
 * Deletes one cHlUradovaHL record together with its cHlPriloha rows, all inside a single
 * transaction opened on the passed object. Each cHlPriloha row linked to uid has its file removed
 * from "HotlineFiles" on disk and its row deleted, and then the record itself is hard-deleted and
 * committed.
 */
using System;
using System.Data;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.Sys.Data;
using CYVETO;


namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Singleton pro objekt CYVETO.Hotline.cHlUradovaHL.
	/// </summary>
    [CYVETO.CYVETOFramework.Attribute.ServerSideAttribute(CYVETO.CYVETOFramework.Attribute.ServerMode.Server)]
    internal class cHlUradovaHLSingl : cBaseForSingl
    {
		#region Ctor
		public cHlUradovaHLSingl():base() {}
		#endregion  
        #region DeletHott
        /// <summary>
        /// Smaže Hotline všchny Přílohy Zaznamy Úkoly a fyzicky disku
        /// </summary>
        [MethodSinglAttribute]
        public void DeleteHotline(cHlUradovaHL _cHlUradovaHL, string uid)
        {
            // The transaction starts before any delete, so the cHlPriloha deletes and the final
            // hard delete are committed or rolled back together.
            _cHlUradovaHL.BeginTransaction();
            try
            {
                cHlPriloha _cPriloha = new cHlPriloha(_cHlUradovaHL.SessionId);
                System.Collections.Hashtable hsPriloha = new System.Collections.Hashtable();
                hsPriloha.Add("cHlUradovaHL_id", uid);

                // The filter matches rows whose cHlUradovaHL_id equals uid. If no rows match, the
                // loop is skipped and only the record itself is deleted.
                DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cHlPriloha", _cHlUradovaHL.SessionId, null, hsPriloha);
                foreach (DataRow dr in dt.Rows)
                {
                    cReadServerFile_Proxy.DeleteFromDisk(dr["nazevPrilohy"].ToString(), "HotlineFiles");
                    // One cHlPriloha object is reused for every row. It is loaded by the row's id
                    // before the delete, and Reset clears it for the next row.
                    _cPriloha.ServerLoad(dr["id"].ToString());
                    _cPriloha.ServerDelete(_cPriloha.ID);
                    _cPriloha.Reset();
                }
                
                _cHlUradovaHL.ServerHardDelete(uid);
                _cHlUradovaHL.CommitTransaction();
            }
            catch (Exception)
            {
                // On any failure the transaction is rolled back, and the bare throw keeps the
                // original stack trace.
                _cHlUradovaHL.RollbackTransaction();
                throw;
            }
        }
        #endregion 
    }
}
