/*
 * Keeps one process-wide table of version numbers per object id, created lazily as a singleton
 * with double-checked locking. The constructor builds a DataView sorted on objektID over a
 * two-column table, and reads and writes lock on that view. zmenVerzi inserts an unknown id at
 * version 1 or adds 1 to an existing one, and vratVerzi registers a missing id the same way.
 * GetSeznamObjektu lets callers poll by comparing a sum of all versions.
 */
using System;
using System.Data;

namespace CYVETO.CYVETOFramework
{
	public class CiselnikCacheCislaVerziServer : cBaseForSingltOn
	{


		private static CiselnikCacheCislaVerziServer instance;
		private DataView seznamObjektu;


		private CiselnikCacheCislaVerziServer()
		{
			vytvorSeznamObjektu();
		}


		public static CiselnikCacheCislaVerziServer Instance
		{
			get
			{
				if (instance == null)
				{
					lock (typeof(CiselnikCacheCislaVerziServer))
					{
						if (instance == null)
						{
							instance = new CiselnikCacheCislaVerziServer();
						}
					}
				}
				return instance;
			}
		}


		public Int32 VratPocetZaznamuVTabulce()
		{
			Int32 pocet = 0;

			if (Instance.seznamObjektu != null)
				pocet = Instance.seznamObjektu.Count;

			return pocet;
		}

		public void ZmenVerzi(string objektID)
		{
			zmenVerzi(objektID);
		}

		/// <summary>
		/// Zvedne o 1 hodnotu ve sloupcu VERZE pro vsechny radky v <code>seznamObjektu</code>.
		/// </summary>
		public void ZmenVsechnyVerze()
		{
			zmenVsechnyVerze();
		}

		private void zmenVsechnyVerze()
		{
			lock (seznamObjektu)
			{
				foreach (DataRowView radek in seznamObjektu)
					radek["verze"] = ((Int32)radek["verze"]) + 1;
			}
		}

		public Int32 VratVerzi(string objektID)
		{
			return vratVerzi(objektID);
		}


		/// <summary>
		/// Returns null when the sum of all verze values equals posledniKontrolniSoucet, otherwise
		/// a copy of the table. Example: versions 2 and 3 sum to 5, so a caller passing 5 gets
		/// null; once one of them becomes 4 the sum is 6 and a fresh copy is returned.
		/// </summary>
		public DataTable GetSeznamObjektu(Int32 posledniKontrolniSoucet)
		{
			DataTable tabulkaObjektu = null;
			Int32 kontrolniSoucet = 0;

			lock (seznamObjektu)
			{
				foreach (DataRowView radek in seznamObjektu)
					kontrolniSoucet += (Int32)radek["verze"];
			}
			if (posledniKontrolniSoucet != kontrolniSoucet)
				tabulkaObjektu = seznamObjektu.Table.Copy();

			return tabulkaObjektu;
		}


		private void vytvorSeznamObjektu()
		{
			if (seznamObjektu == null)
			{
				lock (this)
				{
					if (seznamObjektu == null)
					{
						DataTable tabulka = new DataTable();
						tabulka.Columns.Add("objektID");
						tabulka.Columns.Add("verze", typeof(Int32));

						seznamObjektu = new DataView(tabulka);
						// The sort on objektID is what lets Find search by that column.
						seznamObjektu.Sort = "objektID";
					}
				}
			}
		}

		public void zmenVerzi(string objektID)
		{
			Int32 index;
			DataRow novyObjekt;

			lock (seznamObjektu)
			{
				index = seznamObjektu.Find(objektID);
				if (index == -1) //objekt neni ve view
				{
					novyObjekt = seznamObjektu.Table.NewRow();
					novyObjekt["objektID"] = objektID;
					novyObjekt["verze"] = 1;
					seznamObjektu.Table.Rows.Add(novyObjekt);
				}
				else
				{
					seznamObjektu[index]["verze"] = Convert.ToInt32
							(seznamObjektu[index]["verze"]) + 1;
				}
				seznamObjektu.Table.AcceptChanges();
			}
		}


		public Int32 vratVerzi(string objektID)
		{
			Int32 verzeObjektu = 1;
			Int32 index;

			lock (seznamObjektu)
			{
				index = seznamObjektu.Find(objektID);
				if (index == -1)
				{
					// The lock on seznamObjektu inside zmenVerzi succeeds because this thread
					// already holds it; the new row starts at 1, matching the default returned
					// here.
					zmenVerzi(objektID);
				}
				else
				{
					verzeObjektu = Convert.ToInt32(seznamObjektu[index]["verze"]);
				}
			}
			return verzeObjektu;
		}

	}
}
