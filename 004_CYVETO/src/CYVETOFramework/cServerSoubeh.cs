using System;
using System.Collections.Generic;
using System.Data;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Obsluhuje veškeré informace o tom, kdo kdy mě, jak si s daty pohrává. Nejedna se o historii, ale zamykací mechanizmy
	/// 
	/// Metoda PridejZaznam zamkne dany radek tabulky pro dany objektId dokud neni povolen nejakou sluzbou
	/// </summary>
	internal class cServerSoubeh : cBaseForSingltOn
	{
		#region Singleton
		private static cServerSoubeh instance;
		private DataView seznamObjektu;

		private cServerSoubeh()
		{
            vytvorSeznamObjektu();
		}

		public static cServerSoubeh Instance
		{
			get
			{
				if (instance == null)
				{
					lock (typeof (cServerSoubeh))
					{
						if (instance == null)
						{
							instance = new cServerSoubeh();
						}
					}
				}
				return instance;
			}
		}
		#endregion

		/// <summary>
		/// Returning null gives the remoted singleton an infinite lease, so it is never collected
		/// while clients still hold it.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			//Nejdůležitější atribut kvuli .NET Remotingu (infinity lease time - time out)
			return null;
		}

		private void vytvorSeznamObjektu()
		{
			if (seznamObjektu == null)
			{
				 lock (this)
				{
				if (seznamObjektu == null)
				{
					DataTable tmptable = new DataTable();
					tmptable.Columns.Add("uid");
					tmptable.Columns.Add("objektID");
					tmptable.Columns.Add("loginName");
					tmptable.Columns.Add("vlozeno", typeof (DateTime));
					seznamObjektu = new DataView(tmptable);
					// Sorting by uid is what lets FindRows look up an entry by uid in
					// OdeberZaznam.
					seznamObjektu.Sort = "uid";
				}
				}
			}
		}

		/// <summary>
		/// Přidá objekt do seznamu probíhajících akcí. Tyto akce mohou probíhat současně
		/// </summary>
		/// <param name="objektID"></param>
		/// <returns></returns>
		public string PridejZaznam(string objektID, string loginName)
		{
			string uid = null;
			// Entries for the same objektID are allowed; each call gets its own uid, which the
			// caller needs to remove the entry.
			lock (seznamObjektu)
			{
				DataRow row = seznamObjektu.Table.NewRow();
				row["uid"] = Guid.NewGuid().ToString();
				row["objektID"] = objektID;
				row["loginName"] = loginName;
				
				row["vlozeno"] = Enviroment.ServerInfo.Now;

				uid = row["uid"].ToString();
				seznamObjektu.Table.Rows.Add(row);
			}
			return uid;
		}

		/// <summary>
		/// Odebere obecně záznam
		/// </summary>
		/// <param name="uid"></param>
		public void OdeberZaznam(string uid)
		{
			lock (seznamObjektu)
			{
				System.Data.DataRowView[] rowView = seznamObjektu.FindRows(uid);
				// An unknown or already removed uid is ignored.
				if (rowView.Length == 1)
					seznamObjektu.Table.Rows.Remove(rowView[0].Row);
			}
		}
		
		/// <summary>
		/// Metoda vrátí seznam souběžných uživatelů pracujících s daným objektem
		/// </summary>
		/// <param name="objektID"></param>
		/// <returns></returns>
		public System.Data.DataTable SeznamSoubehu(string objektID)
		{
			System.Data.DataTable result = null;
			lock (seznamObjektu)
			{
				// Entries older than one hour are dropped before each lookup, so a client that
				// never calls OdeberZaznam stops showing up after that time.
				procistiTabulku();
				// Quotes are doubled so the ID cannot break the filter expression; a null ID is
				// treated as empty.
				System.Data.DataRow[] rows = seznamObjektu.Table.Select(string.Format(" objektID='{0}' ", (objektID ?? "").Replace("'", "''")));
				if (rows.Length > 0)
				{
					
					result = seznamObjektu.Table.Clone();
					foreach (System.Data.DataRow item in rows)
					{
						result.ImportRow(item);
					}
				}
			}
			// Returns null, not an empty table, when nobody else is working on the object.
			return result;
		}

		/// <summary>
		/// procistí interní tabulku ze zdechlin a pokouzelníků (dat starších než 1 hodina)
		/// </summary>
		private void procistiTabulku()
		{
			DateTime cas = Enviroment.ServerInfo.Now.AddHours(-1);
			// The time is formatted with the current culture inside the filter text, so the
			// comparison depends on that format matching how DataTable reads dates.
			System.Data.DataRow[] deadRows = seznamObjektu.Table.Select(string.Format(" vlozeno<'{0}' ", cas));
			if (deadRows != null)
			{
				foreach (System.Data.DataRow item in deadRows)
				{
					seznamObjektu.Table.Rows.Remove(item);
				}
			}
		}

	}
}
