using System;
using System.Collections;
using System.Data.SqlClient;
using System.Resources;
using System.Windows.Forms;

using CYVETO.Sys;
using CYVETO.WinControls.Custom;
using static CYVETO.Prizpusobeni.CYVETOAplication;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Umoznuje chytat zpravy pro uzivatele
	/// </summary>
	public class CYVETOErrors 
	{	
		/// <summary>
		/// Static helpers only; no instances.
		/// </summary>
		private CYVETOErrors() 
		{}

		/// <summary>
		/// Slouzi pro odchyceni zprav pro uzivatele z obejktu Exception
		/// </summary>
		/// <param name="exCollection">Collekce chyb</param>
		/// <param name="session">Session ID</param>
		/// <param name="loginName">Login name</param>
		/// <param name="Agenda">Pracovni oblast, ve ktere vznikla chyba</param>
		public static void UserErrors(ExceptionCollection exCollection, DBGuid session, 
			DBString loginName, PraAgenda Agenda)
		{
            // Busy windows are hidden while the errors are shown and restored afterwards.
            Hashtable schovana = CekaciOkno.HideAllWorkingWindow();

            CYVETOError.UserErrors(exCollection, session, loginName, Agenda);

            CekaciOkno.ShowAllWorkingWindow(schovana);
		}

        /// <summary>
        /// Pro specialni ucely vyvojare a superadmina ...
        /// </summary>
        /// <param name="ex">Chyba</param>
        public static void UserErrorsDeveloperOnly(Exception ex)
        {
            // Anyone other than a superadmin gets nothing, not even a log entry from here.
            if (AvTrace.UserType != AvTrace.UserTypeEnum.Superadmin)
                return;

            Hashtable schovana = CekaciOkno.HideAllWorkingWindow();

            CYVETOError.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, null, true, 0, true, false, true);

            CekaciOkno.ShowAllWorkingWindow(schovana);
        }

		/// <summary>
		/// Slouzi pro odchyceni zprav pro uzivatele 
		/// </summary>
		/// <param name="ex">Excetpion</param>
		public static void UserErrors(Exception ex) 
		{
			// Uses the current session, no agenda, a modal window, no auto-close, logging on, and
			// a single error.
			UserErrors(ex, Session.Current.ID, Session.Current.LoginName, null, true, 0, true, false);
		}

		/// <summary>
		/// Slouzi pro odchyceni zprav pro uzivatele 
		/// </summary>
		/// <param name="ex">Excetpion</param>
		/// <param name="session">Session ID</param>
		/// <param name="loginName">Login name</param>
		public static void UserErrors(Exception ex, DBGuid session, DBString loginName) 
		{
			// Same defaults as above, but with the session and login passed explicitly.
			UserErrors(ex, session, loginName, null, true, 0, true, false);
		}

		/// <summary>
		/// Slouzi pro odchyceni zprav pro uzivatele
		/// </summary>
		/// <param name="ex">Excetpion</param>
		/// <param name="session">Session ID</param>
		/// <param name="loginName">Login name</param>
		/// <param name="LifeTime">Interval v milisekundach, po kterem se okineko automaticky zavre.
		/// Pokud je, LifeTime nastaveno na 0, okino se automaticky nezavira</param>
		public static void UserErrors(Exception ex, DBGuid session, DBString loginName, int LifeTime) 
		{
			UserErrors(ex, session, loginName, null, true, LifeTime, true, false);
		}

		/// <summary>
		/// Slouzi pro odchyceni zprav pro uzivatele
		/// </summary>
		/// <param name="ex">Excetpion</param>
		/// <param name="session">Session ID</param>
		/// <param name="loginName">Login name</param>
		/// <param name="Agenda">Pracovni oblast, ve ktere vznikla chyba</param>
		public static void UserErrors(Exception ex, DBGuid session, 
			DBString loginName, PraAgenda Agenda)  
		{
			UserErrors(ex, session, loginName, Agenda, true, 0, true, false);
		}

		/// <summary>
		/// Slouzi pro odchyceni zprav pro uzivatele
		/// </summary>
		/// <param name="ex">Excetpion</param>
		/// <param name="session">Session ID</param>
		/// <param name="loginName">Login name</param>
		/// <param name="Agenda">Pracovni oblast, ve ktere vznikla chyba</param>
		/// <param name="LifeTime">Interval v milisekundach, po kterem se okineko automaticky zavre.
		/// Pokud je, LifeTime nastaveno na 0, okino se automaticky nezavira</param>
		public static void UserErrors(Exception ex, DBGuid session, 
			DBString loginName, PraAgenda Agenda, int LifeTime)  
		{
			UserErrors(ex, session, loginName, Agenda, true, LifeTime, true, false);
		}
		
		/// <summary>
		/// Slouzi pro odchyceni zprav pro uzivatele
		/// </summary>
		/// <param name="ex">Excetpion</param>
		/// <param name="session">Session ID</param>
		/// <param name="loginName">Login name</param>
		/// <param name="Agenda">Pracovni oblast, ve ktere vznikla chyba</param>
		/// <param name="Modalni">True- Modální okno. False - nemodální okno. </param>
		public static void UserErrors(Exception ex, DBGuid session, 
			DBString loginName, PraAgenda Agenda, bool Modalni)  
		{
			UserErrors(ex, session, loginName, Agenda, Modalni, 0, true, false);
		}
		
		/// <summary>
		/// Slouzi pro odchyceni zprav pro uzivatele
		/// </summary>
		/// <param name="ex">Excetpion</param>
		/// <param name="session">Session ID</param>
		/// <param name="loginName">Login name</param>
		/// <param name="Agenda">Pracovni oblast, ve ktere vznikla chyba</param>
		/// <param name="Modalni">True- Modální okno. False - nemodální okno. </param>
		/// <param name="LifeTime">Interval v milisekundach, po kterem se okineko automaticky zavre.
		/// Pokud je, LifeTime nastaveno na 0, okino se automaticky nezavira</param>
		/// <param name="Logovat">True - poruchove hlaseni se ulozi do databaze do tabulky TA_LOG.</param>
		/// <param name="IsMultiError">True - jde o hlaseni na jednom radku ve flexu</param>
		public static void UserErrors(Exception ex, DBGuid session, 
			DBString loginName, PraAgenda Agenda,  bool Modalni, int LifeTime, bool Logovat, bool IsMultiError)  
		{
			// zmenPopisek defaults to false.
			UserErrors(ex, session, loginName, Agenda, Modalni, LifeTime, Logovat, IsMultiError, false);
		}

		/// <summary>
		/// Slouzi pro odchyceni zprav pro uzivatele
		/// </summary>
		/// <param name="ex">Excetpion</param>
		/// <param name="session">Session ID</param>
		/// <param name="loginName">Login name</param>
		/// <param name="Agenda">Pracovni oblast, ve ktere vznikla chyba</param>
		/// <param name="Modalni">True- Modální okno. False - nemodální okno. </param>
		/// <param name="LifeTime">Interval v milisekundach, po kterem se okineko automaticky zavre.
		/// Pokud je, LifeTime nastaveno na 0, okino se automaticky nezavira</param>
		/// <param name="Logovat">True - poruchove hlaseni se ulozi do databaze do tabulky TA_LOG.</param>
		/// <param name="IsMultiError">True - jde o hlaseni na jednom radku ve flexu</param>
		/// <param name="zmenPopisek">True - zmeni se popisek v hlášce (aby mohl být pro efektivnost použitý uvnitř SW) </param>
		public static void UserErrors(Exception ex, DBGuid session, 
			DBString loginName, PraAgenda Agenda,  bool Modalni, int LifeTime, bool Logovat, bool IsMultiError, bool zmenPopisek)  
		{
            Hashtable schovana = CekaciOkno.HideAllWorkingWindow();

            // Busy windows are hidden only around the display; the extra false argument is passed
            // as written.
            CYVETOError.UserErrors(ex, session, loginName, Agenda, Modalni, LifeTime, Logovat, IsMultiError, false, zmenPopisek);

            CekaciOkno.ShowAllWorkingWindow(schovana);
        }
    }
}
