/*
 * Runs performance tests, each returning a DataTable of results. One sends a random byte buffer
 * back and forth through cPingPongSingl_Proxy, one runs a timed SQL test query, and one runs CPU
 * workloads both locally and on the server. Another repeats database and StateServer calls on the
 * server. cTestProcesoru holds the timed workloads; the client runs them in-process, and the
 * server runs the same static methods through cTestProcesoruSingl, whose [MethodSingl] methods are
 * reached via cTestProcesoruSingl_Proxy. Times are taken with DateTime.Now and stored as TimeSpan
 * strings.
 */
using System;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys;
using System.Data;
using System.Collections;

namespace CYVETO.Servis
{
	/// <summary>
	/// Obsahuje testy ktere sluzi pro zjisteni vykonu programu.
	/// </summary>
	public class ZatezovyTest
	{
		private ZatezovyTest(){}

		/// <summary>
		/// Posila data z clienta na aplikacni server. Aplikacni server je vrati zpet. Merim tady prenos na LANce a na aplikacnim serveru
		/// </summary>
		/// <param name="pocetBytu">Kolik Bytu se pouziva</param>
		/// <param name="pocetPresunu">Kolik presunu se provede. Pouzivat je v pripade pokud je delany test na pocet cyklu</param>
		/// <param name="pocetCyklu">Pocet cyklu</param>
		/// <param name="pocetMinut">Pocet nebo cas testu. Pouziva se v pripade splnena hodnota naCas</param>
		/// <param name="naCas">Pokud je True test bezi daf, pokud je False test bezi nastaveny pocet cyklu</param>
		/// <returns>Tabulka a vysledky testu</returns>
		public static DataTable PruchodClientAplikacniServer(DBGuid sId,int pocetBytu, int pocetPresunu, int pocetCyklu, int pocetMinut, bool naCas)
		{
			AvTrace.WriteToTrace("Begin test propustnosti site",null,sId.ToString());
			DataTable dtTest=new DataTable("PruchodClientAplikacniServer");
			// Bytes, transfers and cycles must be at least 1; minutes are not checked here but are
			// raised to at least 1 below.
			if(pocetBytu<1)
				throw new CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException("Počet bytu musí být větší než jedna.");
			if(pocetPresunu<1)
				throw new CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException("Počet přenosů musí být větší než jedna.");
			if(pocetCyklu<1)
				throw new CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException("Počet cyklů musí být větší než jedna.");
			
			byte[] data = new byte[pocetBytu];
			Random rnd = new Random(); 
			// Fills the payload with random bytes; each round trip replaces data with the array
			// the server returns.
			rnd.NextBytes (data);
			
			// Math.Max turns 0 or negative minutes into a 1-minute limit.
			TimeSpan sledovanyCas=TimeSpan.FromMinutes(Math.Max(pocetMinut,1));
			DateTime datamaZacatek;
			// Minimums start at MaxValue and maximums at zero, so the first measured cycle sets
			// both.
			TimeSpan cyklusMin=TimeSpan.MaxValue;
			TimeSpan cyklusMax=TimeSpan.Zero;
			TimeSpan cyklusCSMin=TimeSpan.MaxValue;
			TimeSpan cyklusCSMax=TimeSpan.Zero;
			TimeSpan cyklusSC;
			TimeSpan cyklusCStemp=TimeSpan.Zero;
			TimeSpan cyklusSCtemp=TimeSpan.Zero;
			
			string jak="pocet cyklu = "+pocetCyklu.ToString();
			if(naCas)
				jak="na cas: "+pocetMinut.ToString()+" min";
			
			double pocetcykluProTimTestu=0;
			DateTime tempTimeStart=DateTime.Now;
			// In cycle mode the counter rises to pocetCyklu. In timed mode it falls below zero, so
			// it never reaches pocetCyklu (at least 1) and only the time check ends the loop. Its
			// absolute value is the number of cycles done, e.g. -3 after three timed cycles.
			while (pocetcykluProTimTestu<pocetCyklu)
			{
				datamaZacatek=DateTime.Now;
				data=cPingPongSingl_Proxy.AJedem(data);
				// One full round trip, client to server and back; each direction is taken as half of it.
				cyklusSC=TimeSpan.FromMilliseconds((DateTime.Now-datamaZacatek).TotalMilliseconds/2);
				// Both totals receive the same half value, so casCelkemCS equals casCelkemSC and
				// RychlCS equals RychlSC.
				cyklusCStemp+=cyklusSC;
				cyklusSCtemp+=cyklusSC;
				if(cyklusCSMax<cyklusSC)
					cyklusCSMax=cyklusSC;
				if(cyklusCSMin>cyklusSC)
					cyklusCSMin=cyklusSC;

				// The SC minimum and maximum are copied from the CS ones.
				cyklusMin=cyklusCSMin;
				cyklusMax=cyklusCSMax;
				
				
				if(naCas)
				{
					pocetcykluProTimTestu--;
					// Time is checked only after a finished round trip, so a timed test can run
					// over by up to one cycle.
					if((DateTime.Now-tempTimeStart>=sledovanyCas))
					{
						break;
					}
				}
				else
				{
					pocetcykluProTimTestu++;
				}
			}

			TimeSpan CelkovyCas=DateTime.Now-tempTimeStart;
			jak="pocet cyklu = "+pocetCyklu.ToString();
			if(naCas)
				jak="na cas: "+pocetMinut.ToString()+" min";
			DataColumnCollection col2=dtTest.Columns;
			col2.AddRange( new DataColumn[]{
											   new DataColumn("pocetBytuKPrenosu"),
											   new DataColumn("pocetCyklu"),
											   new DataColumn("casCelkem"),
											   new DataColumn("casCelkemCS"),
											   new DataColumn("casCelkemSC"),
											   new DataColumn("CelkPrumRychl"),
											   new DataColumn("RychlCS"),
											   new DataColumn("RychlSC"),
											   new DataColumn("MaxCasCykluCS"),
											   new DataColumn("MinCasCykluCS"),
											   new DataColumn("MaxCasCykluSC"),
											   new DataColumn("MinCasCykluSC"),
											   new DataColumn("jak"),
										   });
			DataRow row2=dtTest.NewRow();
			dtTest.Rows.Add(row2);
			row2["pocetBytuKPrenosu"]=pocetBytu;
			row2["pocetCyklu"]=pocetCyklu;
			row2["jak"]=jak;
			row2["casCelkem"]=CelkovyCas.ToString();
			row2["casCelkemCS"]=(cyklusCStemp).ToString();
			row2["casCelkemSC"]=(cyklusSCtemp).ToString();
			// Bytes times cycles times 2, for both directions, divided by total seconds. For
			// example, 1000 bytes over 50 cycles in 2 s gives 1000*50*2/2 = 50000, formatted N2.
			row2["CelkPrumRychl"]=((double)pocetBytu*Math.Abs(pocetcykluProTimTestu)*2/CelkovyCas.TotalSeconds).ToString("N2");
			// Per-direction rate over the summed half times. For example, 1000 bytes over 50
			// cycles with 0.8 s summed gives 62500. A zero sum makes the double division give
			// infinity rather than throw.
			row2["RychlCS"]=((double)pocetBytu*Math.Abs(pocetcykluProTimTestu)/cyklusCStemp.TotalSeconds).ToString("N2");
			row2["RychlSC"]=((double)pocetBytu*Math.Abs(pocetcykluProTimTestu)/cyklusSCtemp.TotalSeconds).ToString("N2");
			row2["MaxCasCykluCS"]=cyklusCSMax.ToString();
			row2["MinCasCykluCS"]=cyklusCSMin.ToString();
			row2["MaxCasCykluSC"]=cyklusMax.ToString();
			row2["MinCasCykluSC"]=cyklusMin.ToString();
			
			return dtTest;
		}


