using System;
using System.Data;
using CYVETO.Sys.Data;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Predek pro vsechny objekty co si drzi uzivatelskou historii
	/// </summary>
	[Serializable]
	public class SmallHistoricObject : SmallBaseObject
	{
		#region private

		private bool autoSaveHistory = true;
		private string textikKNovemuZaznamu = "";
		private DBBool deleted = (DBBool)false;

		internal CYVETO.Sys.Data.DataSetMain VzorProZpetneNacteni
		{
			get { return vzorProZpetneNacteni; }
			set { vzorProZpetneNacteni = value; }
		}
		private CYVETO.Sys.Data.DataSetMain vzorProZpetneNacteni = null;

		/// <summary>
		/// A preset VzorProZpetneNacteni dataset is returned as is, so no load runs and the deleted
		/// flag keeps its current value.
		/// </summary>
		protected override CYVETO.Sys.Data.DataSetMain LoadDataset(string uid)
		{
			CYVETO.Sys.Data.DataSetMain dsm = vzorProZpetneNacteni;
			if (dsm == null)
			{
				dsm = base.LoadDataset(uid);

				// The deleted flag is read only when the table has that column and at least one
				// row; a null result falls back to false.
				if (dsm.Tables[0].Columns.Contains("deleted") && dsm.Tables[0].Rows.Count > 0)
					deleted = (DBBool)dsm.Tables[0].Rows[0]["deleted"].ToString();

				if (deleted.IsNull)
					deleted = (DBBool)false;
			}

			return dsm;

		}
		
		#endregion

		#region protected, internal
		
		/// <summary>
		/// Prazdny konstruktor musi byt kvuli System.Activator.CreateInstance(t);
		/// </summary>
		protected SmallHistoricObject()
		{
		}

		public SmallHistoricObject(DBGuid sId)
			: base(sId)
		{
		}

		protected virtual bool zahajovatAutomatickyTransakci
		{
			get 
			{
				return true;
			}
		}		
		
		/// <summary>
		/// History is built before the transaction opens, and its items are saved only after the
		/// record itself, so an item with no IDObjektu can take the ID the save produced.
		/// </summary>
		protected override void SaveDataSet(CYVETO.Sys.Data.DataSetMain objDataSet)
		{
			SmallHistoricItemCollection history = null;
			if (AutoSaveHistory)
			{
				//nevyskladam historii u klienta z duvodu zbytecnych dat ktere muzou byt poslany a na nasledne prevedeni na server !!!
				history = SmallHistoricObjectUtils.CreateHistory(this);							
				UpravHistoryPredSave(ref history);
			}

			// Subclasses that return false for zahajovatAutomatickyTransakci must open and close
			// the transaction themselves; this method then neither commits nor rolls back.
			if(zahajovatAutomatickyTransakci)
				this.BeginTransaction();
			
			try
			{
				
				base.SaveDataSet(objDataSet);

				if (history != null && history.Items != null)
				{
					for (int i = 0; i < history.Items.Length; i++)
					{
						if (history.Items[i].IDObjektu == null || history.Items[i].IDObjektu.Length == 0)
							history.Items[i].IDObjektu = ID;

						// Any failing history item throws, which rolls back the record save as
						// well when the transaction is automatic.
						history.Items[i].ServerSave();
					}
				}

				if(zahajovatAutomatickyTransakci)	
					this.CommitTransaction();
			}
			catch (System.Exception)
			{
				if(zahajovatAutomatickyTransakci)
					this.RollbackTransaction();
				
				// Rethrown after rollback so the caller still sees the original error.
				throw;				
			}
		}
		
		#endregion

		#region public

		/// <summary>
		/// Zaznam oznaci v db jako smazany - server
		/// </summary>
		/// <param name="guid"></param>
		public override void ServerDelete(string guid)
		{
			// A new object has no loaded data yet, so it is loaded first so that the access check
			// and FillEmpty work on the stored record.
			if (JeToNovyObjekt)
			{
				ClientLoad(guid);
			}

			if (IsAccessDeny("delete"))
				throw new Exceptions.AccessDeniedException("Chyba: Přístup odmítnut.");

			deleted = (DBBool)true;
			// Soft delete: the row is written back with deleted set to true, through the base
			// save, so no history is recorded for it.
			CYVETO.Sys.Data.DataSetMain objDataSet = FillEmpty();			
			DataRow dr = objDataSet.Tables[0].Rows[0];
			
			dr["deleted"] = deleted.Value;
			base.SaveDataSet(objDataSet);
		}

		public void ServerHardDelete()
		{
			ServerHardDelete(ID);
		}

		/// <summary>
		/// Hard delete calls the base ServerDelete, which this class overrides for the soft
		/// variant.
		/// </summary>
		public override void ServerHardDelete(string guid)
		{
			base.ServerDelete(guid);
		}

		public virtual void ClientHardDelete(string guid)
		{
			// On the client the delete goes through the proxy; on the server it runs directly.
			if (Session.IsClient)
			{
				ID = guid;
				cBaseDataCommunicationSingle_Proxy.HardDelete(this);
			}
			else
				ServerHardDelete(guid);
		}

		/// <summary>
		/// Upravy historie pred ulozenim
		/// </summary>
		/// <param name="history">collection do ktere se ulozi historie</param>
		public virtual void UpravHistoryPredSave(ref SmallHistoricItemCollection history)
		{
			
		}

		/// <summary>
		/// dotivo nacte nula zaznam historie (zalozeni objektu)
		/// </summary>
		/// <param name="parentO"></param>
		/// <returns></returns>
		public virtual SmallHistoricItemCollection ZalozeniObjektuVHistorii(SmallBaseObject parentO)
		{
			SmallHistoricItemCollection history = new SmallHistoricItemCollection();
			SmallHistoricItem histItem = CreateNewHistoricItem();
			histItem.IDObjektu = parentO.ID;
			histItem.Property = "Nový záznam" + textikKNovemuZaznamu;
			histItem.PoradoveCisloZmeny = 1;
			histItem.Time = Enviroment.ServerInfo.Now;
			history.AddItem(histItem);
			return history;
		}

		public virtual string SQLObjectNameOfHistory
		{
			get
			{
				return "";
			}
		}

		public virtual string SQLObjectNameForHistory
		{
			get
			{
				return SQLObjectName;
			}
		}

		public virtual SmallHistoricItem CreateNewHistoricItem()
		{
			string objName = "";
			// pokud byla prirazan specificka trida, pouziju ji
			if (!this.SQLObjectNameOfHistory.Equals("") && this.SQLObjectNameOfHistory != null)
			{
				objName = this.SQLObjectNameOfHistory;

				// else vyuziju univerzalni historii obasting vsechna pole
				// je mozne ale zbytecne datvorit specificou tridu, kdyz zapisu mene polozek "prepisem" vzor
			}
			else
			{
				// Without a specific history object the shared cHistoryGeneral table is used, and
				// TableName records which object the rows belong to.
				objName = "cHistoryGeneral";
			}
			
			SmallHistoricItem hitem = new SmallHistoricItem(SessionId, objName);
			hitem.TableName = SQLObjectNameForHistory;
			return hitem;
		}

        public virtual bool AutoSaveHistory
        {
            get { return autoSaveHistory; }
            set { autoSaveHistory = value; }
        }
        
		[System.ComponentModel.DefaultValue("")]
		public string TextikKNovemuZaznamu
		{
			get
			{
				return textikKNovemuZaznamu;
			}
			set
			{
				textikKNovemuZaznamu = value;
			}
		}
		public virtual DBBool Deleted
		{
			get
			{
				return deleted;
			}
			set
			{
				deleted = value;
			}
		}


		#endregion
	}
}
