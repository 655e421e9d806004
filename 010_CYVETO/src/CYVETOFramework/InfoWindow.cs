using System.Windows.Forms;
using System.Collections;
using System.Data;

using CYVETO.Sys;
using CYVETO.WinControls.Custom;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Slouzi pro zobrazeni informacnich zprav pro uzivatele.
	/// </summary>
    public class InfoWindow
    {
        /// <summary>
        /// Static helpers only; no instances.
        /// </summary>
        private InfoWindow()
        {
        }

        public static void UserInfo(string shortInfoMessage, string detailInfoMessage, DBGuid sessionId)
        {
            // Modal by default.
            UserInfo(shortInfoMessage, detailInfoMessage, sessionId, true);
        }

        /// <summary>
        /// Slouzi pro zobrazeni informacni zpravy pro uzivtele
        /// </summary>
        /// <param name="shortInfoMessage">Kratky popisek informacni zpravy</param>
        /// <param name="detailInfoMessage">Rozsirena informace</param>
        /// <param name="sessionId">SessionId</param>
		/// <param name="modalni">True- Modální okno. False - nemodální okno. </param>
        public static void UserInfo(string shortInfoMessage, string detailInfoMessage, DBGuid sessionId, bool modalni)
        {
            // Busy windows are hidden so they do not cover the message. The same set is shown
            // again afterwards.
            Hashtable schovana = CekaciOkno.HideAllWorkingWindow();
            
            //zalogovano uz pri vytvareni info zpravy

            InfoWindows.UserInfo(shortInfoMessage, detailInfoMessage, sessionId, modalni);

            CekaciOkno.ShowAllWorkingWindow(schovana);
        }

		/// <summary>
		/// Slouzi pro zobrazeni informacni zpravy pro uzivtele
		/// </summary>
		/// <param name="shortInfoMessage">Kratky popisek informacni zpravy</param>
		/// <param name="detailInfoMessage">Rozsirena informace</param>
		/// <param name="textProOdeslani">text do odesílaného emailu ohledně zápisu chyby</param>
		/// <param name="table">tabulka s daty</param>
		/// <param name="sessionId">SessionId</param>
		/// <param name="htColumnNames">Hashtable pro přejmenování názvů sloupců (key="NázevSloupce", value="PřejmenovanýNázev)</param>
		public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string textProOdeslani, System.Data.DataTable table, Hashtable htColumnNames, DBGuid sessionId)
		{
            Hashtable schovana = CekaciOkno.HideAllWorkingWindow();
			
            //zalogovano uz pri vytvareni info zpravy

			InfoWindows.UserInfo(shortInfoMessage, detailInfoMessage, textProOdeslani, table, htColumnNames, -1, sessionId, true);

            CekaciOkno.ShowAllWorkingWindow(schovana);
		}

		/// <summary>
		/// Slouzi pro zobrazeni informacni zpravy pro uzivtele
		/// </summary>
		/// <param name="shortInfoMessage">Kratky popisek informacni zpravy</param>
		/// <param name="detailInfoMessage">Rozsirena informace</param>
		/// <param name="textProOdeslani">text do odesílaného emailu ohledně zápisu chyby</param>
		/// <param name="table">tabulka s daty</param>
		/// <param name="sessionId">SessionId</param>
		/// <param name="htColumnNames">Hashtable pro přejmenování názvů sloupců (key="NázevSloupce", value="PřejmenovanýNázev)</param>
		/// <param name="vyskaTextu">Výska textu</param>
		public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string textProOdeslani, System.Data.DataTable table, Hashtable htColumnNames, int vyskaTextu, DBGuid sessionId)
		{
		   	// Modal by default.
		   	UserInfo(shortInfoMessage, detailInfoMessage, textProOdeslani, table, htColumnNames, vyskaTextu, sessionId, true);
		}

		/// <summary>
		/// Slouzi pro zobrazeni informacni zpravy pro uzivtele
		/// </summary>
		/// <param name="shortInfoMessage">Kratky popisek informacni zpravy</param>
		/// <param name="detailInfoMessage">Rozsirena informace</param>
		/// <param name="textProOdeslani">text do odesílaného emailu ohledně zápisu chyby</param>
		/// <param name="table">tabulka s daty</param>
		/// <param name="sessionId">SessionId</param>
		 /// <param name="htColumnNames">Hashtable pro přejmenování názvů sloupců (key="NázevSloupce", value="PřejmenovanýNázev)</param>
		 /// <param name="vyskaTextu">Výska textu</param>
		 /// <param name="modalni">True- Modální okno. False - nemodální okno. </param>
		 public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string textProOdeslani, System.Data.DataTable table, Hashtable htColumnNames, int vyskaTextu, DBGuid sessionId, bool modalni)
		{
		   	// Uses a default column width of 200.
		   	UserInfo(shortInfoMessage, detailInfoMessage, textProOdeslani, table, htColumnNames, vyskaTextu, 200, sessionId, modalni);
		  //zalogovano uz pri vytvareni info zpravy
		}

		/// <summary>
		/// Slouzi pro zobrazeni informacni zpravy pro uzivtele
		/// </summary>
		/// <param name="shortInfoMessage">Kratky popisek informacni zpravy</param>
		/// <param name="detailInfoMessage">Rozsirena informace</param>
		/// <param name="textProOdeslani">text do odesílaného emailu ohledně zápisu chyby</param>
		/// <param name="table">tabulka s daty</param>
		/// <param name="sessionId">SessionId</param>
		/// <param name="htColumnNames">Hashtable pro přejmenování názvů sloupců (key="NázevSloupce", value="PřejmenovanýNázev)</param>
		/// <param name="vyskaTextu">Výska textu</param>
		/// <param name="sirkaSloupcu">Šířka sloupců</param>
		/// <param name="modalni">True- Modální okno. False - nemodální okno. </param>
		public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string textProOdeslani, System.Data.DataTable table, Hashtable htColumnNames, int vyskaTextu, int sirkaSloupcu, DBGuid sessionId, bool modalni)
		{
            Hashtable schovana = CekaciOkno.HideAllWorkingWindow();

            //zalogovano uz pri vytvareni info zpravy

            InfoWindows.UserInfo(shortInfoMessage, detailInfoMessage, textProOdeslani, table, htColumnNames, vyskaTextu, sirkaSloupcu, sessionId, modalni);

            CekaciOkno.ShowAllWorkingWindow(schovana);
		}

		/// <summary>
		/// Slouzi pro zobrazeni informacni zpravy pro uzivtele
		/// </summary>
		/// <param name="shortInfoMessage">Kratky popisek informacni zpravy</param>
		/// <param name="textProOdeslani">text do odesílaného emailu ohledně zápisu chyby</param>
		/// <param name="controlDoDetailu">kontrolzobrazený v detailu</param>
		/// <param name="sessionId">SessionId</param>
		public static void UserInfo(string shortInfoMessage, string textProOdeslani, Control controlDoDetailu, DBGuid sessionId)
		{
		   	// Modal by default.
		   	UserInfo(shortInfoMessage, textProOdeslani, controlDoDetailu, sessionId, true);
		}

		/// <summary>
		/// Slouzi pro zobrazeni informacni zpravy pro uzivtele
		/// </summary>
		/// <param name="shortInfoMessage">Kratky popisek informacni zpravy</param>
		/// <param name="textProOdeslani">text do odesílaného emailu ohledně zápisu chyby</param>
		/// <param name="controlDoDetailu">kontrolzobrazený v detailu</param>
		/// <param name="sessionId">SessionId</param>
		/// <param name="modalni">True- Modální okno. False - nemodální okno. </param>
		public static void UserInfo(string shortInfoMessage, string textProOdeslani, Control controlDoDetailu, DBGuid sessionId, bool modalni)
		{
            Hashtable schovana = CekaciOkno.HideAllWorkingWindow();

            //zalogovano uz pri vytvareni info zpravy

            InfoWindows.UserInfo(shortInfoMessage, textProOdeslani, controlDoDetailu, sessionId, modalni);

            CekaciOkno.ShowAllWorkingWindow(schovana);
		}
    }
}