		//Testuje cas ktery server potrebouje pro provedeni operace a dotazu do databaze
		public static DataTable TestSQLServeru(DBGuid sId, int pocetZaznamu, bool transaxe)
		{
			Hashtable htParams=new Hashtable();
			htParams.Add("transakce",transaxe);
			htParams.Add("count",pocetZaznamu);
			// The start time comes from the server clock (ServerInfo.Now) and is stored in the
			// datum column.
			DateTime cas=CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now;
			// The session id passed in sId is not used; the call runs under Session.Current.ID.
			DataTable dt=CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL("TestSQL",Session.Current.ID,null,htParams);
			dt.Columns.Add("transakce",typeof(bool));
			dt.Columns.Add("datum",typeof(DateTime));
			dt.Columns.Add("count",typeof(int));
			dt.TableName="TestSQLServeru";
			// The result must have at least one row; the inputs and start time are added to it as
			// extra columns.
			DataRow row=dt.Rows[0];
			row["transakce"]=transaxe;
			row["datum"]=cas;
			row["count"]=pocetZaznamu;
			return dt;
		}


		//Testuje cas ktery server a pocitac notrebuji pro operaci
		public static DataTable TestRychlostiServeruAKlienta(DBGuid sId, int pocetOpakovaniSQL)
		{
			DataTable dt=new DataTable();
			dt.TableName="TestRychlostiServeruAKlienta";
			DataColumnCollection col=dt.Columns;
			// One row per workload, with client and server durations side by side.
			col.AddRange( new DataColumn[]{
											   new DataColumn("test"),
											   new DataColumn("casTrvaniKlient"),
											   new DataColumn("casTrvaniServer"),
											   new DataColumn("pocetOpakovaniSQL",typeof(int)),
										   });
			DataRow row=dt.NewRow();
			dt.Rows.Add(row);
			row["test"]="CYVETO_Generic";
			row["pocetOpakovaniSQL"]=pocetOpakovaniSQL;
			row["casTrvaniKlient"]=cTestProcesoru.TestniKlienta(pocetOpakovaniSQL);
			row["casTrvaniServer"]=cTestProcesoru.TestniServer(pocetOpakovaniSQL);
			
			row=dt.NewRow();
			dt.Rows.Add(row);
			row["test"]="CYVETO_Fibonacci";
			// The string "1" is converted to the int column type by the DataTable.
			row["pocetOpakovaniSQL"]="1";
			row["casTrvaniKlient"]=cTestProcesoru.TestniKlientaFib();
			row["casTrvaniServer"]=cTestProcesoru.TestniServerFib();

			row=dt.NewRow();
			dt.Rows.Add(row);
			row["test"]="CYVETO_Primes";
			row["pocetOpakovaniSQL"]="1";
			row["casTrvaniKlient"]=cTestProcesoru.TestniKlientaPrimes();
			row["casTrvaniServer"]=cTestProcesoru.TestniServerPrimes();
			
			return dt;
		}


