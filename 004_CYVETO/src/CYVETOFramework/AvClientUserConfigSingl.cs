using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.XPath;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Sys.Data;

namespace CYVETO.CYVETOFramework
{
    namespace TransparentProxy
    {
        /// <remarks>
        ///     <list type="bullet">
        ///     <item>Je žádoucí ukládat uživatelská nastavení? (Nastavuje se v rámci vlastnosti <see cref="UkladatUzivatelskeNastaveni"/>)</item>
        ///     </list>
        /// </remarks>
        public class AvClientUserConfigSingl
        {

            /// <summary>
            /// Defaults to true, so settings are written unless a caller turns saving off;
            /// SetProperty with zapisVzdy still writes when this is false.
            /// </summary>
            private static bool ukladatUzivatelskeNastaveni = true;
            /// <summary>
            /// Je žádoucí ukládat uživatelská nastavení? <see cref="ukladatUzivatelskeNastaveni"/>
            /// </summary>
            public static bool UkladatUzivatelskeNastaveni
            {
                get { return ukladatUzivatelskeNastaveni; }
                set { ukladatUzivatelskeNastaveni = value; }
            }

            /// <summary>
            /// Change tracking is off by default; turning it on is what creates the table that
            /// SetProperty records changes into.
            /// </summary>
            private static bool sledovatZmenyVUserConfig = false;
            /// <summary>
            /// Udává, zda se mají sledovat změny v UserConfigu. 
            /// </summary>
            public static bool SledovatZmenyVUserConfig
            {
                get { return sledovatZmenyVUserConfig; }
                set 
                {
                    sledovatZmenyVUserConfig = value;
                    // The table is created only when tracking is switched on and none exists yet,
                    // so switching off and on again keeps the entries already recorded.
                    if (sledovatZmenyVUserConfig && ukladaneZmeneneParametry == null)
                        ukladaneZmeneneParametry = new Hashtable();
                } 
            }

            /// <summary>
            /// Holds path to latest value for settings changed while tracking was on; it stays null
            /// until tracking is enabled, a change is recorded or VynulujVsechnySledovaneZmeny runs.
            /// </summary>
            private static Hashtable ukladaneZmeneneParametry;

            /// <summary>
            /// Vrací hodnoty, co se nasetovali v UserConfigu a parametr 
            /// SledovatZmenyVUserConfig byl nastaven na true. 
            /// </summary>
            /// <returns></returns>
            public static Hashtable VratSledovaneZmeny()
            {
                // Returns the live table rather than a copy, and null when tracking was never
                // enabled or VymazSledovaneZmeny has run.
                return ukladaneZmeneneParametry;
            }


            /// <summary>
            /// Odebere ze sledovaných změn parametr s předaným klíčem.
            /// </summary>
            /// <param name="id">klíč parametru</param>
            public static void OdeberSledovaneZmeny(string id)
            {
                // Skips the work when nothing is tracked, so a null or empty table is not an
                // error.
                if (ukladaneZmeneneParametry != null && ukladaneZmeneneParametry.Count > 0)
                {
                    OdeberSledovaneZmeny(new string[] { id });
                }
            }

            /// <summary>
            /// Odebere ze sledovaných změn parametry s předanými klíči.
            /// </summary>
            /// <param name="ids"></param>
            public static void OdeberSledovaneZmeny(string[] ids)
            {
                if (ukladaneZmeneneParametry != null && ukladaneZmeneneParametry.Count > 0)
                {
                    // A null ids array throws here once the table has entries; ids that are not
                    // present are ignored.
                    foreach (string id in ids)
                    {
                        if (ukladaneZmeneneParametry.ContainsKey(id))
                            ukladaneZmeneneParametry.Remove(id);
                    }
                }
            }

            /// <summary>
            /// Zruší seznam sledovaných změn.
            /// </summary>
            public static void VymazSledovaneZmeny()
            {
                        // Sets the table to null instead of clearing it; SetProperty recreates it
                        // when it next records a change while tracking stays on.
                        ukladaneZmeneneParametry = null;
            }

