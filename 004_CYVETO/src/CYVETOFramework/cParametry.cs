/*
 * A parameter record with six database fields. Its static DejHodnotu and UlozHodnotu overloads
 * only forward their arguments unchanged to cParametrySingl_Proxy. ServerLoad and ServerSave map
 * the fields to and from the first row of the object's data set. Each property reads or writes its
 * field only when the base access check for that column passes.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{	
	/// <summary>
	/// The class is marked serializable, so its field values can be serialized along with the
	/// object.
	/// </summary>
	[Serializable()]
	public class cParametry : SmallHistoricObject
	{
		/// <summary>
		/// Each field matches the data set column of the same name.
		/// </summary>
		private DBString klic;
		private DBString hodnota;
		private DBString typ;
		private DBBool systemovy;
		private DBGuid cModul_id;
		private DBString organizace;
                
		/// <summary>
		/// Read overloads vary by a decrypt flag, dejDefault and idStrediska; none adds logic here.
		/// </summary>
		public static string DejHodnotu(string klic, DBGuid sId, bool dejDefault) {
			return cParametrySingl_Proxy.DejHodnotu(klic,sId,dejDefault);
		}		
		public static string DejHodnotu(string klic, DBGuid sId, string idStrediska) {
			return cParametrySingl_Proxy.DejHodnotu(klic,sId,idStrediska);
		}		
		public static string DejHodnotu(string klic, DBGuid sId) {
			return cParametrySingl_Proxy.DejHodnotu(klic,sId);
		}		
		public static string DejHodnotu(string klic, DBGuid sId, bool dejDefault, string idStrediska) {
			return cParametrySingl_Proxy.DejHodnotu(klic,sId,dejDefault, idStrediska);
		}		
		public static string DejHodnotu(bool decrypt, string klic, DBGuid sId, bool dejDefault) {
			return cParametrySingl_Proxy.DejHodnotu(decrypt,klic,sId,dejDefault);
		}		
		public static string DejHodnotu(bool decrypt, string klic, DBGuid sId, string idStrediska) {
			return cParametrySingl_Proxy.DejHodnotu(decrypt,klic,sId, idStrediska);
		}		
		public static string DejHodnotu(bool decrypt, string klic, DBGuid sId) {
			return cParametrySingl_Proxy.DejHodnotu(decrypt, klic, sId);
		}
		public static string DejHodnotu(bool decrypt, string klic, DBGuid sId, bool dejDefault, string idStrediska) {
			return cParametrySingl_Proxy.DejHodnotu(decrypt,klic,sId,dejDefault, idStrediska);
		}		
		/// <summary>
		/// Write overloads vary by a crypt flag, idStrediska and ulozDoDefault; each passes the new
		/// value on as given.
		/// </summary>
		public static void UlozHodnotu(string klic, DBGuid sId, string novaHodnota) {
			cParametrySingl_Proxy.UlozHodnotu(klic, sId, novaHodnota);
		}		
		public static void UlozHodnotu(string klic, DBGuid sId, string novaHodnota, string idStrediska, bool ulozDoDefault) {
			cParametrySingl_Proxy.UlozHodnotu(klic, sId, novaHodnota, idStrediska, ulozDoDefault);
		}		
		public static void UlozHodnotu(string klic, DBGuid sId, string novaHodnota, string idStrediska) {
			cParametrySingl_Proxy.UlozHodnotu(klic, sId, novaHodnota, idStrediska);
		}
		public static void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota) {
			cParametrySingl_Proxy.UlozHodnotu(crypt, klic, sId, novaHodnota);
		}		
		public static void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota, string idStrediska, bool ulozDoDefault) {
			cParametrySingl_Proxy.UlozHodnotu(crypt, klic, sId, novaHodnota, idStrediska, ulozDoDefault);
		}
		public static void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota, string idStrediska) {
			cParametrySingl_Proxy.UlozHodnotu(crypt, klic, sId, novaHodnota, idStrediska);
		}

        public cParametry(DBGuid sId):base(sId)
		{
		}

	    public override string SQLObjectName
	    {
	        get {return "cParametry";}
	    }

	    /// <summary>
	    /// Reads row 0 only, so an empty result throws; every value goes through ToString and an
	    /// explicit cast, so a DBNull becomes an empty string first.
	    /// </summary>
	    public override void ServerLoad(string Guid)
		{
			System.Data.DataSet ds = LoadDataset(Guid); 
			this.ID = ds.Tables[0].Rows[0]["id"].ToString();
			 this.klic= (DBString)ds.Tables[0].Rows[0]["klic"].ToString(); 
			 this.hodnota= (DBString)ds.Tables[0].Rows[0]["hodnota"].ToString(); 
			 this.typ= (DBString)ds.Tables[0].Rows[0]["typ"].ToString(); 
			 this.systemovy= (DBBool)ds.Tables[0].Rows[0]["systemovy"].ToString(); 
			 this.cModul_id= (DBGuid)ds.Tables[0].Rows[0]["cModul_id"].ToString(); 
			this.organizace= (DBString)ds.Tables[0].Rows[0]["organizace"].ToString(); 

		}

		/// <summary>
		/// FillEmpty supplies a data set with one row; the field values are copied in and
		/// SaveDataSet stores it. ID isn't written to the row here.
		/// </summary>
		public override void ServerSave()
		{
			CYVETO.Sys.Data.DataSetMain ds = this.FillEmpty(); 
			System.Data.DataRow newRow = ds.Tables[0].Rows[0];
						newRow["klic"]= this.klic.Value; 
						newRow["hodnota"]= this.hodnota.Value; 
						newRow["typ"]= this.typ.Value; 
						newRow["systemovy"]= this.systemovy.Value; 
						newRow["cModul_id"]= this.cModul_id.Value; 
						newRow["organizace"]= this.organizace.Value;

			this.SaveDataSet(ds);

		}

		/// <summary>
		/// A denied read returns the AccessDeny value instead of the field; a denied write is
		/// dropped without error.
		/// </summary>
		public DBString Klic
		{
			get{ if (this.IsAccessRead("klic")) return this.klic; else return (DBString)DBString.AccessDeny;}
			set{ if (this.IsAccessWrite("klic")) this.klic= value;}
		}

		public DBString Hodnota
		{
			get{ if (this.IsAccessRead("hodnota")) return this.hodnota; else return (DBString)DBString.AccessDeny;}
			set{ if (this.IsAccessWrite("hodnota")) this.hodnota= value;}
		}

		public DBString Typ
		{
			get{ if (this.IsAccessRead("typ")) return this.typ; else return (DBString)DBString.AccessDeny;}
			set{ if (this.IsAccessWrite("typ")) this.typ= value;}
		}

		public DBBool Systemovy
		{
			get{ if (this.IsAccessRead("systemovy")) return this.systemovy; else return (DBBool)DBBool.AccessDeny;}
			set{ if (this.IsAccessWrite("systemovy")) this.systemovy= value;}
		}

		public DBGuid CModul_id
		{
			get{ if (this.IsAccessRead("cModul_id")) return this.cModul_id; else return (DBGuid)DBGuid.AccessDeny;}
			set{ if (this.IsAccessWrite("cModul_id")) this.cModul_id= value;}
		}

		public DBString Organizace
		{
			get{ if (this.IsAccessRead("organizace")) return this.organizace; else return (DBString)DBString.AccessDeny;}
			set{ if (this.IsAccessWrite("organizace")) this.organizace= value;}
		}
	}

}