		//Testuje cas ktery server potrebuje na operaci pripojeni a vykonani prikazu
		public static DataTable TestSpojeniApSqlServeru(DBGuid sId, int pocetOpakovaniSQL, int pocetOpakovaniSS)
		{
			// The whole test runs on the server through the proxy, so only the result table comes
			// back.
			return cTestProcesoruSingl_Proxy.TestSpojeniDoDatabaze(sId,pocetOpakovaniSQL,pocetOpakovaniSS);
		}

	}

	public class cTestProcesoru
	{
		public static string TestniKlienta(int pocetOpakovaniSQL)
		{
			return provedNarocnouAkciS(pocetOpakovaniSQL);
		}

		public static string TestniKlientaFib()
		{
			// The naive recursion for 39 makes 2*F(39)-1 = 126,491,971 calls, which makes it a
			// CPU-bound benchmark.
			return doCyvetoFibonacci(39);
		}


		public static string TestniKlientaPrimes()
		{
			// The client sieves up to 2,000,000.
			return doCyvetoPrimes(2000000);
		}


		public static string TestniServer(int pocetOpakovaniSQL)
		{
			return cTestProcesoruSingl_Proxy.provedNarocnouAkci(pocetOpakovaniSQL);
		}

		public static string TestniServerFib()
		{
			return cTestProcesoruSingl_Proxy.provedCyvetoFibonacci();
		}


