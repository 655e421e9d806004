/*
 * Holds one parameter record (number, order, name, unit, value, severity, min and max values,
 * version) on top of the shared communication base class. Every public property passes through the
 * base class's per-field read and write checks, while ServerLoad and ServerSave work on the
 * private fields directly. A loaded object gets its fields from a single dataset row; saving
 * copies them into a new empty row and hands that to the base class.
 */
using System;
using CYVETO.CYVETOFramework;
using System.Data;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Akce
{
	[Serializable()]
	public class cParametr: CYVETO.EDS.Base.cIsprofinPodAkceCommunication
	{
		#region private pole
		/// <summary>
		/// These backing fields are read and written directly by ServerLoad and ServerSave, so
		/// persistence bypasses the access checks that the properties apply.
		/// </summary>
		private DBString cislo;
		private DBInt poradoveCislo;
		private DBString parametr;
		private DBString jednotka;
		private DBDecimal hodnota;
		private DBString zavaznost;
		private DBDecimal minHodnota;
		private DBDecimal maxHodnota;
		private DBInt lastVersion;
		#endregion
		#region konstruktory
		public cParametr(DBGuid sId) : base (sId)
		{
			
		}
		#endregion
		#region properties



		public DBString Cislo
		{
			get
			{
				// The string passed to the check matches the field's name. A denied read returns
				// the type's AccessDeny value instead of the stored one.
				if (IsAccessRead("cislo"))
					return cislo;
				else
					return DBString.AccessDeny;
			}
			set
			{
				// A denied write is dropped silently: the field keeps its old value and no error
				// is raised.
				if (IsAccessWrite("cislo"))
					cislo = value;
			}
		}


		public DBInt PoradoveCislo
		{
			get
			{
				if (IsAccessRead("poradoveCislo"))
					return poradoveCislo;
				else
					return DBInt.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("poradoveCislo"))
					poradoveCislo = value;
			}
		}


		public DBString Parametr
		{
			get
			{
				if (IsAccessRead("parametr"))
					return parametr;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("parametr"))
					parametr = value;
			}
		}


		public DBString Jednotka
		{
			get
			{
				if (IsAccessRead("jednotka"))
					return jednotka;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("jednotka"))
					jednotka = value;
			}
		}


		public DBDecimal Hodnota
		{
			get
			{
				if (IsAccessRead("hodnota"))
					return hodnota;
				else
					return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("hodnota"))
					hodnota = value;
			}
		}


		public DBString Zavaznost
		{
			get
			{
				if (IsAccessRead("zavaznost"))
					return zavaznost;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("zavaznost"))
					zavaznost = value;
			}
		}


		public DBDecimal MinHodnota
		{
			get
			{
				if (IsAccessRead("minHodnota"))
					return minHodnota;
				else
					return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("minHodnota"))
					minHodnota = value;
			}
		}


		public DBDecimal MaxHodnota
		{
			get
			{
				if (IsAccessRead("maxHodnota"))
					return maxHodnota;
				else
					return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("maxHodnota"))
					maxHodnota = value;
			}
		}


		public DBInt LastVersion
		{
			get
			{
				if (IsAccessRead("lastVersion"))
					return lastVersion;
				else
					return DBInt.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("lastVersion"))
					lastVersion = value;
			}
		}
		#endregion

		#region private, protected, public metody

		/// <summary>
		/// Overrides the base class's object name with a fixed value for this record type.
		/// </summary>
		public override string SQLObjectName
		{
			get
			{
				return "_eParametr";
			}
		}

		public override void ServerLoad(string Guid){
			DataSet ds = LoadDataset(Guid);
			// Fields are filled only when exactly one row comes back. With zero or several rows
			// they keep whatever values they held before.
			if (ds.Tables[0].Rows.Count == 1)
			{
				// Each column is turned into a string before the cast into the DB wrapper type.
				cislo = (DBString) ds.Tables[0].Rows[0]["cislo"].ToString();
				poradoveCislo = (DBInt) ds.Tables[0].Rows[0]["poradoveCislo"].ToString();
				parametr = (DBString) ds.Tables[0].Rows[0]["parametr"].ToString();
				jednotka = (DBString) ds.Tables[0].Rows[0]["jednotka"].ToString();
				hodnota = (DBDecimal) ds.Tables[0].Rows[0]["hodnota"].ToString();
				zavaznost = (DBString) ds.Tables[0].Rows[0]["zavaznost"].ToString();
				minHodnota = (DBDecimal) ds.Tables[0].Rows[0]["minHodnota"].ToString();
				maxHodnota = (DBDecimal) ds.Tables[0].Rows[0]["maxHodnota"].ToString();
				ID = ds.Tables[0].Rows[0]["id"].ToString();
				this.EProjekt_ID = (DBString) ds.Tables[0].Rows[0]["eProjekt_ID"].ToString();
				lastVersion = (DBInt) ds.Tables[0].Rows[0]["lastVersion"].ToString();
			}
			// Runs whether or not a row was found, so ID always ends up as the requested Guid,
			// overriding the id read from the row.
			ID = Guid;
		}

		public override void ServerSave()
		{
		
			// Values go into the first row of the dataset from FillEmpty. The id column is not set
			// here.
			DataSetMain ds = FillEmpty();
			DataRow r = ds.Tables[0].Rows[0];
			// Each field's Value is read straight from the backing field, so the save skips the
			// read checks.
			r["cislo"] = cislo.Value;
			r["poradoveCislo"] = poradoveCislo.Value;
			r["parametr"] = parametr.Value;
			r["jednotka"] = jednotka.Value;
			r["hodnota"] = hodnota.Value;
			r["zavaznost"] = zavaznost.Value;
			r["minHodnota"] = minHodnota.Value;
			r["maxHodnota"] = maxHodnota.Value;
			r["eProjekt_ID"] = EProjekt_ID.Value;
			r["lastVersion"] = lastVersion.Value;
			SaveDataSet(ds);

		}
		/// <summary>
		/// Adds nothing of its own and passes the guid straight to the base class's delete.
		/// </summary>
		public override void  ServerDelete(string guid)
		{
			base.ServerDelete (guid);
		}

		#endregion
	}
}
