/*
 * Stores one configuration value identified by organisation, module and key. Its ID is those three
 * strings joined without a separator. ServerLoad reads the value and keeps a copy as StaraHodnota.
 * ServerSave writes only when the value changed or nothing was loaded, going through the
 * history-aware SaveDataSet of SmallHistoricObject, and then resets the parameter list held by
 * cParametrSingl. History items are cParametrHistoricItem rows in cHistoryGeneral.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.CYVETOFramework
{
	[Serializable]
	public class cParametr : SmallHistoricObject
	{
		public cParametr(DBGuid sId)
			: base(sId)
		{
		}

		#region private
		private DBString organizace = null;
		private DBString modul = null;

		private DBString key = null;
		private DBString hodnota = null;
		private DBString staraHodnota;
		#endregion

		#region BaseObject
		public override string SQLObjectName
		{
			get { return "cParametr"; }
		}

		public override SmallHistoricItem CreateNewHistoricItem()
		{
			
			// This always uses the general history table, tagged with this object's table name for
			// history.
			cParametrHistoricItem item =  new cParametrHistoricItem(SessionId, "cHistoryGeneral");
			item.TableName = SQLObjectNameForHistory;
			return item;
		}
		


		public override void ServerLoad(string key)
		{
			
			System.Data.DataSet ds = null;

			if(key!=null)
			{
			
				string p_id; //pristupne z <param_id>=<organizace>+<modul>+<key>
				p_id =  Organizace.ToString() +
					   Modul.ToString() +
					   key;
				// An ID that is already set takes precedence; e.g. organisation A, module B and
				// key C give the ID ABC only when ID is null.
				if (ID == null)
					ID = p_id;
			
			    ds = LoadDataset(ID);
			}
			else
			{
				ds = LoadDataset(key);
			}


				if (ds.Tables[0].Rows.Count != 0)
				{
		
					hodnota = (DBString)(ds.Tables[0].Rows[0]["hodnota"]).ToString();
					staraHodnota = (DBString)(ds.Tables[0].Rows[0]["hodnota"]).ToString();
					this.key = (DBString)ds.Tables[0].Rows[0]["key"].ToString();
					modul = (DBString)ds.Tables[0].Rows[0]["modul"].ToString();
					organizace = (DBString)ds.Tables[0].Rows[0]["organizace"].ToString();

				}
				else
				{
					// A missing row raises NeexistujiciParametrException carrying the ID that was
					// looked up.
					NeexistujiciParametrException ex = new NeexistujiciParametrException();
					ex.NazevParametru = ID;
					throw ex;
				}	
			
			
		}

		public override void ServerSave()
		{
			//nacture nove informace do DB
			if ((object)StaraHodnota == null || Hodnota.ToString() != StaraHodnota.ToString())
			{
				CYVETO.Sys.Data.DataSetMain dataSet = FillEmpty();
				DataRow row = dataSet.Tables[0].Rows[0];

				ID = (Organizace.ToString() + Modul.ToString() + Key.ToString());
				row["hodnota"] = hodnota.Value;
				row["key"] = key.Value;
				row["modul"] = modul.Value;
				row["organizace"] = organizace.Value;


				base.SaveDataSet(dataSet);
				lock(typeof(cParametr))
				{
					// The reset is done under a lock on the cParametr type, which any other code
					// locking the same type shares.
					cParametrSingl.seznamParametru = null;
				}
			}


		}
		#endregion
		
		#region veřejné speciální metody
		public static string DejHodnotu(string organizace, string modul, string klic,DBGuid sId)
		{
			return cParametrSingl_Proxy.DejHodnotu(organizace, modul, klic, sId);
		}
		#endregion


		#region veřejné properties
		public DBString Organizace
		{
			get
			{
				return organizace;
			}
			set
			{
				organizace = value;
			}
		}
		public DBString Modul
		{
			get
			{
				return modul;
			}
			set
			{
				modul = value;
			}
		}
		public DBString Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}
		public DBString Hodnota
		{
			get
			{
				return hodnota;
			}
			set
			{
				hodnota = value;
			}
		}
		public DBString StaraHodnota
		{
			get
			{
				return staraHodnota;
			}
		}
		#endregion
	}
}