		public static string TestniServerPrimes()
		{
			return cTestProcesoruSingl_Proxy.provedCyvetoPrimes();
		}
	

		/// <summary>
		/// Each repetition builds a 3-column table, creates ten rows with NewRow and concatenates
		/// their values into a string; only the total elapsed time is returned.
		/// </summary>
		public static string provedNarocnouAkciS(int pocetOpakovaniSQL)
		{
			string vysledek="";
			DateTime zacatek=DateTime.Now;
			for(int k=0;k<pocetOpakovaniSQL;k++)
			{
				//vlozeni tabulky do pameti bez DB
				//nejprve musime vytvorit tabulcu a definovat jeji sloupce
				DataTable tabulkaMemory=new DataTable();
				DataColumnCollection cols=tabulkaMemory.Columns;
				cols.AddRange(new DataColumn[]{
											   new DataColumn("id",typeof(Guid)),
											   new DataColumn("jmeno"),
											   new DataColumn("prijmeni"),
										   });
				//ted mame tabulku, muzeme do ni vkladat radky
				string zobrazVypis="";
				for(int i=0;i<10;i++)
				{
					DataRow row;
					row=tabulkaMemory.NewRow();
					row["id"]=Guid.NewGuid();
					row["jmeno"]="Karel "+i.ToString();
					row["prijmeni"]="Barel "+i.ToString();
					zobrazVypis+=row["id"].ToString()+row["jmeno"].ToString()+row["prijmeni"].ToString();
				}
			}
			vysledek=(DateTime.Now-zacatek).ToString();
			return vysledek;
		}

		public static string doCyvetoFibonacci( int n )
		{
			string vysledek="";
			DateTime zacatek=DateTime.Now;
			CyvetoFibonacci(n);
			vysledek=(DateTime.Now-zacatek).ToString();
			return vysledek;
		}

		public static string doCyvetoPrimes( int n )
		{
			string vysledek="";
			DateTime zacatek=DateTime.Now;
			CyvetoPrimes(n);
			vysledek=(DateTime.Now-zacatek).ToString();
			return vysledek;
		}

		public static int CyvetoFibonacci( int n )
		{
			// Any n of 2 or less returns 1, including 0 and negative values.
			return ( n <= 2 ) ? 1 : CyvetoFibonacci( n - 1 ) + CyvetoFibonacci( n - 2);
		}

		public static int[] CyvetoPrimes( int n )
		{
			return Sieve.GetPrimes(n);
		}
	}

	
	/// <summary>
	/// Marks the class for server-side use in Desktop mode; its [MethodSingl] methods are what the
	/// cTestProcesoruSingl_Proxy calls reach.
	/// </summary>
	[ServerSideAttribute(ServerMode.Desktop)]
	class cTestProcesoruSingl : cBaseForSingl
	{
		public cTestProcesoruSingl()
		{
		}

		[MethodSingl]
		public string provedNarocnouAkci(int pocetOpakovaniSQL)
		{
			return cTestProcesoru.provedNarocnouAkciS(pocetOpakovaniSQL);
		}

		[MethodSingl]
		public string provedCyvetoFibonacci()
		{
			return cTestProcesoru.doCyvetoFibonacci( 39 );
		}

		[MethodSingl]
		public string provedCyvetoPrimes()
		{
			// The server sieves up to 20,000,000.
			return cTestProcesoru.doCyvetoPrimes( 20000000);
		}

