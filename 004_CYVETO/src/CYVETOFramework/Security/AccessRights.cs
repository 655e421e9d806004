using System;
using System.Data.SqlClient;

using System.Collections;
using System.IO;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using System.Data;

using CYVETO.Sys;
using CYVETO.Sys.Data;


namespace CYVETO.CYVETOFramework.Security
{
	public class AccessRights {
		RightConditions			rigtCond		=		new RightConditions();
		ConditionList			conditions		=		ConditionList.Test;
		DBGuid					sessionId		=		null;
		string					accessedObjectGuid =	null;

		DataSet					seznam			=		new DataSet();

		string					whatis			=		"All";

		string					procname		=		"cUserRights";

		DateTime				lastUse			=		DateTime.Now;

		private sealed class RightsCacheBinder : System.Runtime.Serialization.SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				if(typeName == "System.String" || typeName == "System.Object[]" || typeName == "System.Byte[]" || typeName == "System.Collections.ArrayList")
					return Type.GetType(typeName);
				throw new System.Runtime.Serialization.SerializationException("Nepovoleny typ v cache prav: " + typeName);
			}
		}

		public AccessRights()
		{
			
		}

		public AccessRights(string what)
		{
			whatis = what;
		}
		
		public DateTime LastUse
		{
			get
			{
				return lastUse;
			}

		}


		public void UpdateLastUse()
		{
			this.lastUse = DateTime.Now;
		}

		
		
		
		/// <summary>
		/// inicializuj prava
		/// </summary>
		public AccessRights(string what,DBGuid insession)
		{
			try
			{
				AvTrace.WriteToTrace("Begin Loading Rights " + what, this, insession.ToString());
				whatis = what;
				initSeznam(what);
				sessionId = insession;
				seznam = cBaseDataCommunication.VratDataSetZSQL(sessionId.ToString(), procname, sessionId,null);
				setPrimaryKey();
				AvTrace.WriteToTrace("End Loading Rights " + what, this, sessionId.ToString());
			}
			catch(Exception)
			{
				throw;
			}

		}

		/// <summary>
		/// inicializuj prava pro tento objekt
		/// </summary>
		public AccessRights(string what,DBGuid insession,string aObjGuid)
		{
			try
			{
				AvTrace.WriteToTrace("Begin Loading Rights " + what, this, insession.ToString());
			
				whatis = what;
				initSeznam(what);
				sessionId = insession;
				accessedObjectGuid = aObjGuid;
				seznam = cBaseDataCommunication.VratDataSetZSQL(sessionId.ToString(),procname,sessionId,aObjGuid);
				setPrimaryKey();
				AvTrace.WriteToTrace("End Loading Rights " + what, this, sessionId.ToString());
			}
			catch(Exception)
			{
				throw;
			}
		}

		private void initSeznam(string what)
		{
			try
			{
				switch(what)
				{
					case "All" : 
						procname = "cUserRights";
						break;
					case "Object" : 
						procname = "cUserRightsForObject";
						break;
					default : 
						procname = "cUserRights";
						break;
				}

			}
			catch(Exception)
			{
				throw;
			}

		}

		private void initSeznam()
		{
			try
			{
				initSeznam(whatis);
			}
			catch(Exception)
			{
				throw;
			}

		}


		private DataSetMain vratDataSet()
		{
			DataSetMain ds = new DataSetMain();
			ds.Tables.Add(cBaseDataCommunication.VratTabulkuZSQL(sessionId.ToString(),procname,sessionId.ToString(), (string)null));
			ds.Tables[0].TableName = "Table";
			return ds;
		 }

		private DataSetMain vratDataSetCache(string cUzivatel_id)
		{
			AvTrace.WriteToTrace("Begin vratDataSetCache", this, sessionId.ToString());
		
			DataSetMain ds;
			string cestaK = CYVETO.CYVETOFramework.Enviroment.GetAppPath() + "\\" + CYVETO.CYVETOFramework.Enviroment.AdresarKterySeNemaze ;
			cestaK += "\\AppCache\\";
			try
			{
				DataTable tab = cBaseDataCommunication.VratTabulkuZSQL(cUzivatel_id, "cRightsCacheGuidForUser", SessionId);
				bool potrebujePrenacist = true;
				string guidSQLCache = null;
				object[] objectsOdLocal = null;
				if(tab.Rows.Count == 1)
				{
					guidSQLCache = tab.Rows[0][0].ToString();

					Stream stream = null;
					System.Runtime.Serialization.IFormatter formatter =  new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					formatter.Binder = new RightsCacheBinder();
				
					if(File.Exists(cestaK + cUzivatel_id +".bin"))
					{
						try
						{
							stream = new FileStream(cestaK + cUzivatel_id +".bin", FileMode.Open);
							string guidTady = (string) formatter.Deserialize(stream);
						
							if(guidTady.ToLower() == guidSQLCache.ToLower())
							{
								try
								{
									objectsOdLocal = (object[]) formatter.Deserialize(stream);
									potrebujePrenacist = false;
								}
								catch(Exception e)
								{
									if(Enviroment.JsemNaProseku())
										CYVETOError.UserErrors(e);
								}
							}
						}
						finally
						{
							if (stream != null)
								stream.Close();
						}
					}
								
					ds = new DataSetMain();

					if(potrebujePrenacist)
					{
						if(!Directory.Exists(cestaK))
							Directory.CreateDirectory(cestaK); 

						AvTrace.WriteToTrace("Potrebuje prenacist - Start prenacitani" , this, sessionId.ToString());
						DataTable dtb = cBaseDataCommunication.VratTabulkuZSQL(sessionId.ToString(),
							procname,sessionId.ToString(), null);
						objectsOdLocal = new object[2];
					
						objectsOdLocal[0] = cBaseDataCommunication.GetStringFromSchemaTable(dtb, true);
						ArrayList alDataX =  new ArrayList();
						alDataX.Add(new object[1] {CYVETO.CYVETOFramework.Compression.TextCompress(cBaseDataCommunication.GetStringFromTable(dtb, true) )});
						objectsOdLocal[1] = alDataX;
						alDataX = null;
					
						AvTrace.WriteToTrace("ukladani na lokal", this, sessionId.ToString());
						stream = new FileStream(cestaK + cUzivatel_id +".bin",FileMode.OpenOrCreate );
						formatter.Serialize(stream, guidSQLCache);
						formatter.Serialize(stream, objectsOdLocal);
						stream.Close();
						ds.Tables.Add(dtb);
						ds.Tables[0].TableName = "Table";
					}
					else
					{
						try
						{
							AvTrace.WriteToTrace("END nacitani z lokalu" , this, sessionId.ToString());
							ds.Tables.Add(cBaseDataCommunication.VratTabulkuPresStringInArray(objectsOdLocal, procname, 0));
							ds.Tables[0].TableName = "Table";
							AvTrace.WriteToTrace("END vratDataSetCache" , this, sessionId.ToString());
						}
						catch
						{
							if(File.Exists(cestaK + cUzivatel_id +".bin"))
								File.Delete(cestaK + cUzivatel_id +".bin");
							throw;
						}
					
					}
				}
				else
				{
					if(Enviroment.JsemNaProseku())
					{
						System.Windows.Forms.MessageBox.Show("Hlaška pouze na Proseku: Nenalezen záznam v SQL cache pro práva - cRightsCacheUChange.");
					}
					
					AvTrace.WriteToTrace("vratDataSetCache: E01" , this, sessionId.ToString());
					ds = vratDataSet();
				}
			}
			catch(Exception e)
			{
				if(Enviroment.JsemNaProseku() && !SharedFramework.BezimPodIIS)
					System.Windows.Forms.MessageBox.Show("Hlaška pouze na Proseku: problém při správě LocalRightsCache 02: " + e.Message);

				AvTrace.WriteToTrace("vratDataSetCache: " + e.Message, this, sessionId.ToString());
				ds = vratDataSet();
			}
			return ds;
		}

		public void Reload()
		{
			AvTrace.WriteToTrace("Begin ReLoad Rights " , this, sessionId.ToString());
			initSeznam();

			if(procname == "cUserRights")
			{
				seznam = vratDataSet();
			}
			else
			{
				seznam  = cBaseDataCommunication.VratDataSetZSQL(sessionId.ToString(),procname,sessionId,accessedObjectGuid);
			}
			setPrimaryKey();
			AvTrace.WriteToTrace("End ReLoad Rights " , this, sessionId.ToString());
		}

		public void ReloadFast(string cUzivatel_id)
		{
			AvTrace.WriteToTrace("Begin ReLoadFast Rights " , this, sessionId.ToString());
			initSeznam();

			if(procname == "cUserRights")
			{
				if(Prizpusobeni.CYVETOAplication.Instance.CYVETORozhrani != Prizpusobeni.CYVETOAplication.CYVETOTypRozhrani.CYVETO)
				{
					seznam = vratDataSetCache(cUzivatel_id);
				}
				else
				{
					seznam = cBaseDataCommunication.VratDataSetZSQL(sessionId.ToString(),procname,sessionId,null);
				}
			}
			else
			{
				seznam  = cBaseDataCommunication.VratDataSetZSQL(sessionId.ToString(),procname,sessionId,accessedObjectGuid);
			}
			setPrimaryKey();
			AvTrace.WriteToTrace("End ReLoadFast Rights " , this, sessionId.ToString());
		}

		private void setPrimaryKey()
		{
			seznam.Tables[0].PrimaryKey = new DataColumn[3] { seznam.Tables[0].Columns["guid"],
																seznam.Tables[0].Columns["typPristupu"],
																seznam.Tables[0].Columns["us"]};
		}

		public DBGuid SessionId
		{
			get
			{
				return sessionId;
			}
			set
			{
				sessionId = value;
			}
		}
		public string AccessedObjectGuid
		{
			get
			{
				return accessedObjectGuid;
			}
			set
			{
				accessedObjectGuid = value;
			}
		}

		public bool IsDefined(string pguid)
		{
			bool result = false;
			result = seznam.Tables[0].Rows.Contains( new object[3] {pguid, "R", "U" });
			if(!result)result = seznam.Tables[0].Rows.Contains( new object[3] {pguid, "R", "S" });
			if(!result)result = seznam.Tables[0].Rows.Contains( new object[3] {pguid, "W", "U" });
			if(!result)result = seznam.Tables[0].Rows.Contains( new object[3] {pguid, "W", "S" });
			if(!result)result = seznam.Tables[0].Rows.Contains( new object[3] {pguid, "E", "U" });
			if(!result)result = seznam.Tables[0].Rows.Contains( new object[3] {pguid, "E", "S" });
			if(!result)result = seznam.Tables[0].Rows.Contains( new object[3] {pguid, "D", "U" });
			if(!result)result = seznam.Tables[0].Rows.Contains( new object[3] {pguid, "D", "S" });
			if(!result)result = seznam.Tables[0].Rows.Contains( new object[3] {pguid, "D", "N" });

			return result;
		}

		private bool isEmntyGuid(string pguid)
		{
			if(pguid == null) return true;
			else if(pguid == "") return true;
			else return false;
		}
		
		public bool IsAccessRead(string pguid, ConditionList condlst)
		{
			bool result = false;

			conditions = ConditionList.Test;
			result = IsAccessRead(pguid);
			if(result)
				result = RightConditions.PorovnejPodminky(this.conditions, condlst);
			
			return result;
		}
		public bool IsAccessWrite(string pguid, ConditionList condlst)
		{
			bool result = false;

			conditions = ConditionList.Test;
			result = IsAccessWrite(pguid);
			if(result)
				result = RightConditions.PorovnejPodminky(conditions, condlst);
			
			return result;
		}
		public bool IsAccessDeny(string pguid, ConditionList condlst)
		{
			bool result = false;
			conditions = ConditionList.Test;
			result = IsAccessDeny(pguid);

			if(result)
				result = RightConditions.PorovnejPodminky(conditions, condlst);
			
			if(!result)
				result = !IsAccessRead(pguid, condlst) && !IsAccessExecute(pguid, condlst);

			return result;
		}
		public bool IsAccessExecute(string pguid, ConditionList condlst)
		{
			bool result = false;
			conditions = ConditionList.Test;
			result = IsAccessExecute(pguid);

			if(result)
				result = RightConditions.PorovnejPodminky(conditions, condlst);
			
			return result;
		}


		public bool IsAccessRead(string pguid)
		{

			if(CYVETO.CYVETOFramework.Enviroment.BezimBezDatabaze) return true;
			if(!IsDefined(pguid)) return true;

			DataRow row = null;

			if(isEmntyGuid(pguid)) return false;

			//pokud je dostupnost explicitne zapreta vrat false
			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "D", 'U' });
			if(row != null) return false;
				
			// hledame explicitni dostupnost
			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "R", 'U' });
			if(row != null)
			{//underlined jsou vlastni prava
				conditions = rigtCond.String2Condition(row["podminky"].ToString());
				return true;
			}
			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "W", 'U' });
			if(row != null)
			{
				conditions = rigtCond.String2Condition(row["podminky"].ToString());
				return true;
			}

			//v tomto pripade in blanc podtrzitko, takze nevlastni
			//pokud neni nalezena explicitni dostupnost, hledame na prvcich object tree. Na prvni pozitivni dostupnost skocime
			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "D", 'S' });
			if(row != null) return false;
			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "R", 'S' });
			if(row != null)
			{
				conditions = rigtCond.String2Condition(row["podminky"].ToString());
				return true;
			}
			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "W", 'S' });
			if(row != null)
			{
				conditions = rigtCond.String2Condition(row["podminky"].ToString());
				return true;
			}
			return false;
		}


		public bool IsAccessDeny(string pguid)
		{
			if(CYVETO.CYVETOFramework.Enviroment.BezimBezDatabaze) return false;

			DataRow row = null;

			if(isEmntyGuid(pguid)) return true;

			//pokud je dostupnost explicitne zapreta 
			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "D", 'U' });
			if(row != null)
			{//underlined jsou vlastni prava
				conditions = rigtCond.String2Condition(row["podminky"].ToString());
				return true;
			}
			row = seznam.Tables[0].Rows.Find( new object[3] { pguid, "D", 'S' });
			if(row != null)
			{
				conditions = rigtCond.String2Condition(row["podminky"].ToString());
				return true;
			}
				
			//v tomto pripade in blanc podtrzitko, takze nevlastni

			//pokud neni nalezena explicitni dostupnost, hledame na prvcich object tree. Na prvni pozitivni dostupnost skocime
			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "D", 'N' });
			if(row != null)
			{
				conditions = rigtCond.String2Condition(row["podminky"].ToString());
				return true;
			}

			return false;
		}

		public bool IsAccessWrite(string pguid)
		{
			if(CYVETO.CYVETOFramework.Enviroment.BezimBezDatabaze) return true;
			if(!IsDefined(pguid)) return true;

			DataRow row = null;

			if(isEmntyGuid(pguid)) return false;

			//pokud je dostupnost explicitne zapreta vrat false
			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "D", 'U' });
			if(row != null) return false;
				
			// hledame explicitni dostupnost
			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "W", 'U' });
			if(row != null)
			{//underlined jsou vlastni prava
				conditions = rigtCond.String2Condition(row["podminky"].ToString());
				return true;
			}
			
			//v tomto pripade in blanc podtrzitko, takze nevlastni
			//pokud neni nalezena explicitni dostupnost, hledame na prvcich object tree. Na prvni pozitivni dostupnost skocime
			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "D", 'S' });
			if(row != null) return false;

			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "W", 'S' });
			if(row != null)
			{
				conditions = rigtCond.String2Condition(row["podminky"].ToString());
				return true;
			}

			return false;
		}

		public bool IsAccessExecute(string pguid)
		{
			if(CYVETO.CYVETOFramework.Enviroment.BezimBezDatabaze) return true;
			if(!IsDefined(pguid)) return true;

			DataRow row = null;

			if(isEmntyGuid(pguid)) return false;

			//pokud je dostupnost explicitne zapreta vrat false
			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "D", 'U' });
			if(row != null) return false;
				
			// hledame explicitni dostupnost
			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "E", 'U' });
			if(row != null)
			{//underlined jsou vlastni prava
				conditions = rigtCond.String2Condition(row["podminky"].ToString());
				return true;
			}
			
			//v tomto pripade in blanc podtrzitko, takze nevlastni
			//pokud neni nalezena explicitni dostupnost, hledame na prvcich object tree. Na prvni pozitivni dostupnost skocime
			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "D", 'S' });
			if(row != null) return false;

			row = seznam.Tables[0].Rows.Find( new object[3] {pguid, "E", 'S' });
			if(row != null)
			{
				conditions = rigtCond.String2Condition(row["podminky"].ToString());
				return true;
			}

			return false;
		}
	}
}