            /// <summary>
            /// Vynulování Vsech hodnot ve sledovaných změnách. 
            /// </summary>
            public static void VynulujVsechnySledovaneZmeny()
            {
                // Unlike VymazSledovaneZmeny, this leaves an empty table behind, so tracking can
                // continue afterwards.
                if (ukladaneZmeneneParametry == null)
                    ukladaneZmeneneParametry = new Hashtable();
                else 
                    ukladaneZmeneneParametry.Clear();
            }

            #region Práce s cache konfigurace klienta

            /// <summary>
            /// Neither counter is read in the code here; only VymazCacheNastaveniUzivatele resets
            /// zacalJsemNacitat.
            /// </summary>
            private static int pocPokusuNacteni = 0;
            private static bool zacalJsemNacitat = false; //to jen pro lepší čtivost kódu, jinak by to šlo přes pocPokusuNacteni

            private static string pro_cUzivatel_id = null;

            /// <summary>
            /// Smazání uživatelského nastavení Klienta
            /// </summary>
            public static void VymazCacheNastaveniUzivatele()
            {
                // Clears the client cache and forgets the cached user, so the next read has to
                // load settings again.
                cXmlConfigClientCache.SmazCache();
                pro_cUzivatel_id = null;
                zacalJsemNacitat = false;
            }

            #endregion


            

            #region GetProperty

            /// <summary>
            /// Retrieve the configuration information from the config file for 
            /// a specific user
            /// </summary>
            /// <remarks>
            ///     <list type="bullet">
            ///     <item>FullNodePath touto funkci nesmí obsahovat atribut child.id "/SMXSystem/UserPreferences/child.id-..."</item>
            ///     <item>Pokud dané nastavení neexistuje, metoda vrací hodnotu DefaultText.</item>
            ///     <item>Nastavení se čte pro uživatele <see cref="Session.Current.CUzivatel_id"/>.</item>
            ///     </list>
            /// </remarks>
            /// <param name="FullNodePath">FullNodePath ve formátu "levelX/levelY/levelZ/leaf/value" příklad: FullNodePath = "/SMXSystem/UserPreferences/child.id-.../carrierId"</param>
            /// <param name="DefaultText">Defaultní ret. hodnota</param>
            /// <returns>Vrací string s výsledkem cesty k nalezenému Node,
            /// nebo vrací DefaultText pokud section, group, nebo value neexistuje</returns>
            public static string GetProperty(string FullNodePath, string DefaultText)
            {
                // The user key is the lower-case text of the session user id, and the client cache
                // is looked up by this same form on every call.
                string UserGuidStr = Session.Current.CUzivatel_id.ToString().ToLower();

                // A null machine name reads the user-level setting; AvCompConfigSingl passes the
                // machine name to reach the per-machine one.
                return cXmlConfigClientCache.GetProperty(UserGuidStr, FullNodePath, DefaultText, null);
            }
            #endregion

            #region SetProperty

            /// <summary>
            /// Store configuration data to a specified config file  for a specific user
            /// (overloaded)
            /// </summary>
            /// <remarks>
            ///     <list type="bullet">
            ///     <item>FullNodePath touto funkci nesmí obsahovat atribut child.id "/SMXSystem/UserPreferences/child.id-..."</item>
            ///     <item>Nastavení je provedeno v rámci Session.Current.CUzivatel_id.ToString().ToLower()</item>
            ///     <item>Ukládá se pouze, pokud je <see  cref="ukladatUzivatelskeNastaveni"/> nastaveno na true</item>
            ///     </list>
            /// </remarks>
            /// <param name="FullNodePath">FullNodePath ve formátu "levelX/levelY/levelZ/leaf" 
            /// př. FullNodePath = "/SMXSystem/UserPreference/SalesOrderNet/carrierId"</param>
            /// <param name="NewText">Text se kterým se má přepsat atribut "value"</param>
            public static void SetProperty(string FullNodePath, string NewText)
            {
                // A single call honours the saving switch; zapisVzdy is false here.
                SetProperty(FullNodePath, NewText, false, false);
            }