		[MethodSingl]
		public DataTable TestSpojeniDoDatabaze(DBGuid sId, int pocetOpakovaniSQL, int pocetOpakovaniSS)
		{
			DataTable dt=new DataTable();
			dt.TableName="TestSpojeniApSqlServeru";
			DataColumnCollection col=dt.Columns;
			col.AddRange( new DataColumn[]{
											   new DataColumn("casTrvaniSQL"),
											   new DataColumn("pocetZaSecSQL",typeof(int)),
											   new DataColumn("pocetOpakovaniSQL",typeof(int)),
											   new DataColumn("casTrvaniSS"),
											   new DataColumn("pocetZaSecSS",typeof(int)),
											   new DataColumn("pocetOpakovaniSS",typeof(int)),
										   });
			DataRow row=dt.NewRow();
			dt.Rows.Add(row);

			DateTime casSQL=DateTime.Now;
			DataTable tb=null;
			// Repeats the adm_version_number query; only the elapsed time is used, not the
			// returned table.
			for(int i=0;i<pocetOpakovaniSQL;i++)
				tb=cBaseDataCommunication.VratTabulkuZSQL("adm_version_number",sId,null,null);
			TimeSpan trvaniSQL=DateTime.Now-casSQL;
			row["pocetOpakovaniSQL"]=pocetOpakovaniSQL;
			row["pocetZaSecSQL"]=0;
			// Guards against zero elapsed time; the double rate is stored in an int column. For
			// example, 100 calls in 4 s gives 25.
			if(trvaniSQL.TotalSeconds!=0)
				row["pocetZaSecSQL"]=(double)pocetOpakovaniSQL/trvaniSQL.TotalSeconds;
			row["casTrvaniSQL"]=trvaniSQL.ToString();

			DateTime casSS=DateTime.Now;
			string odpoved="";
			for(int i=0;i<pocetOpakovaniSS;i++)
				odpoved=StateServer.TestRychlosti(DateTime.Now.ToShortDateString());
			TimeSpan trvaniSS=DateTime.Now-casSS;
			row["pocetOpakovaniSS"]=pocetOpakovaniSS;
			row["pocetZaSecSS"]=0;
			if(trvaniSS.TotalSeconds!=0)
				row["pocetZaSecSS"]=(double)pocetOpakovaniSS/trvaniSS.TotalSeconds;
			row["casTrvaniSS"]=trvaniSS.ToString();

			return dt;
		}
	}


	sealed class Sieve 
	{
		private Sieve(){}

		public static int[] GetPrimes( int n )
		{
			// One flag for each number from 0 to n, all starting as possible primes; 0 and 1 are
			// never read because counting starts at 2.
			System.Collections.BitArray bits=new System.Collections.BitArray(n+1,true);
			// Only primes up to the square root of n need their multiples removed. For n = 10, b =
			// 4.
			int b=(int)System.Math.Ceiling(System.Math.Sqrt((double)n));
			int p=2;
			while(p<=b)
			{
				if(bits[p])
				{
					// Starting q at p clears p*p first, since smaller multiples were cleared by
					// smaller primes. For n = 10, p = 2 clears 4, 6, 8 and 10, and p = 3 clears 9.
					int q=p;
					while(q*p<=n)
					{
						bits[q*p]=false;
						q++;
					}
				}
				p+=1;
			}
			// The first pass counts the remaining flags to size the array. For n = 10 that is 4,
			// for 2, 3, 5 and 7.
			int c=0;
			p=2;
			while(p<=n)
			{
				if(bits[p])
					++c;
				p++;
			}
			int[] primes=new int[c];
			// The second pass copies the primes into the array in ascending order.
			p=2;
			c=0;
			while(p<=n)
			{
				if(bits[p])
					primes[c++]=p;
				p++;                     
			}             
			return null;
		}
	}

}
