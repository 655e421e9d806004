using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using CYVETO.Client;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.LanbeVan.VystrojniSklad
{
	/// <summary>
	/// Vrací funkce aktuálního skladu
	/// </summary>
	public class VsAktualniPristup
	{
		static cVsSklad sklad;
		public static PraAgenda AgendaVsFunkce;

		private static bool uzSemSeZachytil = false;

		//evidence otevřených agend
		private static Hashtable otevreneAgendy = new Hashtable();


		public VsAktualniPristup()
		{
		}

		/// Vrátí nové pořadové číslo pro skladovou obj. dle rozsahu objednávek daného skladu
		/// ve formátu YYDKXXXXX
		/// D - druh obj.
		/// YY - rok poslední 2 cifry
		/// K - kód skladu
		/// XXXXX – pořadové číslo řádku
		public static string GetNewCisloObjednavky(string typ)
		{
			try
			{
				// Takes characters 3-4 of the accounting year, so a four-digit year such as 2024
				// gives "24"; a shorter year string would throw here.
				string rok2Cifry = Session.Current.UcetniRok.ToString().Substring(2, 2);

				Hashtable ht = new Hashtable();
				ht.Add("cVsSklad_id", Sklad.ID);
				// The SQL text is single-quote escaped ('' '') because it is embedded in another
				// string on the server side. It takes the highest last-5 digits of existing
				// numbers plus one and left-pads with zeros, e.g. max 00041 gives "00042"; with no
				// rows it yields "00001".
				ht.Add("select", "select replace(space(5 - len(cast((isnull(max(isnull(right(cisloObjednavky, 5), 0)), 0) + 1) as varchar(5)))), '' '', ''0'') + cast((isnull(max(isnull(right(cisloObjednavky, 5), 0)), 0) + 1) as varchar(5)) as poradoveCislo ");
				ht.Add("clearFrom", "1");

                DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(null, "cVsObjednavka", Session.Current.ID, null, ht);

				string noveCislo = dt.Rows[0]["poradoveCislo"].ToString();
				// Result layout is year(2) + type + warehouse code + 5-digit sequence, e.g. year
				// 2024, type "O", code 3, seq 00042 gives "24O300042". The sequence is shared
				// across all types for the warehouse because the query filters only by warehouse.
				return rok2Cifry + typ + Sklad.Kod.ToString() + noveCislo;
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
				// Rethrowing with "throw ex" resets the stack trace; the error is already logged
				// above.
				throw ex;
			}
		}

		/// Vrátí nové volné číslo inventury pro daný sklad.
        public static string VratVolneCisloInventuryProSklad(string cVsSklad_id)
        {
            string ret = null;
            try
            {
                 // Unlike the other number generators, failures here are only logged and null is
                 // returned, so callers must handle a null number.
                 ret = cVsInventuraSingl_Proxy.VratVolneCisloInventuryProSklad(cVsSklad_id
                                                                     , Session.Current.UcetniRok.ToString()
                                                                     , Session.Current.ID) ;
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
            return ret;  
        }

		/// Vrátí nové pořadové číslo pro vydejku dle rozsahu vydejek daného skladu
		public static string GetNewCisloVydejky(string druh)
		{
			try
			{
				string rok2Cifry = Session.Current.UcetniRok.ToString().Substring(2, 2);

				Hashtable ht = new Hashtable();
				ht.Add("cVsSklad_id", Sklad.ID);
				ht.Add("clearFrom", "1");
				// Same padding query as for orders, but over the issue document numbers aliased V;
				// numbering is per warehouse and ignores the issue type.
				ht.Add("select", "select replace(space(5 - len(cast((isnull(max(isnull(right(V.cisloDokladu, 5), 0)), 0) + 1) as varchar(5)))), '' '', ''0'') + cast((isnull(max(isnull(right(V.cisloDokladu, 5), 0)), 0) + 1) as varchar(5)) as poradoveCislo ");

                DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(null, "cVsVydejka", Session.Current.ID, null, ht);

				string noveCislo = dt.Rows[0]["poradoveCislo"].ToString();
				return rok2Cifry + druh + Sklad.Kod.ToString() + noveCislo;
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
				throw ex;
			}
		}

		/// Vrátí nové pořadové číslo pro opravný doklad dle rozsahu opravných dokladů daného skladu
		public static string GetNewCisloOpravnehoDokladu(string druh)
		{
			try
			{
				string rok2Cifry = Session.Current.UcetniRok.ToString().Substring(2, 2);

				Hashtable ht = new Hashtable();
				ht.Add("cVsSklad_id", Sklad.ID);
				ht.Add("select", "select replace(space(5 - len(cast((isnull(max(isnull(right(D.cisloDokladu, 5), 0)), 0) + 1) as varchar(5)))), '' '', ''0'') + cast((isnull(max(isnull(right(D.cisloDokladu, 5), 0)), 0) + 1) as varchar(5)) as poradoveCislo ");
				ht.Add("clearFrom", "1");

				DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(null, "cVsOpravnyDoklad", Session.Current.ID, null, ht);

				string noveCislo = dt.Rows[0]["poradoveCislo"].ToString();
				return rok2Cifry + druh + Sklad.Kod.ToString() + noveCislo;
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
				throw ex;
			}
		}

		/// Vrátí nové pořadové číslo pro příjemku dle rozsahu příjemek daného skladu
		public static string GetNewCisloPrijemky(string druh)
		{
			try
			{
				string rok2Cifry = Session.Current.UcetniRok.ToString().Substring(2, 2);

                Hashtable ht = new Hashtable();
                ht.Add("cVsSklad_id", Sklad.ID);
                ht.Add("select", "select replace(space(5 - len(cast((isnull(max(isnull(right(cisloPrijemky, 5), 0)), 0) + 1) as varchar(5)))), '' '', ''0'') + cast((isnull(max(isnull(right(cisloPrijemky, 5), 0)), 0) + 1) as varchar(5)) as poradoveCislo ");
                ht.Add("clearFrom", "1");

                DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(null, "cVsPrijemka", Session.Current.ID, null, ht);

                string noveCislo = dt.Rows[0]["poradoveCislo"].ToString();
                return rok2Cifry + druh + Sklad.Kod.ToString() + noveCislo;
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
				throw ex;
			}
		}

        /// <summary>
        /// Line numbers are per receipt: highest existing line number plus one, or 1 for a receipt
        /// without lines.
        /// </summary>
        public static int GetNewCisloPrijemkyRadku(string cVsPrijemka_id)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("cVsPrijemka_id", cVsPrijemka_id);
                ht.Add("select", "select (isnull(max(isnull(PR.cisloRadku, 0)), 0) + 1) as cisloRadku ");

                DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(null, "cVsPrijemkaRadek", Session.Current.ID, null, ht);

                // The value goes through its string form before conversion, so a non-numeric
                // result would throw FormatException and be logged and rethrown.
                return Convert.ToInt32(dt.Rows[0]["cisloRadku"].ToString());
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
                throw ex;
            }
        }
 		
		/// <summary>
		/// Provede ověření přihlášení uživatele k nějakému skladu.
		/// </summary>
		/// <returns>true, jestliže je sklad přihlášen</returns>
		public static bool JePrihlasen()
		{
			return JePrihlasen(false);
		}

		/// <summary>
		/// Provede ověření přihlášení uživatele k nějakému skladu. Na požádání ho pak pokusí o přihlášení.
		/// </summary>
		/// <param name="ZkusHoPrihlasit">true, pokud se má vyvolat dialog pro přihlášení uživatele</param>
		/// <returns>true, jestliže je sklad přihlášen</returns>
		public static bool JePrihlasen(bool ZkusHoPrihlasit)
		{
			//při prvním volání se zachytím na odhlášení uživatele
			if ( ! uzSemSeZachytil )
			{
				MainMdiContainer.HlavniOknoAplikace.UserLogout += new MainMdiContainer.LoginLogoutDelegate(OdhlasSe);
				uzSemSeZachytil = true;
			}
			
			bool JeUzPrihlasen =  Sklad != null;

			//na požádání zkusím uživatele přihlásit
			if (ZkusHoPrihlasit)
			{
				//vyvoláme dialog s možnými sklady přihlášení
				frmPrihlaseniVsSkladu fr = new frmPrihlaseniVsSkladu();
				// Cancelling the dialog leaves the current warehouse unchanged and returns whether
				// one was already selected.
				if (fr.ShowAsDialog() == DialogResult.OK)
				{
					DataRow aRow = fr.GridSeznamPristupu.AvROGrid1.CurrentDataRow;
					if (aRow == null)
					{
						AvMessageBox.Show("Nebyl vybrán žádny sklad!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						//přihlásím se k vybranému skladu
						string cVsSklad_id = aRow["cVsSklad_id"].ToString();
						cVsSklad tmpVsSklad = new cVsSklad(Session.Current.ID);
						tmpVsSklad = (cVsSklad)tmpVsSklad.ClientLoad(cVsSklad_id);
						// The status bars are refreshed only after the new warehouse is set, so
						// they show its code and name.
						Sklad = tmpVsSklad;

						if (AgendaVsFunkce != null) RefreshStatusBarVAgendach(AgendaVsFunkce);
						JeUzPrihlasen = true;
					}
				}
			}

			return JeUzPrihlasen;
		}

		/// <summary>
		/// Zachytí se na event, že se uživatel odlogovává
		/// </summary>
		public static void OdhlasSe()
		{
			// podívám se, jestli nejsou nějaké agendy otevřeny
			IDefiniceAgendy[] zavislosti = SeznamZavislosti();
			// Any registered open agenda blocks logout; the exception propagates to the logout
			// event and the warehouse stays selected.
			if ( zavislosti != null )
			{
				string messageChyby = "Nejsou ukončeny tyto agendy: ";
				for ( int i = 0; i < zavislosti.Length; i++ )
				{
					messageChyby += zavislosti[i].Label + ", ";
				}

				throw new UzivateleNelzeOdlogovatException( messageChyby);
			}
			// The warehouse is cleared and the server cache emptied only when no dependent agenda
			// is open.
			Sklad = null;
			VsBusEnvironmentSingl_Proxy.ClearCacheUkladatZbytkoveMeziSkladZamObjednavky();
		}

		/// <summary>
		/// Aktuálně přihlášený sklad.
		/// </summary>
		public static cVsSklad Sklad
		{
			get
			{
				return sklad;
			}
			set
			{
				sklad = value;
			} //Set Sklad
		} //Sklad

		/// <summary>
		/// Infotexty o přihlášeném skladu pro stavový řádek.
		/// </summary>
		public static string[] InfoText
		{
			get 	
			{
				// první položka - název skaldu	
				// druhá položka - název střediska
				string[] stavSkladu = {"Aktuální sklad: ", "Středisko: "};
				try
				{
					if (Sklad != null)
					{
						stavSkladu[0]	+= Sklad.Kod.ToString() + " " + 
							Sklad.Nazev.ToString();
						stavSkladu[1]	+= Sklad.StrediskoCislo + " " + Sklad.StrediskoNazev;
					}
					else
					{
						stavSkladu[0]	+= "Uživatel není přihlášen k žádnému skladu.";
					}
				}
				catch (Exception ex)
				{
					try
					{
						string msg = "Nepodařilo se zjistit kód, název a středisko přihlášeného skladu: " + ex.Message;
						msg += ", sklad = " + (Sklad == null ? "null" : Sklad.ToString());
						// If Sklad is null here, these dereferences throw and the inner catch logs
						// that exception instead.
						msg += ", sklad.Kod = " + (Sklad.Kod.IsNull ? "null" :  Sklad.Kod.ToString());
						msg += ", sklad.Nazev = " + (Sklad.Nazev.IsNull ? "null" : Sklad.Nazev.ToString()); 
						msg += ", sklad.StrediskoCislo = " + (Sklad.StrediskoCislo == null ? "null" :  Sklad.StrediskoCislo); 
						msg += ", sklad.StrediskoNazev = " + (Sklad.StrediskoNazev == null ? "null" :  Sklad.StrediskoNazev); 
						CYVETOErrors.UserErrors(new CYVETO.CYVETOFramework.Exceptions.OnlyInformationException(msg){HlavniChyba = ex});
					}
					catch (Exception exp)
					{
						CYVETOErrors.UserErrors(exp); 
					}
				}
				return stavSkladu;
			} //get InfoText
		} //InfoText

		/// <summary>
		/// Převezme otevřenou agendu pro pozdější možné ukončení
		/// </summary>
		/// <param name="agenda"></param>
		public static void PridejZavislostNaAgende(IDefiniceAgendy agenda)
		{
			// Agendas are keyed by ID, so registering the same agenda twice keeps only the first
			// instance.
			if ( otevreneAgendy[agenda.ID] == null )
				otevreneAgendy.Add(agenda.ID, agenda);
		}

		/// <summary>
		/// Odebere agendu ze seznamu otevřených agend
		/// </summary>
		/// <param name="agenda"></param>
		public static void UberZavislostNaAgende(IDefiniceAgendy agenda)
		{
			if ( otevreneAgendy[agenda.ID] != null )
				otevreneAgendy.Remove(agenda.ID);
		}

		/// <summary>
		/// Vrátí seznam agend, které mají definované zavislosti
		/// </summary>
		/// <returns></returns>
		public static IDefiniceAgendy[] SeznamZavislosti()
		{
			// Returns null, not an empty array, when no agenda is open; callers test for null.
			IDefiniceAgendy[] allAgendy = null;
			
			// jestliže jsou nějáké agendy otevřeny, připravím si je k ukončení
			if ( otevreneAgendy.Count > 0 )
			{
				// The array is created as PraAgenda[], so storing an IDefiniceAgendy that is not a
				// PraAgenda throws ArrayTypeMismatchException.
				allAgendy = new PraAgenda[otevreneAgendy.Count];
			
				IDictionaryEnumerator etor = otevreneAgendy.GetEnumerator();
				int r=0;
				while (etor.MoveNext()) allAgendy[r++] = (IDefiniceAgendy) etor.Value;
			}

			return allAgendy;
		}

		/// <summary>
		/// Aktualizuje informaci o skladu v pruháku (i v těch, které nejsou aktivní)
		/// </summary>
		public static void RefreshStatusBarVAgendach(CYVETO.CYVETOFramework.PraAgenda agenda)
		{
			string[] stavSkladu = InfoText;
			int i = 0;
			
			//obnoví nejbližšího rodiče
			if ( agenda != null )
			{
				// Info bar index matches the InfoText position: 0 for warehouse, 1 for cost
				// centre.
				for ( i=0; i < stavSkladu.Length; i++ ) agenda.SetInfoBarText(i, stavSkladu[i]);
			}

			//obnoví ty další, které na tomto parentovi lpí
			IDefiniceAgendy[] zavislosti = SeznamZavislosti();
			if ( zavislosti != null )
			{
				for ( int r=0; r < zavislosti.Length; r++ )
				{
					for (i=0; i < stavSkladu.Length; i++)
						((PraAgenda)zavislosti[r]).SetInfoBarText(i, stavSkladu[i]);
				}
			}

		}
	}


	/// <summary>
	/// Tato chyba se poletuje v případě, že uživatel není přihlášen k žádnému skladu
	/// </summary>
	public class UzivatelNeprihlasenException : System.Exception
	{
		public UzivatelNeprihlasenException():base("Uživatel není přihlášen k žádnému skladu.")
		{
		}
	}

	/// <summary>
	/// Tato chyba se poletuje když se uživatel nemůže odlogovat
	/// </summary>
	public class UzivateleNelzeOdlogovatException : System.Exception
	{
		public UzivateleNelzeOdlogovatException( string podrobnosti ):base(	"Uživatele nelze odlogovat.\r\n" + podrobnosti)
		{
		}
	}
}