            /// <summary>
            /// Uloží nastavení aktuálního uživatele. Při zapisVzdy se nastavení uloží 
            /// i tehdy, když je ukládání uživatelských nastavení vypnuto.
            /// </summary>
            /// <param name="FullNodePath"></param>
            /// <param name="NewText"></param>
            /// <param name="zapisVzdy"></param>
            /// <param name="volanoHromadne"></param>
            public static void SetProperty(string FullNodePath, string NewText, bool zapisVzdy, 
                bool volanoHromadne)
            {
                // When saving is off and zapisVzdy is false the call does nothing at all, and no
                // change is tracked either.
                if (ukladatUzivatelskeNastaveni || zapisVzdy )
                {
                    string UserGuidStr = Session.Current.CUzivatel_id.ToString().ToLower();

                    string puvodniHodnota;

                    if (sledovatZmenyVUserConfig)
                    {

                        // The sentinel default tells a missing setting apart from one that is
                        // stored; any text that could never be a real value would do.
                        puvodniHodnota = GetProperty(FullNodePath, "!$!neobsahujeToCoHledam!$!");

                        // A path is recorded when its value differs or when it did not exist
                        // before. Example: setting "A" to "1" while it holds "1" is not tracked,
                        // but it is tracked if "A" is missing.
                        if (puvodniHodnota != NewText || puvodniHodnota == "!$!neobsahujeToCoHledam!$!")
                        {
                            // Only the latest value per path is kept; writing the same path twice
                            // leaves one entry.
                            if (ukladaneZmeneneParametry == null)
                                ukladaneZmeneneParametry = new Hashtable();
                            if (ukladaneZmeneneParametry.ContainsKey(FullNodePath))
                                ukladaneZmeneneParametry[FullNodePath] = NewText;
                            else
                                ukladaneZmeneneParametry.Add(FullNodePath, NewText);
                        }
                    }
           
                    // Writes to the client cache whether or not tracking is on;
                    // zapisNastaveniVThreadu later sends the cache changes to the server.
                    cXmlConfigClientCache.SetProperty(UserGuidStr, FullNodePath, NewText, null);

                }
            }

            /// <summary>
            /// Hromadné uložení více nastavení aktuálního uživatele.
            /// </summary>
            /// <param name="FullNodePaths"></param>
            /// <param name="NewTexts"></param>
            public static void SetProperty(string[] FullNodePaths, string[] NewTexts)
            {
                SetProperty(FullNodePaths, NewTexts, false);
            }

            /// <summary>
            /// Hromadné uložení více nastavení aktuálního uživatele. Pole musí mít shodnou délku.
            /// </summary>
            /// <param name="FullNodePaths"></param>
            /// <param name="NewTexts"></param>
            /// <param name="zapisVzdy"></param>
            public static void SetProperty(string[] FullNodePaths, string[] NewTexts, bool zapisVzdy)
            {
                // If either array is null nothing is saved and no exception is thrown.
                if (FullNodePaths != null && NewTexts != null)
                {
                    // A length mismatch is caught before any write, so a rejected call saves
                    // nothing.
                    if (FullNodePaths.Length != NewTexts.Length)
                        throw new OnlyInformationException("Pole předaná do metody SetProperty musí mít shodnou délku.");
                    for (int i = 0; i < FullNodePaths.Length; i++)
                    {
                        SetProperty(FullNodePaths[i], NewTexts[i], zapisVzdy, true);
                    }
                }
            }
                        
            /// <summary>
            /// Hromadné uložení nastavení z tabulky (sloupce "kod" a "hodnota").
            /// </summary>
            /// <param name="dtNastaveni"></param>
            /// <param name="zapisVzdy"></param>
            public static void SetProperty(DataTable dtNastaveni, bool zapisVzdy)
            {
                // Both the kod and hodnota columns must exist; a DBNull cell becomes an empty
                // string through ToString.
                if (dtNastaveni != null && dtNastaveni.Rows.Count > 0)
                {
                    foreach (DataRow drNast in dtNastaveni.Rows)
                        SetProperty(drNast["kod"].ToString(), drNast["hodnota"].ToString(), zapisVzdy, true);
                }
            }

