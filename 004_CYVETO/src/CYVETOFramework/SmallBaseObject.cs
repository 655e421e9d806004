/*
 * Base class for database-backed business objects. Each instance keeps a session id, a flag for
 * whether it has been stored yet, and the string form of its last loaded or saved dataset.
 * Loading, saving and deleting go through DBOService under SQLObjectName, and each step first
 * checks a right such as "load", "save" or "delete". The Client* methods forward to a proxy on a
 * client and call the Server* methods directly elsewhere. Every access check builds a key from the
 * object guid, an underscore and the right name, and reads it from the current session's rights on
 * a client or from AccessRightsStack on a server.
 */
using System;
using System.Collections;
using System.Data;

using CYVETO.Sys;
using CYVETO.Sys.Data;
using CYVETO.Sys.Obj;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Security;
using CYVETO.CYVETOFramework.XMLConfig;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Summary description for SmallBaseObject.
    /// </summary>
    [Serializable]
    public class SmallBaseObject : ILoadSave, ICloneable, ISerializace
    {
        #region fields & properties

        /// <summary>
        /// Starts as a null DBGuid; the IsAccessDeny, IsAccessRead and IsAccessWrite checks treat a
        /// null session as unrestricted.
        /// </summary>
        private DBGuid sessionId = (DBGuid)null;
        private string id;

        /// <summary>
        /// Names of the columns that were read-only in the last table passed to
        /// ServerUlozDataZTabulky; SetReadonlyColumns marks them read-only again before save and
        /// delete.
        /// </summary>
        protected string[] dbReadOnlyColumns;
        /// <summary>
        /// True until NastavObjektNaStary runs after a load or save, and set back by Reset;
        /// FillEmpty and ZvysLastVersion use the stored dataset only when it is false.
        /// </summary>
        internal bool jeToNovyObjekt = true;
        /// <summary>
        /// When true, ServerDelete opens its own transaction and writes the record through
        /// WriteRecordToDB before deleting it.
        /// </summary>
        private bool writeDeletedRecordToDB = true;
        /// <summary>
        /// Produced by GetStringFromValuesInDataSet after each load or save; FillEmpty turns it
        /// back into a dataset.
        /// </summary>
        private string serializovanyDataSet;

        #endregion

        #region konstruktory

        /// <summary>
        /// With a non-null session that is not the clone guid, the constructor checks that the
        /// object is not denied and throws AccessDeniedException if it is. On a client it asks the
        /// current session's rights. On a server it first logs the access and then asks
        /// AccessRightsStack.
        /// </summary>
        public SmallBaseObject(DBGuid sId)
        {
            sessionId = sId;
            if (sId != (DBGuid)null)
            {
                // A session equal to cBaseDataCommunication.CloneGuid skips every check and the
                // logging, so objects created for cloning can be constructed without rights.
                if ((DBGuid)SessionId.ToString() != cBaseDataCommunication.CloneGuid)
                {
                    if (Session.IsClient)
                    {
                        if (Session.Current.Rights.IsAccessDeny(getObjectGuid()))
                            throw new AccessDeniedException("Chyba: Přístup odmítnut (" + getObjectGuid() + ").");
                    }
                    else
                    {
                        try
                        {
                            // The four listed types are not logged, and any exception from the log
                            // call is caught so it does not stop construction.
                            if (!(this is SmallHistoricItem || this is cZamestnanecLog || this is cXmlConfig_New || this is cUcetniRok))
                                cZamestnanecLogSingl.PrihodZamestnanceDoLogu(sId, "SMALLC", null);
                        }
                        catch (Exception)
                        {

                        }
                        AccessRights objAccessRights;
                        // Server-side rights are looked up per session id and object guid.
                        objAccessRights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                        if (objAccessRights.IsAccessDeny(getObjectGuid()))
                            throw new AccessDeniedException("Chyba: Přístup odmítnut (" + getObjectGuid() + ").");
                    }
                }

            }
        }
        /// <summary>
        /// Creates the object without a session, so no access check or logging runs.
        /// </summary>
        public SmallBaseObject()
        { }

        #endregion

        #region Services jednotlivych objektu v ramci assembly
        /// <summary>
		/// implementatni pozadavek interface ILoadSave
		/// 
		/// odpovida identifikatoru objektu podle pouzite databaze
		/// </summary>
		[ISPNeCopy]
        public virtual string ID
        {
            get { return id; }
            set { id = value; }
        }
		
		/// <summary>
		/// implementatni pozadavek interface ILoadSave
		/// 
		/// odpovida identifikatoru session pod kterou je objekt otevren, v databazi se nenachazi jako klic, ani neslouzi
		/// vlastni logice objektu, pouze slouzi jako parametr k volaniserverMethod
		/// </summary>
        public virtual DBGuid SessionId
        {
            get { return sessionId; }
            set { sessionId = value; }
        }
		
		/// <summary>
		/// Implementatni pozadavek interface ILoadSave
		/// 
		/// prave objekt nikdy nebyl ulozen do databaze
		/// </summary>
        public virtual bool JeToNovyObjekt
        {
            get { return jeToNovyObjekt; }
        }
        
        public bool WriteDeletedRecordToDB
        {
            get { return writeDeletedRecordToDB; }
            set { writeDeletedRecordToDB = value; }
        }


        /// <summary>
        /// Empty by default and overridden by subclasses; the value names the database object for
        /// DBOService, the version cache and trace entries, and it is the fallback object guid.
        /// </summary>
        public virtual string SQLObjectName
        {
            get { return ""; }
        }

        /// <summary>
        /// Key under which umistiDataSetDoCache stores the empty dataset template; it defaults to
        /// SQLObjectName.
        /// </summary>
        public virtual string ObjectNameProCacheDatasetu
        {
            get
            {
                return SQLObjectName;
            }
        }

        public virtual string ObjectGuid
        {
            get { return ""; }
        }

        /// <summary>
        /// Returns ObjectGuid when it is non-empty and SQLObjectName otherwise. For example,
        /// cTempTabulka leaves ObjectGuid at "" and has SQLObjectName "cTemp", so its right for the
        /// idselected field is checked under "cTemp_idselected".
        /// </summary>
        private string getObjectGuid()
        {
            if (ObjectGuid == null) return SQLObjectName;
            else if (ObjectGuid == "") return SQLObjectName;
            else return ObjectGuid;
        }

        public virtual void DataVychozi()
        {
        }

        public virtual void CheckBeforeSave()
		{}

        public virtual void CheckBeforeSaveClient()
		{}

        public virtual void CheckBeforeSaveServer()
		{}

        /// <summary>
        /// On a client the object and the table go through the proxy; elsewhere the rows are saved
        /// in this process.
        /// </summary>
        public virtual void ClientUlozDataZTabulky(DataTable tabulka)
		{
            if (Session.IsClient)
			{
                cBaseDataCommunicationSingle_Proxy.UlozDataZTabulky(this, tabulka);
			}
			else
                ServerUlozDataZTabulky(tabulka);
        }

        /// <summary>
        /// Saves a changed DataTable row by row in one transaction, reusing this instance for every
        /// row: added rows first, then modified rows, then deleted rows. Any exception rolls back
        /// the whole batch and is rethrown.
        /// </summary>
        public virtual void ServerUlozDataZTabulky(DataTable tabulka)
        {
            int readOnly = 0;
            foreach (DataColumn col in tabulka.Columns)
                if (col.ReadOnly) readOnly++;
            // The list is replaced only when at least one column is read-only, so a table without
            // read-only columns keeps the list from an earlier call.
            if (readOnly > 0)
            {
                dbReadOnlyColumns = new string[readOnly];
                readOnly = 0;
                foreach (DataColumn col in tabulka.Columns)
                    if (col.ReadOnly)
                    {
                        dbReadOnlyColumns[readOnly] = col.ColumnName;
                        readOnly++;
                    }
            }
            this.BeginTransaction();
            try
            {
                //Nove radky
                DataTable newRows = tabulka.GetChanges(DataRowState.Added);
                //Modifikovane radky
                DataTable modifiedRows = tabulka.GetChanges(DataRowState.Modified);
                //Smazane radky
                DataTable deletedRows = tabulka.GetChanges(DataRowState.Deleted);
                if (newRows != null)
                {
                    foreach(DataRow row in newRows.Rows)
                    {
                        // Reset clears the ID and the stored dataset left by the previous row, so
                        // each added row is saved as a new record.
                        this.Reset();
                        this.NactiZDataRow(row);
                        this.ServerSave();
                    }
                }
                if (modifiedRows != null)
                {
                    foreach(DataRow row in modifiedRows.Rows)
                    {
                        // The stored record is loaded by the row's "id" first, so the save runs on
                        // a loaded object with the row's values laid over it.
                        this.ServerLoad(row["id"].ToString());
                        this.NactiZDataRow(row);
                        this.ServerSave();
                    }
                }
                if (deletedRows != null)
                {
                    foreach(DataRow row in deletedRows.Rows)
                    {
                        // A deleted row has only its original version readable, so the id is taken
                        // from DataRowVersion.Original.
                        this.ServerDelete(row["id", DataRowVersion.Original].ToString());
                    }
                }
                this.CommitTransaction();
            }
            catch(Exception)
            {
                this.RollbackTransaction();
                throw;
            }
        }
		

		/// <summary>
		/// Nacte hodnoty objektu z radku tabulky, musi byt prepsana v konkretnim objektu
		/// </summary>
		public virtual void NactiZDataRow( DataRow dr )
		{
			// Any subclass whose rows go through ServerUlozDataZTabulky must override this method.
			throw new Exception( "Metoda NactiZDataRow neni prepsana v konkretnim objektu !" );
		}

        /// <summary>
        /// Passed as extra parameters to DBOService.Load; null by default.
        /// </summary>
        public virtual Hashtable GetAdditionalParams()
        {
            return null;
        }

        /// <summary>
        /// Returns the class's empty dataset shape; for an object that has been loaded or saved,
        /// the shape is filled with the stored values.
        /// </summary>
        public virtual DataSetMain FillEmpty()
        {
            DataSetMain objDataSet = CYVETO.CYVETOFramework.SmallBaseObjectUtils.GetEmptyDataSetForClass(this);
            if (!jeToNovyObjekt)
                objDataSet = CYVETO.CYVETOFramework.SmallBaseObjectUtils.GetDataSetFromValuesInString(objDataSet, this.SerializovanyDataSet);
            return objDataSet;
        }

        /// <summary>
        /// Prida unikatni verzi (+1)
        /// </summary>
        public virtual void ZvysLastVersion()
        {
            ZvysLastVersion(1);
        }

        /// <summary>
        /// Prida unikatni verzi (+x)
        /// </summary>
        public virtual void ZvysLastVersion(int oKolik)
        {
            // Does nothing for a new object or when oKolik is zero or less. For example, with
            // lastVersion 5 and oKolik 1 the stored string gets 6; nothing is written to the
            // database here. The stored dataset needs a "lastVersion" column and at least one row.
            if (!jeToNovyObjekt && oKolik>0)
            {
                DataSetMain objDataSet = CYVETO.CYVETOFramework.SmallBaseObjectUtils.GetEmptyDataSetForClass(this);
                objDataSet = CYVETO.CYVETOFramework.SmallBaseObjectUtils.GetDataSetFromValuesInString(objDataSet, this.SerializovanyDataSet);
                objDataSet.Tables[0].Rows[0]["lastVersion"] = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["lastVersion"]) + oKolik;
                serializovanyDataSet = CYVETO.CYVETOFramework.SmallBaseObjectUtils.GetStringFromValuesInDataSet(objDataSet);
            }
        }

        [ISPNeCopy]
        public virtual string SerializovanyDataSet
        {
            get { return serializovanyDataSet; }
        }

        /// <summary>
        /// ServerLoad and ServerSave only forward to the MDA methods, which are empty here, so
        /// subclasses override either level.
        /// </summary>
        public virtual void ServerLoad(string Guid)
        {
            this.ServerLoadMDA(Guid);
        }

        protected virtual void ServerLoadMDA(string Guid)
        {
        }

        public virtual void ServerSave()
        {
            this.ServerSaveMDA();
        }

        protected virtual void ServerSaveMDA()
        {
		}

        /// <summary>
        /// Throws unless a subclass overrides it.
        /// </summary>
        public virtual void ServerHardDelete(string guid)
        {
            throw new OnlyMessageBoxException("HardDelete na tomto objektu nelze použít.");
        }

        /// <summary>
        /// Builds the dataset from this instance's own state with FillEmpty, not from a reload of
        /// guid. If writeDeletedRecordToDB is set, it writes that record. It then checks the
        /// "delete" right, registers a version change for SQLObjectName and deletes guid.
        /// </summary>
        public virtual void ServerDelete(string guid)
        {
            DataSetMain ret = this.FillEmpty();

            // The object opens its own transaction only when it also writes the deleted record;
            // otherwise the delete runs in whatever transaction the caller holds.
            bool bLocalOwnTran;
            bLocalOwnTran = this.writeDeletedRecordToDB;
            if (bLocalOwnTran)
                this.BeginTransaction();

            try
            {
                this.SetReadonlyColumns(ret);
                if (this.writeDeletedRecordToDB)
                    SmallBaseObjectUtils.WriteRecordToDB(this, ret);

                // The right is checked after the record is written, so when this method owns the
                // transaction a denial rolls that write back.
                if (this.IsAccessDeny("delete"))
                    throw new AccessDeniedException("Chyba: Přístup odmítnut (" + getObjectGuid() + ").");

                CiselnikCacheCislaVerziServer.Instance.ZmenVerzi(SQLObjectName.ToString());
                DBOService objService = new DBOService(permanentConnection);
                objService.Delete(sessionId.ToString(), SQLObjectName, guid);
                if (bLocalOwnTran)
                    this.CommitTransaction();

                objService = null;
            }
            catch (System.Exception)
            {
                if (bLocalOwnTran)
                    this.RollbackTransaction();

                throw;
            }
        }

        /// <summary>
        /// Nacte dataset bez requestu na serveru
        /// </summary>
        internal virtual void LoadNaprazdno()
        {
            // Loads under a newly generated GUID to fill in the dataset shape, the stored string
            // and the empty dataset cache. It then restores the new flag, because LoadDataset
            // clears it.
            bool novy = this.JeToNovyObjekt;
            this.LoadDataset(System.Guid.NewGuid().ToString());
            this.jeToNovyObjekt = novy;
        }

        protected virtual DataSetMain LoadDataset(string uid)
        {
            DateTime dtZacatek = System.DateTime.Now;
            // Duration is measured from here and reported by zapisDlouhyCasDoTrace.
            AvTrace.WriteToTrace("Begin LoadDataSet(id=" + (uid ?? "null") + ", sqlObjectName=" + SQLObjectName.ToString() + ")", null, sessionId.ToString());
            if (this.IsAccessDeny("load"))
                throw new AccessDeniedException("Chyba: Přístup odmítnut (" + getObjectGuid() + ").");
            DBOService objService = new DBOService(permanentConnection);
            DataSetMain ret = objService.Load(sessionId.ToString(), SQLObjectName, uid, null, this.GetAdditionalParams(), false);
            // A null result or one row in one table passes; more than one table, or more than one
            // row in the only table, throws.
            if (ret != null && (ret.Tables.Count > 1 || (ret.Tables.Count == 1 && ret.Tables[0].Rows.Count > 1)))
                throw new OnlyInformationException("Při načítání objektu musí procedura vracet pouze jednu tabulku s jedním řádkem.\n\rObjekt: " + this.ToString());
            this.NastavObjektNaStary(ret);
            objService = null;
            // The thresholds are -1, 2 and 5 seconds, so every load leaves at least an Info entry;
            // a 3-second load is logged as a Warning.
            zapisDlouhyCasDoTrace(dtZacatek, "End LoadDataSet(id=" + uid + ", sqlObjectName=" + SQLObjectName.ToString() + ")", -1, 2, 5);
            umistiDataSetDoCache(ret);
            return ret;
        }

        public virtual void NastavObjektNaStary(DataSetMain ret)
        {
            this.serializovanyDataSet = CYVETO.CYVETOFramework.SmallBaseObjectUtils.GetStringFromValuesInDataSet(ret);
            jeToNovyObjekt = false;
        }

        /// <summary>
        /// Stores, once per ObjectNameProCacheDatasetu, a copy with all rows cleared and one new
        /// row in which "deleted" is false when that column exists. The shared Hashtable is created
        /// under a lock with a second null check. The ContainsKey check under the lock stops two
        /// threads from adding the same key.
        /// </summary>
        private void umistiDataSetDoCache(DataSet objDataSet)
        {
            // The copy is cleared, not the caller's dataset, so the dataset LoadDataset returns
            // keeps its data.
            DataSet objDataSetCopie = objDataSet.Copy();
            if (cBaseDataCommunication.cacheProFillEmpty == null)
            {
                lock (typeof(cBaseDataCommunication))
                {
                    if (cBaseDataCommunication.cacheProFillEmpty == null)
                    {
                        cBaseDataCommunication.cacheProFillEmpty = new System.Collections.Hashtable();
                    }
                }
            }

            if (cBaseDataCommunication.cacheProFillEmpty[this.ObjectNameProCacheDatasetu] == null)
            {
                objDataSetCopie.Clear();
                DataRow row = objDataSetCopie.Tables[0].NewRow();
                if (objDataSetCopie.Tables[0].Columns.Contains("deleted"))
                    row["deleted"] = false;
                objDataSetCopie.Tables[0].Rows.Add(row);
                lock (typeof(cBaseDataCommunication))
                {
                    if (!cBaseDataCommunication.cacheProFillEmpty.ContainsKey(this.ObjectNameProCacheDatasetu))
                        cBaseDataCommunication.cacheProFillEmpty.Add(this.ObjectNameProCacheDatasetu, objDataSetCopie);
                }
            }
        }

        /// <summary>
        /// Order: the subclass's server checks, read-only columns, the ID copied into a new
        /// object's row, the "save" right, a version change, the save itself, the ID read back,
        /// then the object is marked as stored.
        /// </summary>
        protected virtual void SaveDataSet(DataSetMain objDataSet)
        {
            this.CheckBeforeSaveServer();

            this.SetReadonlyColumns(objDataSet);

            // A new object that already has an ID forces that ID into the row, so the record is
            // saved under it.
            if (!string.IsNullOrEmpty(this.ID) && this.JeToNovyObjekt && objDataSet.Tables.Count > 0 && objDataSet.Tables[0].Rows.Count > 0)
                objDataSet.Tables[0].Rows[0]["id"] = this.ID;

            DateTime dtZacatek = System.DateTime.Now;
            AvTrace.WriteToTrace("Begin Save " + SQLObjectName.ToString() + ")", null, sessionId.ToString());
            if (this.IsAccessDeny("save"))
                throw new AccessDeniedException("Chyba: Přístup odmítnut (" + getObjectGuid() + ").");

            CiselnikCacheCislaVerziServer.Instance.ZmenVerzi(SQLObjectName.ToString());

            // Also covers loaded objects: when the row's id is null or empty but this.ID is set,
            // the row takes this.ID.
            if (!string.IsNullOrEmpty(this.ID) && objDataSet.Tables[0].Rows.Count > 0 && objDataSet.Tables[0].Columns.Contains("id") &&
                (objDataSet.Tables[0].Rows[0]["id"] == null || string.IsNullOrEmpty(objDataSet.Tables[0].Rows[0]["id"].ToString())))
                objDataSet.Tables[0].Rows[0]["id"] = this.ID;
            DBOService objService = new DBOService(permanentConnection);
            // The dataset is passed by ref. The ID and the stored string are taken from the
            // dataset that Save leaves in objDataSet.
            objService.Save(sessionId.ToString(), SQLObjectName, ref objDataSet);
            if (objDataSet.Tables.Count > 0)
                if (objDataSet.Tables[0].Rows.Count > 0 && objDataSet.Tables[0].Columns.Contains("id"))
                    this.ID = objDataSet.Tables[0].Rows[0]["id"].ToString();

            objService = null;
            pc_pocetUlozenychRadku_Increment();
            // The thresholds are 0, 0.5 and 1 second, so every save leaves at least an Info entry;
            // 0.7 s is a Warning and 1 s or more is an Error.
            zapisDlouhyCasDoTrace(dtZacatek, "End Save " + SQLObjectName.ToString() + ")", 0, 0.5, 1);
            this.NastavObjektNaStary(objDataSet);
        }

        /// <summary>
        /// Only names found in the first table are marked; names that are absent are skipped, and a
        /// null list does nothing.
        /// </summary>
        protected virtual void SetReadonlyColumns(DataSet ObjDataSet)
        {
            if (dbReadOnlyColumns != null)
                foreach (string col in dbReadOnlyColumns)
                    if (ObjDataSet.Tables[0].Columns[col] != null)
                        ObjDataSet.Tables[0].Columns[col].ReadOnly = true;
        }
        /// <summary>
        /// True by default; it is passed to DBOService and decides whether the transaction methods
        /// do anything.
        /// </summary>
        protected virtual bool permanentConnection
        {
            get { return true; }
        }

        /// <summary>
        /// Writes at most one entry, at the highest level whose threshold the elapsed time reaches,
        /// checked from error down to info; below infoTime nothing is written.
        /// </summary>
        private void zapisDlouhyCasDoTrace(DateTime zacatek, String text, double infoTime, double warningTime, double errorTime)
        {
            long dTicks = System.DateTime.Now.Ticks - zacatek.Ticks;
            if (dTicks >= TimeSpan.FromSeconds(errorTime).Ticks)
            {
                AvTrace.WriteToTrace(text, null, AvTrace.TraceType.Error, sessionId.ToString());
            }
            else if (dTicks >= TimeSpan.FromSeconds(warningTime).Ticks)
            {
                AvTrace.WriteToTrace(text, null, AvTrace.TraceType.Warning, sessionId.ToString());
            }
            else if (dTicks >= TimeSpan.FromSeconds(infoTime).Ticks)
            {
                AvTrace.WriteToTrace(text, null, AvTrace.TraceType.Info, sessionId.ToString());
            }
        }
        #endregion

        #region Services jednotlivych objektu vne assembly
        /// <summary>
        /// On a client the proxy returns the loaded object, which may be a different instance, so
        /// callers must use the return value; elsewhere this instance is loaded in place.
        /// </summary>
        public virtual SmallBaseObject ClientLoad(string Guid)
        {
            SmallBaseObject retObj = this;
            if (Session.IsClient)
            {
                retObj = (SmallBaseObject)cBaseDataCommunicationSingle_Proxy.Load(retObj, Guid);
            }
            else
                retObj.ServerLoad(Guid);
            return retObj;
        }

        /// <summary>
        /// ICloneable version, which copies properties.
        /// </summary>
        public virtual object Clone()
        {
            return Clone(true);
        }
        public virtual SmallBaseObject Clone(bool CopyProperties)
        {
            return SmallBaseObjectUtils.Clone(this, CopyProperties);
        }

        /// <summary>
        /// Returns the ID from the proxy on a client, or this.ID after a save in this process.
        /// </summary>
        public virtual string ClientSave()
        {
            string ID = "";
            if (Session.IsClient)
            {
                ID = cBaseDataCommunicationSingle_Proxy.Save(this);
            }
            else
            {
                ServerSave();
                ID = this.ID;
            }
            return ID;
        }

        public virtual void ClientDelete()
        {
            ClientDelete(this.ID);
        }
        /// <summary>
        /// Outside the client the id field stays as it is; only pId reaches ServerDelete.
        /// </summary>
        public virtual void ClientDelete(string pId)
        {
            if (Session.IsClient)
            {
                // The proxy sends the whole object, so the id to delete must be set on it.
                id = pId;
                cBaseDataCommunicationSingle_Proxy.Delete(this);
            }
            else
            {
                this.ServerDelete(pId);
            }
        }

        /// <summary>
		/// tato metoda nastavi objekt jako novy,
		/// tak se objekt zapisuje pri save jako novy
		/// </summary>
		public virtual void Reset()
		{
			// With the flag set and the stored dataset and ID cleared, the next save writes a new
			// record; the ID is cleared through the virtual setter.
			jeToNovyObjekt = true;
            this.serializovanyDataSet = null;
            this.ID = null;
		}



        /// <summary>
        /// Increments only when the performance counter exists.
        /// </summary>
        private void pc_pocetUlozenychRadku_Increment()
        {
            if (AvPerformanceCounterCategory.Pc_pocetUlozenychRadku != null)
                AvPerformanceCounterCategory.Pc_pocetUlozenychRadku.Increment();
        }
        #endregion

        /// <summary>
        /// Returns false by default; a subclass that returns true supplies a ConditionList, and the
        /// access checks then use their overloads that take conditions.
        /// </summary>
        public virtual bool CreateConditions(ref ConditionList condList)
        {
            return false;
        }

        /// <summary>
        /// A clone or null session is never denied. Otherwise the key becomes object guid plus "_"
        /// plus key, for example "cTemp_load", and is checked against client or server rights, with
        /// conditions when CreateConditions provides them.
        /// </summary>
        public virtual bool IsAccessDeny(string key)
        {
            if (SessionId.ToString() == cBaseDataCommunication.CloneGuid.ToString())
                return false;

            if (SessionId.IsNull)
                return false;

            ConditionList condList = ConditionList.Test;
            if (CreateConditions(ref condList))
                return IsAccessDeny(key, condList);
            else
            {
                if (Session.IsClient)
                    return Session.Current.Rights.IsAccessDeny(getObjectGuid() + "_" + key);
                else
                {
                    AccessRights objAccessRights;
                    objAccessRights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                    return objAccessRights.IsAccessDeny(getObjectGuid() + "_" + key);
                }
            }
        }

        public virtual bool IsAccessDeny(string key, ConditionList condlst)
        {
            if (SessionId.ToString() == cBaseDataCommunication.CloneGuid.ToString())
                return false;

            if (SessionId.IsNull)
                return false;

            if (Session.IsClient)
                return Session.Current.Rights.IsAccessDeny(getObjectGuid() + "_" + key, condlst);
            else
            {
                AccessRights objAccessRights;
                objAccessRights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                return objAccessRights.IsAccessDeny(getObjectGuid() + "_" + key, condlst);
            }
        }
        /// <summary>
        /// Same route as IsAccessDeny, except that a clone or null session counts as allowed, so it
        /// returns true.
        /// </summary>
        public virtual bool IsAccessWrite(string key)
        {
            if (SessionId.ToString() == cBaseDataCommunication.CloneGuid.ToString())
                return true;

            if (SessionId.IsNull)
                return true;

            ConditionList condList = ConditionList.Test;
            if (CreateConditions(ref condList))
                return IsAccessWrite(key, condList);
            else
            {
                if (Session.IsClient)
                    return Session.Current.Rights.IsAccessWrite(getObjectGuid() + "_" + key);
                else
                {
                    AccessRights objAccessRights;
                    objAccessRights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                    return objAccessRights.IsAccessWrite(getObjectGuid() + "_" + key);
                }
            }
        }

        public virtual bool IsAccessWrite(string key, ConditionList condlst)
        {
            if (SessionId.ToString() == cBaseDataCommunication.CloneGuid.ToString())
                return true;

            if (SessionId.IsNull)
                return true;

            if (Session.IsClient)
                return Session.Current.Rights.IsAccessWrite(getObjectGuid() + "_" + key, condlst);
            else
            {
                AccessRights objAccessRights;
                objAccessRights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                return objAccessRights.IsAccessWrite(getObjectGuid() + "_" + key, condlst);
            }
        }

        /// <summary>
        /// Same pattern as IsAccessWrite, checked against read rights.
        /// </summary>
        public virtual bool IsAccessRead(string key)
        {
            if (SessionId.ToString() == cBaseDataCommunication.CloneGuid.ToString())
                return true;

            if (SessionId.IsNull)
                return true;

            ConditionList condList = ConditionList.Test;
            if (CreateConditions(ref condList))
                return IsAccessRead(key, condList);
            else
            {
                if (Session.IsClient)
                    return Session.Current.Rights.IsAccessRead(getObjectGuid() + "_" + key);
                else
                {
                    AccessRights objAccessRights;
                    objAccessRights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                    return objAccessRights.IsAccessRead(getObjectGuid() + "_" + key);
                }
            }
        }

        public virtual bool IsAccessRead(string key, ConditionList condlst)
        {
            if (SessionId.ToString() == cBaseDataCommunication.CloneGuid.ToString())
                return true;

            if (SessionId.IsNull)
                return true;

            if (Session.IsClient)
                return Session.Current.Rights.IsAccessRead(getObjectGuid() + "_" + key, condlst);
            else
            {
                AccessRights objAccessRights;
                objAccessRights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                return objAccessRights.IsAccessRead(getObjectGuid() + "_" + key, condlst);
            }
        }


        /// <summary>
        /// Unlike the other checks, this one has no clone or null session shortcut, so it always
        /// consults the rights.
        /// </summary>
        public virtual bool IsAccessExecute(string key)
        {
            ConditionList condList = ConditionList.Test;
            if (CreateConditions(ref condList))
                return IsAccessExecute(key, condList);
            else
            {
                if (Session.IsClient)
                    return Session.Current.Rights.IsAccessExecute(getObjectGuid() + "_" + key);
                else
                {
                    AccessRights objAccessRights;
                    objAccessRights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                    return objAccessRights.IsAccessExecute(getObjectGuid() + "_" + key);
                }
            }
        }

        public virtual bool IsAccessExecute(string key, ConditionList condlst)
        {
            if (Session.IsClient)
                return Session.Current.Rights.IsAccessExecute(getObjectGuid() + "_" + key, condlst);
            else
            {
                AccessRights objAccessRights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                return objAccessRights.IsAccessExecute(getObjectGuid() + "_" + key, condlst);
            }
        }

        #region transakcni funkce

        /// <summary>
        /// Throws only on a client running in client-server mode; every Begin overload calls it,
        /// while Commit and Rollback call it only when permanentConnection is true.
        /// </summary>
        private void ClientTransException()
        {
            if (Session.IsClient && Enviroment.BezimClientServer)
                throw new SpatnePouzitiSessionException("Na klientu nelze používat transakce!");
        }

        /// <summary>
        /// Uses AvTrace.TimeoutUncommTran as the timeout.
        /// </summary>
        public virtual void BeginTransaction()
        {
            ClientTransException();
            BeginTransaction(AvTrace.TimeoutUncommTran);
        }

        /// <summary>
        /// When permanentConnection is false, nothing is started. The object's ToString and
        /// SQLObjectName go with the session id so the transaction can be traced to its caller.
        /// </summary>
        public virtual void BeginTransaction(int transactionTimeout)
        {
            ClientTransException();
            if (permanentConnection)
            {
                DBOService objService = new DBOService(permanentConnection);
                objService.BeginTransaction(sessionId.ToString(), transactionTimeout, this.ToString(), this.SQLObjectName);
                objService = null;
            }
        }

        public virtual void BeginTransaction(System.Data.IsolationLevel iso)
        {
            ClientTransException();
            BeginTransaction(AvTrace.TimeoutUncommTran, iso);
        }

        public virtual void BeginTransaction(int transactionTimeout, System.Data.IsolationLevel iso)
        {
            ClientTransException();
            if (permanentConnection)
            {
                DBOService objService = new DBOService(permanentConnection);
                objService.BeginTransaction(sessionId.ToString(), transactionTimeout, iso, this.ToString(), this.SQLObjectName);
                objService = null;
            }
        }

        /// <summary>
        /// Commit and Rollback do nothing unless permanentConnection is true, matching the Begin
        /// methods.
        /// </summary>
        public virtual void CommitTransaction()
        {
            if (permanentConnection)
            {
                ClientTransException();
                DBOService objService = new DBOService(permanentConnection);
                objService.CommitTransaction(sessionId.ToString(), this.ToString(), this.SQLObjectName);
                objService = null;
            }
        }

        public virtual void RollbackTransaction()
        {
            if (permanentConnection)
            {
                ClientTransException();
                DBOService objService = new DBOService(permanentConnection);
                objService.RollbackTransaction(sessionId.ToString(), this.ToString(), this.SQLObjectName);
                objService = null;
            }
        }

        #endregion

        /// <summary>
        /// Carries only the new flag at index 0 and, when present, the stored dataset string at
        /// index 1; ID and session are not part of the list. Character 17 in the string is swapped
        /// for the text "_CHAR_17_", and SetObjectData swaps it back.
        /// </summary>
        public ArrayList GetObjectData()
        {
            ArrayList data = new ArrayList();
            data.Add(jeToNovyObjekt);
            if (!string.IsNullOrEmpty(serializovanyDataSet))
                data.Add(serializovanyDataSet.Replace('\x0011'.ToString(), "_CHAR_17_"));
            return data;
        }

        /// <summary>
        /// Index 0 must be a bool. When the list has no second element, the stored string keeps its
        /// current value.
        /// </summary>
        public void SetObjectData(ArrayList arrayList)
        {
            jeToNovyObjekt = (bool)arrayList[0];
            if (arrayList.Count > 1)
                serializovanyDataSet = ((string)arrayList[1]).Replace("_CHAR_17_", '\x0011'.ToString());
        }
    }
}
