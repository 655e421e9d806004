/*
 * Records one change of a single property: its old and new value, order numbers, time, the changed
 * object's ID and the user. ServerLoad and ServerSave go through the SmallBaseObject dataset path
 * and use NactiItemZDataRow and NactiItemDoDataRow to map fields to named columns. The optional
 * "object" column carries TableName for the general history table, and GetAdditionalParams
 * supplies the same value for cHistoryGeneral. CompareTo orders items by Poradi, and
 * cParametrHistoricItem only extends the cache name with TableName.
 */
using System;
using System.Collections;
using System.Data;
using CYVETO.Sys.Data;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// zmena jednoho Propertaku ???
	/// </summary>
	[Serializable]
	public class SmallHistoricItem : SmallBaseObject, System.IComparable
	{

		public SmallHistoricItem(DBGuid sId, string sQLObjectName) : base(sId)
		{
			// Time starts as the server's current time; NactiItemZDataRow later replaces it with
			// the stored value.
			Time = Enviroment.ServerInfo.Now;
            sqlObjectName = sQLObjectName;
		}

        private string sqlObjectName = "NEVYPLNENO";
        public override string SQLObjectName
        {
            get { return sqlObjectName; }
        }

		#region BaseObject


		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			// Only the first row of the first table is read, and an empty result makes Rows[0]
			// throw.
			DataRow item = ds.Tables[0].Rows[0];
			NactiItemZDataRow(item);
		}
		
		public override void ServerSave()
		{
			// Expects FillEmpty to return a table with a row to fill. NactiItemDoDataRow must run
			// before SaveDataSet so that the row carries the values.
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			NactiItemDoDataRow(dr);
			SaveDataSet(ds);
		}

		#endregion

		#region set

		/// <summary>
		/// z dataRow nacte data do objektu HistoryItem
		/// </summary>
		/// <param name="dr">DataRow</param>
		public virtual void NactiItemZDataRow(DataRow dr)
		{
			ID = dr["id"].ToString();
			StaraHodnota = dr["staraHodnota"].ToString();
			NovaHodnota = dr["novaHodnota"].ToString();
			PoradoveCisloZmeny = System.Convert.ToInt32(dr["PoradoveCisloZmeny"]);
			Property = dr["property"].ToString();
			Time = System.Convert.ToDateTime(dr["cas"]);
			IDObjektu = dr["idObjektu"].ToString();
			poradi = System.Convert.ToInt32(dr["poradi"]);
			// The user column is read through its string form and cast to DBGuid.
			IDUzivatel = (DBGuid)dr["idUzivatel"].ToString();
			
			// Only some history tables have the object column, so it is read only when present.
			if (dr.Table.Columns.Contains("object"))
			{
				tableName = dr["object"].ToString();
			}
			
		}

		/// <summary>
		/// z ObjektHistory nacte do DataRow
		/// </summary>
		/// <param name="dr">DataRow</param>
		public virtual void NactiItemDoDataRow(DataRow dr)
		{
			if (JeToNovyObjekt)
			{
				// Old and new values go into the row only while the object is new. For a DBDecimal
				// old value, commas become dots in both values, e.g. 12,5 becomes 12.5.
				if (staraHodnota is DBDecimal)
				{
					dr["staraHodnota"] = StaraHodnota.ToString().Replace(",",".");
					dr["novaHodnota"] = NovaHodnota.ToString().Replace(",",".");
				}
				else
				{
					dr["staraHodnota"] = StaraHodnota;
					dr["novaHodnota"] = NovaHodnota;
				}
			}
			dr["PoradoveCisloZmeny"] = PoradoveCisloZmeny;
			dr["property"] = Property;
			dr["cas"] = Time;
			dr["idObjektu"] = IDObjektu;
			dr["poradi"] = Poradi;
			// The user written here comes from the session, not from IDUzivatel.
			dr["idUzivatel"] = ServerSession.GetUserID(SessionId).Value;
			
			if (dr.Table.Columns.Contains("object"))
			{
				dr["object"] = this.TableName;
			}

			if (dr.Table.Columns.Contains("login"))
			{
				dr["login"] = ServerSession.GetUserLoginName(SessionId).Value;
			}

		}

		#endregion

		#region get

		public string IDObjektu{ get{return idObjektu;}set{idObjektu=value;}}
		public DBGuid IDUzivatel{ get{return idUzivatel;}set{idUzivatel=value;}}
		public string BaseID{ get{return base.ID;}set{base.ID=value;}}
		public string ID{ get{return id;}set{id=value;}}
		/// <summary>
		/// Poradi has no setter; it gets its value only from the poradi column in
		/// NactiItemZDataRow.
		/// </summary>
		public int Poradi{ get{return poradi;}}
		public int PoradoveCisloZmeny{ get{return poradoveCisloZmeny;}set{poradoveCisloZmeny=value;}}
		public string Property{ get{return property;}set{property=value;}}

		public object TableName
		{ 
			get{return tableName;}
			set{tableName=value;}
		}
		public object StaraHodnota{ get{return staraHodnota;}set{staraHodnota=value;}}
		public object NovaHodnota{ get{return novaHodnota;}set{novaHodnota=value;}}
		public DateTime Time{ get{return time;}set{time=value;}}

		public override Hashtable GetAdditionalParams()
		{
			Hashtable addParams = new Hashtable();

			// For the general history table, the parameters hold only the object table name and
			// replace the base set; other tables use the base parameters.
			if (sqlObjectName == "cHistoryGeneral")
			{
				addParams.Add("object", tableName);

			}
			else
			{
				addParams = base.GetAdditionalParams();
			}
			return addParams;
		}

		#endregion

		#region private vars
		
		private string idObjektu;
		private DBGuid idUzivatel;
		private string id;
		private int poradi;
		private int poradoveCisloZmeny;
		private string property;

		private object tableName;
		private object staraHodnota;
		private object novaHodnota;
		private DateTime time;
		#endregion

		#region IComparable Members

		public int CompareTo(object item)
		{
			int result = 0;
			// Equal Poradi gives 0, and any other type, including null, throws.
			if(item is SmallHistoricItem)
			{
				SmallHistoricItem hItem = (SmallHistoricItem)item;

				if (Poradi > hItem.Poradi)
						result = 1;
				if (Poradi < hItem.Poradi)
						result = -1;
			}
			else
				throw new InvalidCastException("Porovnávat se daj pouze dva záznamy stejného typu -> HistoricItem.");

			return result;

		}

		#endregion
	}

	public class cParametrHistoricItem : SmallHistoricItem
	{
		public cParametrHistoricItem(DBGuid sId, string sQLObjectName)
			: base(sId, sQLObjectName)
		{

		}

		public override string ObjectNameProCacheDatasetu
		{
			get
			{
				// Appending TableName gives each parameter table its own cache name.
				return base.ObjectNameProCacheDatasetu + TableName;
			}
		}
	}
}