            #endregion


            #region Members

            /// <summary>
            /// Zjistí, zda má uživatelské nastavení
            /// </summary>
            /// <param name="cUzivatel_id"></param>
            /// <returns></returns>
            public static bool MaUzivatelNastaveni(DBGuid cUzivatel_id)
            {
                return cXmlConfig_NewSingl_Proxy.MaUzivatelNastaveni(Session.Current.ID, cUzivatel_id);
            }

            /// <summary>
            /// Vrátí nastavení uživatele
            /// </summary>
            /// <param name="cUzivatel_id"></param>
            public static DataTable VratNastaveniUzivatele(DBGuid cUzivatel_id)
            {

                // A null id is sent as DBGuid.Empty, so the server call gets the empty id instead
                // of a null one.
                if (cUzivatel_id.IsNull)
                    cUzivatel_id = DBGuid.Empty;

                DataTable dt = cXmlConfig_NewSingl_Proxy.VratNastaveniUzivatele(Session.Current.ID, cUzivatel_id);

                return dt;
            }

            /// <summary>
            /// Nahradí nastavení uživatele předaným nastavením
            /// </summary>
            /// <param name="dtNastaveni"></param>
            /// <param name="cUzivatel_id"></param>
            public static void NahradNastaveniUzivatele(DataTable dtNastaveni, DBGuid cUzivatel_id)
            {
                // A null id is sent as DBGuid.Empty, as in VratNastaveniUzivatele.
                if (cUzivatel_id.IsNull)
                    cUzivatel_id = DBGuid.Empty;

                cXmlConfig_NewSingl_Proxy.NahradNastaveniUzivatele(Session.Current.ID, dtNastaveni, cUzivatel_id);
            }

            /// <summary>
            /// Nahradí nastavení uživatele nastavením jiného uživatele.
            /// </summary>
            /// <param name="cUzivatel_id_zdroj"></param>
            /// <param name="cUzivatel_id_cil"></param>
            public static void NahradNastavUzivateleNastavJinehoUziv(string cUzivatel_id_zdroj, string cUzivatel_id_cil)
            {
                cXmlConfig_NewSingl_Proxy.NahradNastavUzivateleNastavJinehoUziv(Session.Current.ID, cUzivatel_id_zdroj, cUzivatel_id_cil);
            }
        

            /// <summary>
            /// Nastaví uživatelské nastavení zdrojového uživatele předaným uživatelům 
            /// </summary>
            /// <param name="cUzivatel_id_zdroj"></param>
            /// <param name="ciloviUzivatele"></param>
            /// <param name="pouzeAlespon1PrihlUzivatelum"></param>
            /// <param name="cUzivatel_id_prihl"></param>
            /// <param name="exCollection"></param>
            /// <returns></returns>
            public static NH_Bool_DataTable_String_Int_ExceptionCollection 
                NastaveniUzivateleUzivatelum( DBGuid cUzivatel_id_zdroj, Hashtable ciloviUzivatele,
                bool pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, 
                ExceptionCollection exCollection)
            {
                return cXmlConfig_NewSingl_Proxy.NastaveniUzivateleUzivatelum(cUzivatel_id_zdroj,
                    ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl,
                    Session.Current.ID,  exCollection);

            }

