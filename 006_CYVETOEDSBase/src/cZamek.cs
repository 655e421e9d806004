using System;

using System.Data;

using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
    /// <summary>
    /// Třída pro práci se systémem zamykání projektu
    /// </summary>
    public class cZamek : IsDataComunication
    {
        /// <summary>
        /// Appended after the project number, so it starts with a space.
        /// </summary>
        public const string NeniVNavrhu = " není v žádném návrhu.";

        /// <summary>
        /// Vrací informaci jestli je projekt zamčený a jestli ho zamknul uživatel nebo někdo jiný
        /// </summary>
        /// <param name="eProjekt_ID">identifikátor projektu</param>
        /// <returns>pokud je projekt zamčený a zamkul ho někdo jiný (jinak se vrací "" string)</returns>
        public static string JeZamceno(string eProjekt_ID)
        {
            // Checks the lock for the caller's current session.
            return JeZamceno(eProjekt_ID, Session.Current.ID);
        }
        /// <summary>
        /// Vrací informaci jestli je projekt zamčený a jestli ho zamknul uživatel nebo někdo jiný
        /// </summary>
        /// <param name="eProjekt_ID">identifikátor projektu</param>
        /// <param name="sessionId">ID session uživatele, pro kterého se kontroluje jestli je projekt zamčený</param>
        /// <returns>pokud je projekt zamčený a zamkul ho někdo jiný (jinak se vrací "" string)</returns>
        public static string JeZamceno(string eProjekt_ID, DBGuid sessionId)
        {
            #region Ověření jestli je zamčený projekt - pomocí datasetu
            string param = "_eProjektZamek";
            string[,] podminky = new string[,]{ 	{ 	"eProjekt_ID",  	eProjekt_ID } 		};

            // A returned message starts with ". " or " ", so callers can append it to their own
            // text. An empty string means the user may edit.
            return VratUzivatele(param, podminky, sessionId);
            #endregion
        }

        #region Metody používající datasety
        /// <summary>
        /// Uživatel který zamknul projekt
        /// </summary>
        /// <param name="param">dotaz na zjišťování</param>
        /// <param name="podminky">podmínky, za kterých se ověřuje</param>
        /// <param name="sessionId">ID session uživatele, pro kterého se kontroluje jestli je projekt zamčený</param>
        /// <returns>učivatel který zamknul ho</returns>
        private static string VratUzivatele(string param, string[,] podminky, DBGuid sessionId)
        {
            // Only the first row is read. Any further rows for the same project are ignored.
            DataTable uzivatel = GetTable(param, sessionId, podminky);
            if (uzivatel.Rows.Count > 0)
            {
                #region Nastaví textu chybového hlášení
                // Proposal wording is used only for the "_eProjektZamek" query and only when
                // proposals are enabled for this session. Otherwise only the lock holder is
                // compared.
                if (param == "_eProjektZamek" && cIsprofinMain.NavrhyPovoleny(sessionId))
                {
                    // An empty login means the project has no proposal, so the message reports the
                    // cisloEDS instead of a lock holder.
                    if (uzivatel.Rows[0]["login"].Equals(""))
                        return ". Projekt " + uzivatel.Rows[0]["cisloEDS"].ToString().Trim() + NeniVNavrhu;
                    else
                        if (uzivatel.Rows[0]["login"].ToString().ToLower().Trim() == cIsprofinMain.ZamknoutSchvalenaAkceUctem(sessionId).ToLower().Trim())
                            return ". Projekt " + uzivatel.Rows[0]["cisloEDS"].ToString().Trim() + " editujte v návrhu " + uzivatel.Rows[0]["cislo"].ToString().Trim() + ".";
                        else
                        {
                            string zamklUzivatel = uzivatel.Rows[0]["zamklUzivatel_ID"].ToString();
                            // When the lock row has a login that differs from the approval
                            // account, the current user's own lock yields an empty string. Here an
                            // empty lock holder is not treated as unlocked.
                            return (zamklUzivatel == ServerSession.GetUserID(sessionId).ToString()) ? "" :                                  
                                " Projekt zamknut uživatelem " + uzivatel.Rows[0]["login"].ToString().Trim() + ".";
                        }
                }
                else
                {
                    string zamklUzivatel = uzivatel.Rows[0]["zamklUzivatel_ID"].ToString();
                    // An empty zamklUzivatel_ID counts as unlocked, as does a lock held by the
                    // user of sessionId. Both cases return an empty string.
                    return string.IsNullOrEmpty(zamklUzivatel) ||
                        zamklUzivatel == ServerSession.GetUserID(sessionId).ToString() ? "" : //projekt je zamčený aktuálním uživetelem
                        " Projekt zamknut uživatelem " + uzivatel.Rows[0]["login"].ToString().Trim() + ".";
                }
                #endregion
            }
            else
                return "Zamek";
        }
        #endregion

        /// <summary>
        /// This overload always returns an empty string and never reads the lock table, so it never
        /// reports a lock.
        /// </summary>
        public static string JeZamcenoNavrhem(string eProjekt_ID)
        {
            return "";
        }

        public static string JeZamcenoNavrhem(string eProjekt_ID, DBGuid sessionId)
        {
            #region Ověření jestli je zamčený projekt - pomocí datasetu
            string param = "_eProjektZamek";
            string[,] podminky = new string[,]{ 	{ 	"eProjekt_ID",  	eProjekt_ID } 		};
            DataTable uzivatel = GetTable(param, sessionId, podminky);

            if (uzivatel.Rows.Count > 0)
            {
                string cisloNavrhu = uzivatel.Rows[0]["cislo"].ToString().Trim();
                string zamklUzivatel = uzivatel.Rows[0]["zamklUzivatel_ID"].ToString();
                // The empty result needs two conditions: the lock is free or held by this user,
                // and cisloNavrhu is empty. A non-empty cisloNavrhu always gives the "in proposal"
                // message, even for the user's own lock.
                return (string.IsNullOrEmpty(zamklUzivatel) ||
                    zamklUzivatel == ServerSession.GetUserID(sessionId).ToString()) && cisloNavrhu.Equals("") //projekt je zamčený aktuálním uživetelem
                    ? ""
                    : cisloNavrhu.Equals("")
                        ? " Projekt zamknut uživatelem " + uzivatel.Rows[0]["login"].ToString().Trim() + "."
                        : " Nelze editovat, je v návrhu " + cisloNavrhu + ".";
            }
            else
                return "Zamek";
            #endregion
        }
    }

    /// <summary>
    /// Enum určující jaký typ registračního listu se generuje
    /// </summary>
    public enum typRegListu
    {
        /// <summary>
        /// Vygenerování evidenčního listu
        /// </summary>
        evidencniList,
        /// <summary>
        /// Vygenerování registračního listu
        /// </summary>
        registracniList,
        /// <summary>
        /// Generování rozhodnutí
        /// </summary>
        rozhodnuti,
        /// <summary>
        /// Generování Protokolu výhodnocení
        /// </summary>
        protokolVyhodnoceni,
        /// <summary>
        /// Smazání registračního listu
        /// </summary>
        smazatRegistracniList,
        /// <summary>
        /// Smazání rozhodnutí
        /// </summary>
        smazatRozhodnuti,
        /// <summary>
        /// Smazání Protokolu výhodnocení
        /// </summary>
        smazatProtokolVyhodnoceni
    }

    /// <summary>
    /// Enum pro určování typu projektu
    /// </summary>
    public enum ProjektType
    {
        Formular,
        EDS,
        SMVS,
        UkonceniProjektu,
        ISPROFIN_SOFTWARE_URM,
        ISPROFIN_SOFTWARE_URM_TEST_AKCE,
        ISPROFIN_SOFTWARE_URM_PROJEKTY_TEST,
        DOTACE_URM
    }
}
