using System;
using System.Data;

namespace CYVETO.CYVETOFramework
	{
	/// <summary>
	/// Uživatelské úkony z formulářů nebo form pro tisk pro zaltevex mobile  (jen tiskové účely)
	/// </summary>
	[Serializable]
	public class cUcelVyber : SmallBaseObject
	{
		private DBString kod;																				// Kód tisku
		private DBString nazev;																				// Název
		private DBGuid cUcel_id;																			// cUcel
		private DBGuid cUzivatel_id;																		// cUzivatel
		private DBString sestava;																			// Sestava 

		/// <summary>
		/// Základní konstruktor
		/// </summary>
		public cUcelVyber(DBGuid sId) : base (sId) {}

		/// <summary>
		/// Specializovaný název SQL objektu
		/// </summary>
		override public string SQLObjectName
		{
			get{ return "cUcelVyberObj"; }
		}
				
		/// <summary>
		/// Načíst objekt na serveru
		/// </summary>
		/// <param name="Guid">Uživatel pro kontrolu přístupu</param>
		override public void ServerLoad(string Guid)
		{
			DataSet ObjDataSet = this.LoadDataset(Guid);
			// ServerLoad reads only the first row of the first table, so an empty result throws
			// here rather than leaving the object blank.
			ID = ObjDataSet.Tables[0].Rows[0]["id"].ToString();
			this.kod = (DBString) ObjDataSet.Tables[0].Rows[0]["kod"].ToString();
			this.nazev = (DBString) ObjDataSet.Tables[0].Rows[0]["nazev"].ToString();
			this.cUcel_id = (DBGuid) ObjDataSet.Tables[0].Rows[0]["cUcel_id"].ToString();
			this.cUzivatel_id = (DBGuid) ObjDataSet.Tables[0].Rows[0]["cUzivatel_id"].ToString();
			this.sestava = (DBString) ObjDataSet.Tables[0].Rows[0]["sestava"].ToString();
		}
        
		/// <summary>
		/// Uložit objekt na serveru
		/// </summary>
		override public void ServerSave()
		{
			// FillEmpty supplies a dataset with one row, and every field below is written into
			// that single row.
			CYVETO.Sys.Data.DataSetMain ObjDataSet = this.FillEmpty();
			DataRow dtRow = ObjDataSet.Tables[0].Rows[0];
			dtRow["kod"] = this.kod.Value;
			dtRow["nazev"] = this.nazev.Value;
			dtRow["cUcel_id"] = this.cUcel_id.Value;
			dtRow["cUzivatel_id"] = this.cUzivatel_id.Value;
			dtRow["sestava"] = this.sestava.Value;
			//Zde uložit objekt na serveru
			base.SaveDataSet(ObjDataSet);
		}

		/// <summary>
		/// Kód tisku									
		/// </summary>
		public DBString Kod
		{
			// A failed read check returns the AccessDeny marker rather than the stored value, so
			// callers must test for it before using the code.
			get { return IsAccessRead("kod") ? this.kod : (DBString) DBString.AccessDeny;}
			// A failed write check drops the new value without an error, so the old value stays
			// and is what ServerSave later writes.
			set { if(IsAccessWrite("kod")) this.kod = value;  }
		}
		
		/// <summary>
		/// Název										
		/// </summary>
		public DBString Nazev
		{
			get { return IsAccessRead("nazev") ? this.nazev : (DBString) DBString.AccessDeny;}
			set { if(IsAccessWrite("nazev")) this.nazev = value;  }
		}
		
		/// <summary>
		/// cUcel										
		/// </summary>
		public DBGuid CUcel_id
		{
			get { return IsAccessRead("cUcel_id") ? this.cUcel_id : (DBGuid) DBGuid.AccessDeny;}
			set { if(IsAccessWrite("cUcel_id")) this.cUcel_id = value;  }
		}
		
		/// <summary>
		/// cUzivatel									
		/// </summary>
		public DBGuid CUzivatel_id
		{
			get { return IsAccessRead("cUzivatel_id") ? this.cUzivatel_id : (DBGuid) DBGuid.AccessDeny;}
			set { if(IsAccessWrite("cUzivatel_id")) this.cUzivatel_id = value;  }
		}
		
		/// <summary>
		/// Sestava										
		/// </summary>
		public DBString Sestava
		{
			get { return IsAccessRead("sestava") ? this.sestava : (DBString) DBString.AccessDeny;}
			set { if(IsAccessWrite("sestava")) this.sestava = value;  }
		}
	}
}