            /// <summary>
            /// Nastaví předané nastavení (např. ze souboru) předaným uživatelům 
            /// </summary>
            /// <param name="dtNastaveni"></param>
            /// <param name="ciloviUzivatele"></param>
            /// <param name="pouzeAlespon1PrihlUzivatelum"></param>
            /// <param name="cUzivatel_id_prihl"></param>
            /// <param name="jdeOZmeny"></param>
            /// <param name="exCollection"></param>
            /// <returns></returns>
            public static NH_Bool_DataTable_String_Int_ExceptionCollection 
                NastaveniZeSouboruUzivatelum( DataTable dtNastaveni, bool jdeOZmeny,
                Hashtable ciloviUzivatele, bool pouzeAlespon1PrihlUzivatelum, 
                DBGuid cUzivatel_id_prihl, ExceptionCollection exCollection)
            {
                return cXmlConfig_NewSingl_Proxy.NastaveniZeSouboruUzivatelum(dtNastaveni, jdeOZmeny, 
                    ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl,
                    Session.Current.ID,  exCollection);
            }


            /// <summary>
            /// Nastaví konkrétní nastavení (pro USER_CONFIG a pro USER_MACHINE) předaným uživatelům 
            /// </summary>
            /// <param name="nastaveniUser"></param>
            /// <param name="nastaveniUserMachine"></param>
            /// <param name="ciloviUzivatele"></param>
            /// <param name="pouzeAlespon1PrihlUzivatelum"></param>
            /// <param name="cUzivatel_id_prihl"></param>
            /// <param name="exCollection"></param>
            /// <returns></returns>
            public static NH_Bool_DataTable_String_Int_ExceptionCollection 
                ProvedKonkretniNastaveniUzivatelum( Hashtable nastaveniUser, 
                Hashtable nastaveniUserMachine, Hashtable ciloviUzivatele,
                bool pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, 
                ExceptionCollection exCollection)
            {
                return cXmlConfig_NewSingl_Proxy.ProvedKonkretniNastaveniUzivatelum(
                    nastaveniUser, nastaveniUserMachine, ciloviUzivatele,
                    pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl,
                    Session.Current.ID,  exCollection);
                
            }


            /// <summary>
            /// Smaže nastavení podle předaného datatable
            /// </summary>
            /// <param name="deleted"></param>
            public static void SmazNastaveni(DataTable deleted)
            {
				// The server delete comes first, so the client cache entries are dropped only
				// after it succeeds; an exception leaves the cache untouched.
				cXmlConfig_NewSingl_Proxy.SmazNastaveni(Session.Current.ID, deleted);

                cXmlConfigClientCache.SmazKonkretniNastaveniZCache(deleted);
            }


            /// <summary>
            /// Smaže nastavení uživatele
            /// </summary>
            /// <param name="cUzivatel_id"></param>
            public static void SmazNastaveniUzivatele(DBGuid cUzivatel_id)
            {
                cXmlConfig_NewSingl_Proxy.SmazNastaveni(Session.Current.ID, cUzivatel_id);

                // Only the current user's settings live in the client cache, so for other users
                // only the server copy is deleted.
                if (cUzivatel_id == Session.Current.CUzivatel_id)
                {
                    cXmlConfigClientCache.SmazCache();
                }
            }


            /// <summary>
            /// Smaže konkrétní nastavení uživatele
            /// </summary>
            /// <param name="kod"></param>
            /// <param name="cUzivatel_id"></param>
            public static void SmazKonkrNastavUzivatele(string kod, DBGuid cUzivatel_id)
            {
                // The server returns the rows it deleted, and the same table drives the cache
                // removal.
                DataTable deleted = cXmlConfig_NewSingl_Proxy.SmazNastaveni(Session.Current.ID, cUzivatel_id, kod);

                if (cUzivatel_id == Session.Current.CUzivatel_id)
                {
                    cXmlConfigClientCache.SmazKonkretniNastaveniZCache(deleted);
                }
            }
            
            #endregion


        }

        /// <summary>
        /// Shromažďuje dvojice cesta/hodnota pro hromadné volání SetProperty.
        /// </summary>
        public class PoleProSetProperty
        {
            /// <summary>
            /// Each entry is a two-item string array holding the path and then the value.
            /// </summary>
            private ArrayList poleProSetProperty = new ArrayList();

            /// <summary>
            /// Vyprázdní shromážděné dvojice.
            /// </summary>
            public void VynulujPoleProSetProperty()
            {
                poleProSetProperty.Clear();
            }

