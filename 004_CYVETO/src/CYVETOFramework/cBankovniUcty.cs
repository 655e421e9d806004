/*
 * Holds one bank account record, loaded from and saved to the SQL object "cBankovniUcet" through
 * the SmallHistoricObject base. ServerLoad copies the first returned row into DB-typed fields, or
 * sets every field to null when no row comes back. ServerSave takes an empty row from FillEmpty,
 * copies every field into it, and hands the dataset to SaveDataSet. The public properties check
 * per-column read and write access before touching a field. ExistHeadAccount counts a partner's
 * non-deleted main accounts directly by SQL filter.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYVETO;
using CYVETO.Sys.Data;


using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Crypto.Parameters;

using Org.BouncyCastle.Utilities.Encoders;
using Org.BouncyCastle.Asn1.X509;

using Org.BouncyCastle.Crypto.Prng;
using Org.BouncyCastle.Asn1.Pkcs;

namespace CYVETO.CYVETOFramework
{
	[Serializable]
	public class cBankovniUcty : SmallHistoricObject
	{
		#region definice promenych 
		
		DBString ucet;
		DBString ucetIBAN;
		
		DBString specSymbol;
		
		DBBool hlavniUcet;
		DBString poznamka;
		
		DBString cObjectName;		
		DBGuid cBanka_id;
		DBGuid idObjektu;
		DBGuid cMena_id;

		DBDateTime platnostOd;
		DBDateTime platnostDo;
		#endregion definice promenych
		#region konstrukor
		
		public cBankovniUcty(DBGuid sId) : base(sId) { }
		
		#endregion konstrukor
		
		#region funkcni metody, vlastnosti
		public override string SQLObjectName
		{ get { return "cBankovniUcet"; } }
		
		// Nasatvi vsechny promene 
		public override void ServerLoad(string Guid)
		{
			// Vrati dataset
			DataSet ObjDataSet = LoadDataset(Guid);
			// pokud dataset obsahuje data, nastavime promene
			if (ObjDataSet.Tables[0].Rows.Count > 0)
			{
				// Each column is read through ToString and converted with the DB type's explicit
				// cast from string. A DBNull column becomes an empty string at this point.
				ID = ObjDataSet.Tables[0].Rows[0]["id"].ToString();
				ucet = (DBString)ObjDataSet.Tables[0].Rows[0]["ucet"].ToString();
				ucetIBAN = (DBString)ObjDataSet.Tables[0].Rows[0]["ucetIBAN"].ToString();
				specSymbol = (DBString)ObjDataSet.Tables[0].Rows[0]["specSymbol"].ToString();
				hlavniUcet = (DBBool)ObjDataSet.Tables[0].Rows[0]["hlavniUcet"].ToString();				
				poznamka = (DBString)ObjDataSet.Tables[0].Rows[0]["poznamka"].ToString();
				cBanka_id = (DBGuid)ObjDataSet.Tables[0].Rows[0]["cBanka_id"].ToString();
				idObjektu = (DBGuid)ObjDataSet.Tables[0].Rows[0]["idObjektu"].ToString();

				cObjectName = (DBString)ObjDataSet.Tables[0].Rows[0]["cObjectName"].ToString();

				platnostOd = (DBDateTime)ObjDataSet.Tables[0].Rows[0]["platnostOd"].ToString();
				platnostDo = (DBDateTime)ObjDataSet.Tables[0].Rows[0]["platnostDo"].ToString();

				cMena_id = (DBGuid)ObjDataSet.Tables[0].Rows[0]["cMena_id"].ToString();
			}
			else
			{
				// When no row is found, ID and every field are cleared to null, including values
				// set earlier.
				ID = null;
				ucet = null;
				ucetIBAN = null;
				specSymbol = null;
				hlavniUcet = null;
				poznamka = null;
				cBanka_id = null;
				idObjektu = null;

				cObjectName = null;

				platnostOd = null;
				platnostDo = null;
				cMena_id = null;
			}
		}

		//Vraci zda existuje hlavni ucet u daneho partnera
		public static bool ExistHeadAccount(string cPartner_id, DBGuid session)
		{
			// A null partner id returns false without running a query.
			if (cPartner_id == null) return false;	
			// The id is pasted into the filter text, so its single quotes are doubled; rows
			// flagged deleted are excluded from the count.
			return cBaseDataCommunication.VratPocetRadkuZSQL("cBankovniUcet", session, "[hlavniUcet]=1 and ([deleted] is null or [deleted]=0) and [idObjektu]='" + cPartner_id.Replace("'", "''") + "'") > 0;
		}
		
		// Ulozime data
		public override void ServerSave()
		{
			// Ziska z XML DataSet
			DataSetMain ObjDataSet = FillEmpty();
			// Ziska prvni radek v tabulce
			DataRow ObjRow = ObjDataSet.Tables[0].Rows[0];

			// Nastavime vsechny promene
			ObjRow["ucet"] = ucet.Value;
			// Every field is read through .Value, so all fields must be assigned, by ServerLoad or
			// by the setters, before ServerSave runs.
			ObjRow["ucetIBAN"] = ucetIBAN.Value;
			ObjRow["specSymbol"] = specSymbol.Value;
			ObjRow["hlavniUcet"] = hlavniUcet.Value;
			ObjRow["poznamka"] = poznamka.Value;
			ObjRow["cBanka_id"] = cBanka_id.Value;
			ObjRow["platnostOd"] = platnostOd.Value;
			ObjRow["platnostDo"] = platnostDo.Value;
			ObjRow["idObjektu"] = idObjektu.Value;
			ObjRow["cObjectName"] = cObjectName.Value;			
			ObjRow["cMena_id"] = cMena_id.Value;
			
			// Pokud je promena Deleted null, nastavi promenu na hodnotu false
			// a pokud ne, nastavi promenou z aktualni hodnoty v promene Deleted.
			if (Deleted.IsNull) 
				Deleted = false;
			// A null Deleted is stored as false. That keeps new rows counted by ExistHeadAccount,
			// which treats null or 0 as not deleted.
			ObjRow["deleted"] = Deleted.Value;
			// Ulozi data v XML DataSet
			SaveDataSet(ObjDataSet);
		}

		/// <summary>
		/// These columns appear in the dataset but have no field in this class and are never
		/// written by ServerSave. Marking them read-only after the base settings makes any attempt
		/// to change them in the dataset throw.
		/// </summary>
		protected override void SetReadonlyColumns(DataSet ObjDataSet)
		{
			base.SetReadonlyColumns(ObjDataSet);

			ObjDataSet.Tables[0].Columns["kodBanky"].ReadOnly = true;
			ObjDataSet.Tables[0].Columns["nazev"].ReadOnly = true;
			ObjDataSet.Tables[0].Columns["akce_ID"].ReadOnly = true;
			ObjDataSet.Tables[0].Columns["kodMena"].ReadOnly = true;
			ObjDataSet.Tables[0].Columns["sidloBanky"].ReadOnly = true;
			ObjDataSet.Tables[0].Columns["zahranicniBanka"].ReadOnly = true;
			ObjDataSet.Tables[0].Columns["kodSWIFTBIC"].ReadOnly = true;
			ObjDataSet.Tables[0].Columns["adresaBanky"].ReadOnly = true;
		}
		
		#endregion funkcni metody, vlastnosti
		
		#region public propery
		
		/// <summary>
		/// Without read access the getter returns DBString.AccessDeny instead of the value. Without
		/// write access the setter ignores the assignment without any error. Every property below
		/// follows this pattern for its own column.
		/// </summary>
		public DBString Ucet
		{
			get { if (IsAccessRead("ucet")) return ucet; else return DBString.AccessDeny; }
			set { if (IsAccessWrite("ucet")) ucet = value; }
		}
		public DBString UcetIBAN
		{
			get { if (IsAccessRead("ucetIBAN")) return ucetIBAN; else return DBString.AccessDeny; }
			set { if (IsAccessWrite("ucetIBAN")) ucetIBAN = value; }
		}
		public DBString SpecSymbol
		{
			get { if (IsAccessRead("specSymbol")) return specSymbol; else return DBString.AccessDeny; }
			set { if (IsAccessWrite("specSymbol")) specSymbol = value; }
		}
		/// <summary>
		/// The boolean column uses DBBool.AccessDeny as its denied value.
		/// </summary>
		public DBBool HlavniUcet
		{
			get { if (IsAccessRead("hlavniUcet")) return hlavniUcet; else return DBBool.AccessDeny; }
			set { if (IsAccessWrite("hlavniUcet")) hlavniUcet = value; }
		}
        public DBString Poznamka
		{
			get { if (IsAccessRead("poznamka")) return poznamka; else return DBString.AccessDeny; }
			set { if (IsAccessWrite("poznamka")) poznamka = value; }
		}
        public DBString CObjectName
		{
			get { if (IsAccessRead("cObjectName")) return cObjectName; else return DBString.AccessDeny; }
			set { if (IsAccessWrite("cObjectName")) cObjectName = value; }
		}
		/// <summary>
		/// The guid columns return DBGuid.AccessDeny when read access is missing.
		/// </summary>
		public DBGuid CBanka_id
		{
			get { if (IsAccessRead("cBanka_id")) return cBanka_id; else return DBGuid.AccessDeny; }
			set { if (IsAccessWrite("cBanka_id")) cBanka_id = value; }
		}
		public DBGuid IdObjektu
		{
			get { if (IsAccessRead("idObjektu")) return idObjektu; else return DBGuid.AccessDeny; }
			set { if (IsAccessWrite("idObjektu")) idObjektu = value; }
		}
		public DBGuid CMena_id
		{
			get { if (IsAccessRead("cMena_id")) return cMena_id; else return DBGuid.AccessDeny; }
			set { if (IsAccessWrite("cMena_id")) cMena_id = value; }
		}
		/// <summary>
		/// The validity dates return DBDateTime.AccessDeny when read access is missing.
		/// </summary>
		public DBDateTime PlatnostOd
		{
			get { if (IsAccessRead("platnostOd")) return platnostOd; else return DBDateTime.AccessDeny; }
			set { if (IsAccessWrite("platnostOd")) platnostOd = value; }
		}
		public DBDateTime PlatnostDo
		{
			get { if (IsAccessRead("platnostDo")) return platnostDo; else return DBDateTime.AccessDeny; }
			set { if (IsAccessWrite("platnostDo")) platnostDo = value; }
		}
		#endregion
	}
}