            /// <summary>
            /// Přidá dvojici cesta/hodnota.
            /// </summary>
            /// <param name="fullNodePath"></param>
            /// <param name="newText"></param>
            public void PridejDoPoleProSetProperty(string fullNodePath, string newText)
            {
                poleProSetProperty.Add(new string[] { fullNodePath, newText });
            }

            /// <summary>
            /// Vrací pole o dvou prvcích: pole cest a pole hodnot.
            /// </summary>
            /// <returns></returns>
            public object[] VratPoleProSetProperty()
            {
                // Turns the pairs into two arrays of equal length in the order they were added,
                // which the array overload of SetProperty requires.
                string[] cesty = new string[poleProSetProperty.Count];
                string[] hodnoty = new string[poleProSetProperty.Count];
                int index = 0;
                foreach (object polozka in poleProSetProperty)
                {
                    string[] dvojice = (string[])polozka;
                    cesty[index] = dvojice[0];
                    hodnoty[index] = dvojice[1];
                    index++;
                }
                // Element 0 holds the paths and element 1 the values; both are empty when nothing
                // was added.
                return new object[] { cesty, hodnoty };
            }
        }

        /// <summary>
        /// Uloží změněná nastavení z cache klienta na server.
        /// </summary>
        internal class zapisNastaveniVThreadu
        {
            public void VrazTamNastaveni()
            {
                try
                {
                    // Locks on the cache type so the cache tables are not read and accepted while
                    // another thread holding the same lock is using them.
                    lock (typeof(cXmlConfigClientCache))
                    {
                        // Sends both the shared settings under the empty Guid and the current
                        // user's, using the same lower-case key as GetProperty and SetProperty.
                        string[] uzivatele = new string[] 
                        { 
                            Guid.Empty.ToString(), 
                            Session.Current.CUzivatel_id.ToString().ToLower() 
                        };

                        for (int i = 0; i < uzivatele.Length; i++)
                        {
                            DataTable dt = cXmlConfigClientCache.GetDV(uzivatele[i]).Table;
                            // Only added and modified rows go to the server; rows deleted in the
                            // cache are not part of this upload.
                            if (dt != null && dt.GetChanges() != null && dt.GetChanges().Rows.Count > 0)
                                cXmlConfig_NewSingl_Proxy.UlozNastaveniUzivatele(Session.Current.ID,
                                    dt.GetChanges(DataRowState.Added), dt.GetChanges(DataRowState.Modified));
                            // AcceptChanges runs after the upload, so the same rows are not sent
                            // again next time; if the upload throws, the changes stay pending.
                            if (dt != null)
                                dt.AcceptChanges();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On the client the error is shown to the user and swallowed; elsewhere it is
                    // rethrown to the caller.
                    if (Session.IsClient)
                        CYVETOError.UserErrors(ex);
                    else
                        throw;
                }
            }
        }

        /// <summary>
        /// Nastavení vázaná na uživatele a počítač.
        /// </summary>
        public class AvCompConfigSingl
        {
            /// <summary>
            /// Uloží nastavení aktuálního uživatele pro daný počítač.
            /// </summary>
            public static void SetProperty(DBGuid ID, string machineName, string FullNodePath, string NewText)
            {
                // The ID parameter is not used; the key is always the current session user.
                string UserGuidStr = Session.Current.CUzivatel_id.ToString().ToLower();
                cXmlConfigClientCache.SetProperty(UserGuidStr, FullNodePath, NewText, machineName);
            }

            /// <summary>
            /// Vrátí nastavení aktuálního uživatele pro daný počítač.
            /// </summary>
            public static string GetProperty(DBGuid ID, string machineName, string FullNodePath, string DefaultText)
            {
                string UserGuidStr = Session.Current.CUzivatel_id.ToString().ToLower();
                return cXmlConfigClientCache.GetProperty(UserGuidStr, FullNodePath, DefaultText, machineName);
            }
        }
    }
}
