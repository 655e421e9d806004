namespace CYVETO.CYVETOFramework
{
    using System;
    using System.Data;

    public sealed class InnerSession
    {
        public Security.AccessRights Rights = new Security.AccessRights("All");
        private DBString serverID = "";

        private DBString loginName,
            serverName,
            databaseName;

        private DBGuid cUzivatel_id;
        private DBGuid cUtvar_id;
        private DBGuid cStredisko_id;
        private DBGuid cZamestnanec_id;
        private DBGuid cUzel_id;

        private CYVETOObjectsCollection staticStack = new CYVETOObjectsCollection();

        private DBGuid hlavniUtvar_id;
        private DBGuid hlavniStredisko_id;

        private DBString jmenoZamestnance,
            cisloStrediska,
            nazevStrediska,
            kodUtvaru,
            nazevUtvaru,
            nazevOrganizace,
            cisUzlu,
            uliceUtvaru,
            nazevObceUtvaru,
            pscUtvaru,
            statUtvaru,
            ico,
            dic;

        private DBGuid cUcetniRok_id;
        private DBString ucetniRok;
        private DBBool isUcetniRokAktual;

        private DBString dbServerName,
            dbName,
            dbAlias,
            verze;

        private DBGuid id;

        /// <summary> PM: Verze </summary>
        /// <remarks>Verze databáze</remarks>
        public DBString Verze
        {
            get { return verze; }
            set { verze = value; }
        }

        /// <summary> PM: Přihlašovací jméno uživatele </summary>
        public DBString LoginName
        {
            get { return loginName; }
            set { loginName = value; }
        }

        /// <summary> PM: Id uzivatele </summary>
        /// <remarks>Identifikace aktuálního uživatele v databázi.</remarks>
        public DBGuid CUzivatel_id
        {
            get { return cUzivatel_id; }
        }

        /// <summary> PM: Id utvaru</summary>
        /// <remarks>Vrací identifikaci oddělení, ve kterém působí přihlášený uživatel.</remarks>
        public DBGuid CUtvar_id
        {
            get { return cUtvar_id; }
        }

        /// <summary> PM: Id střediska</summary>
        /// <remarks>Vrací identifikaci střediska, ve kterém působí přihlášený uživatel.</remarks>
        public DBGuid CStredisko_id
        {
            get { return cStredisko_id; }
        }

        /// <summary> PM: Id záměstnance</summary>
        /// <remarks>Vrací identifikaci zaměstnance, který je přihlášen do hlavního uzlu.</remarks>
        public DBGuid CZamestnanec_id
        {
            get { return cZamestnanec_id; }
        }

        /// <summary> PM: Jméno záměstnance</summary>
        /// <remarks>Vrací celé jméno zaměstnance přihlášeného do systému.</remarks>
        public DBString JmenoZamestnance
        {
            get { return jmenoZamestnance; }
        }

        /// <summary> PM: číslo střediska</summary>
        public DBString CisloStrediska
        {
            get { return cisloStrediska; }
        }

        /// <summary> PM: Jméno střediska</summary>
        public DBString NazevStrediska
        {
            get { return nazevStrediska; }
        }

        /// <summary> PM: Kod útvaru </summary>
        /// <remarks>Vrací kód oddělení, kterému je přidělen přihlášený uživatel.</remarks>
        public DBString KodUtvaru
        {
            get { return kodUtvaru; }
        }

        /// <summary> PM: Název útvaru</summary>
        /// <remarks>Vrací název oddělení, ve kterém působí přihlášený uživatel.</remarks>
        public DBString NazevUtvaru
        {
            get { return nazevUtvaru; }
        }

        /// <summary> PM: Název organizace</summary>
        /// <remarks>Vrací název firmy pro kterou je vytvořen software.</remarks>
        public DBString NazevOrganizace
        {
            get { return nazevOrganizace; }
        }

        /// <summary> PM: Ulice útvaru(uzlu) </summary>
        public DBString UliceUtvaru
        {
            get { return uliceUtvaru; }
        }

        /// <summary> PM: Město útvaru(uzlu) </summary>
        public DBString NazevObceUtvaru
        {
            get { return nazevObceUtvaru; }
        }

        /// <summary> PM: PSČ útvaru(uzlu) </summary>
        public DBString PSCUtvaru
        {
            get { return pscUtvaru; }
        }

        /// <summary> PM: Stát útvaru (uzlu) </summary>
        public DBString StatUtvaru
        {
            get { return statUtvaru; }
        }

        /// <summary> PM: IČO útvaru (uzlu) </summary>
        public DBString ICO
        {
            get { return ico; }
        }

        /// <summary> PM: DIČ útvaru (uzlu) </summary>
        public DBString DIC
        {
            get { return dic; }
        }

        /// <summary> PM: Číslo uzlu </summary>
        /// <remarks>Systém je umístěný na více uzlech. Číslo uzlu odděluje data na těchto uzlech.</remarks>
        public DBString CisUzlu
        {
            get { return cisUzlu; }
        }

        /// <summary> PM: Identifikace uzlu </summary>
        /// <remarks>Neměnný identifikátor uzlu.</remarks>
        public DBGuid CUzel_id
        {
            get { return cUzel_id; }
        }

        /// <summary> PM: Id hlavního útvaru </summary>
        public DBGuid HlavniUtvar_id
        {
            get { return hlavniUtvar_id; }
        }

        /// <summary>
        /// </summary>
        public DBGuid HlavniStredisko_id
        {
            get { return hlavniStredisko_id; }
        }

        /// <summary> PM: Kod účetního roku</summary>
        /// <remarks>V systému je možné pracovat s daty v různých účetních obdobích. Toto ID značí nejdůležitější rok,
        ///         se kterým je možné manipulovat.</remarks>
        public DBGuid CUcetniRok_id
        {
            get { return cUcetniRok_id; }
            set { cUcetniRok_id = value; }
        }

        /// <summary> PM: Název účetního roku </summary>
        /// <remarks>Uložení hodnoty posledního používaného účetního roku, se kterým byla manipulována nastavitelná
        ///         hodnota pro aktuální účetní rok.</remarks>
        /// <returns></returns>
        public DBString UcetniRok
        {
            get { return ucetniRok; }
            set { ucetniRok = value; }
        }

        /// <remarks>Příznak, zde je aktuální účetní rok totožný s aktuálním rokem.</remarks>
        /// <returns></returns>
        public DBBool IsUcetniRokAktual
        {
            get { return isUcetniRokAktual; }
            set { isUcetniRokAktual = value; }
        }

        /// <summary> PM: Jmeno servere</summary>
        /// <remarks>Uložení názvu serveru, na kterém je umístěna systémová databáze.</remarks>
        public DBString DbServerName
        {
            get { return dbServerName; }
        }

        /// <summary> PM: Jmeno databaze</summary>
        /// <remarks>Uložení názvu systémové databáze.</remarks>
        public DBString DbName
        {
            get { return dbName; }
        }

        public DBString DbAlias
        {
            get { return dbAlias; }
            set { dbAlias = value; }
        }

        /// <summary> hodnota z bazeho ServerGuid</summary>
        /// <remarks>jedinecha id serveru. pokud bezime uvnitr klient/server, bude zde guid proxy serveru - vraceni z webove sluzby. A pokud zede je guid, pak nechci po klientovi zapis, tj nemenit mi tu zde dany guid nove nactenym.</remarks>
        public DBString ServerID
        {
            // This always returns a new DBString built from the stored value's text, not the
            // stored instance.
            get { return serverID.ToString(); }
        }

        /// <summary> PM: Pokud je to mozne, zjisti vybrany ucetni rok id</summary>
        /// <returns></returns>
        public DBGuid GetUcetniRok_id(DBGuid sId)
        {
            // This reads row 0, so it throws when the procedure returns no rows for sId. Each call
            // runs the query again, and GetUcetniRok runs the same query a second time.
            return
                (DBGuid)
                cBaseDataCommunication.VratTabulkuZSQL("cVratUcetniRokFromSession", sId).Rows[0]["id"].ToString();
        }

        public DBString GetUcetniRok(DBGuid sId)
        {
            return
                (DBString)
                cBaseDataCommunication.VratTabulkuZSQL("cVratUcetniRokFromSession", sId).Rows[0]["rok"].ToString();
        }

        /// <summary>PM: Vynuluje vsechny informace</summary>
        /// <remarks>Pokud chci vymazat vsechny informace o aktualnim uzivateli, zavolam tuto metodu. Pouziti v LogOut.</remarks>
        public void Clear()
        {
            Rights = new Security.AccessRights();
            staticStack = new CYVETOObjectsCollection();
            id = null;
            cUzivatel_id = cUtvar_id = cStredisko_id = cZamestnanec_id = cUzel_id = null;
            hlavniUtvar_id = hlavniStredisko_id = cUcetniRok_id = null;
            loginName = jmenoZamestnance = cisloStrediska = nazevStrediska = kodUtvaru = nazevUtvaru = null;
            nazevOrganizace = cisUzlu = uliceUtvaru = nazevObceUtvaru = pscUtvaru = statUtvaru = null;
            ico = dic = ucetniRok = dbServerName = dbName = verze = null;
            isUcetniRokAktual = default(DBBool);
        }

        /// <summary>PM: Nastav Session</summary>
        /// <remarks>Metoda přijímá interní kód session aktuálně přihlášeného uživatele.</remarks>
        /// <param name="newId">Identifikace session.</param>
        public void NastavSiNoveSessionID(DBGuid newId, string odkud)
        {
            #region Logování odhlašování

            // Logging runs before any other step and swallows every exception, so a failed file
            // write can never stop the session change. The file is appended to, never truncated,
            // and sits in the application path. The server and client sides write to separate
            // files.
            try
            {
                if (Enviroment.LogujOdhlasovani)
                {
                    string curDir = Enviroment.GetAppPath();
                    string nazevSouboru;
                    if (Session.IsClient != true)
                        nazevSouboru = @"odhlasovani.txt";
                    else
                        nazevSouboru = @"odhlasovani_client.txt";
                    string file =
                        System.IO.Path.Combine(
                            curDir,
                            nazevSouboru);
                    // This records both the new and old id, with "null" written for a null id,
                    // together with the environment flags, machine, user and directories. Each
                    // entry ends with CRLF, so there is one line per call.
                    string text =
                        $"NastavSiNoveSessionID {odkud}: now: {System.DateTime.Now} | new sessionid: {(newId.IsNull ? "null" : newId.ToString())} | old sessionid: {(id.IsNull ? "null" : id.ToString())} | CYVETO.CYVETOFramework.Enviroment.BezimBezDatabaze: {CYVETO.CYVETOFramework.Enviroment.BezimBezDatabaze} | Enviroment.BezimClientServer {Enviroment.BezimClientServer} | MachineName: {System.Environment.MachineName} | UserName: {System.Environment.UserName} | GetAppPath: {Enviroment.GetAppPath()} | CurrentDirectory: {System.Environment.CurrentDirectory}\r\n";
                    System.IO.File.AppendAllText(
                        file,
                        text);
                }
            }
            catch
            {
            }

#endregion

            // Returning on an unchanged id skips both the reload and the reset, so setting the
            // same session twice keeps whatever was loaded the first time. The log entry above is
            // still written on every call, including these early returns.
            if (id == newId)
                return;

            // A non-null id equal to cBaseDataCommunication.CloneGuid is ignored. The current id
            // and every loaded field stay as they were, so this value never becomes the session
            // id.
            if ((!newId.IsNull) && (newId == cBaseDataCommunication.CloneGuid))
                return;

            // The id is stored before anything is loaded. If the query below throws, the session
            // already reports the new id but still holds the old user data, and a retry with the
            // same id returns early at the equality check.
            id = newId;

            if ((!Enviroment.BezimBezDatabaze) && (!id.IsNull))
            {
               // The database server and name are filled in by reference before the user query
               // runs, and they are not cleared in the else branch.
               Enviroment.ServerInfo.GetUserDbInfo(id, ref dbServerName, ref dbName);

                CYVETO.Sys.AvTrace.WriteToTrace("Begin SetDBGuid v pravech", null, id.ToString());

                Rights.SessionId = id;
                DataTable dTbl;
                if (Session.IsClient)
                    dTbl = cBaseDataCommunication.VratTabulkuZSQL(id.ToString(), "cUserInfo", id, "C");
                else
                    dTbl = cBaseDataCommunication.VratTabulkuZSQL(id.ToString(), "cUserInfo", id, "B");
                // With no rows returned, every user field keeps its value from the previous
                // session while id and Rights.SessionId already point to the new one. Only the
                // first row is read when there are several.
                if (dTbl.Rows.Count > 0)
                {
                    cUzivatel_id = (DBGuid) dTbl.Rows[0]["cUzivatel_id"].ToString();
                    cUtvar_id = (DBGuid) dTbl.Rows[0]["cUtvar_id"].ToString();
                    cStredisko_id = (DBGuid) dTbl.Rows[0]["cStredisko_id"].ToString();
                    cZamestnanec_id = (DBGuid) dTbl.Rows[0]["cZamestnanec_id"].ToString();
                    jmenoZamestnance = (DBString) dTbl.Rows[0]["jmenoZamestnance"].ToString();
                    cisloStrediska = (DBString) dTbl.Rows[0]["cisloStrediska"].ToString();
                    nazevStrediska = (DBString) dTbl.Rows[0]["nazevStrediska"].ToString();
                    kodUtvaru = (DBString) dTbl.Rows[0]["kodUtvaru"].ToString();
                    nazevUtvaru = (DBString) dTbl.Rows[0]["nazevUtvaru"].ToString();
                    nazevOrganizace = (DBString) dTbl.Rows[0]["nazevOrganizace"].ToString();
                    uliceUtvaru = (DBString) dTbl.Rows[0]["uliceUtvaru"].ToString();
                    nazevObceUtvaru = (DBString) dTbl.Rows[0]["nazevObceUtvaru"].ToString();
                    pscUtvaru = (DBString) dTbl.Rows[0]["PSCUtvaru"].ToString();
                    statUtvaru = (DBString) dTbl.Rows[0]["statUtvaru"].ToString();
                    ico = (DBString) dTbl.Rows[0]["ICO"].ToString();
                    dic = (DBString) dTbl.Rows[0]["DIC"].ToString();
                    cUzel_id = (DBGuid) dTbl.Rows[0]["cUzel_id"].ToString();
                    cisUzlu = (DBString) dTbl.Rows[0]["cisUzlu"].ToString();
                    hlavniUtvar_id = (DBGuid) dTbl.Rows[0]["hlavniUtvar_id"].ToString();
                    hlavniStredisko_id = (DBGuid) dTbl.Rows[0]["hlavniStredisko_id"].ToString();
                    cUcetniRok_id = (DBGuid) dTbl.Rows[0]["cUcetniRok_id"].ToString();
                    ucetniRok = (DBString) dTbl.Rows[0]["ucetniRok"].ToString();
                    // Convert.ToBoolean throws on a DBNull value in this column. Every other
                    // column goes through ToString, so a database null there becomes an empty
                    // string instead.
                    isUcetniRokAktual = (DBBool) Convert.ToBoolean(dTbl.Rows[0]["isUcetniRokAktual"]);
                    verze = (DBString) dTbl.Rows[0]["verze"].ToString();
                    loginName = (DBString) dTbl.Rows[0]["login"].ToString();

                    // The server id is refreshed only when a user row was found. Clear does not
                    // reset it.
                    serverID = (DBString) cServerGuid_Proxy.GetCurrentID();
                }

                dTbl = null;

                CYVETO.Sys.AvTrace.WriteToTrace("End SetDBGuid v pravech", null, id.ToString());

                // Rights are reloaded only on the server side and outside web reports, and this
                // happens after the user id has been read above. On the client, Rights keeps only
                // its SessionId.
                if ((Session.IsClient != true) && (Session.IsWebSestavy != true))
                {
                    Rights.ReloadFast(cUzivatel_id.ToString());
                }
            }
            else
            {
                // This branch runs without a database or with a null id. It resets only the
                // identity and name fields. Node, address, ICO/DIC, accounting year, version and
                // db server/name keep their earlier values.
                loginName = null;
                cUzivatel_id = null;
                cUtvar_id = null;
                cStredisko_id = null;
                cZamestnanec_id = null;
                jmenoZamestnance = null;
                cisloStrediska = null;
                nazevStrediska = null;
                kodUtvaru = null;
                nazevUtvaru = null;
                nazevOrganizace = null;
            }

            // Without a database, the session id itself serves as the user id. Because this runs
            // after the else branch, it overrides the null set there.
            if (Enviroment.BezimBezDatabaze == true)
            {
                cUzivatel_id = id;
            }
        }


        /// <summary>
        /// ID aktualni session.
        /// </summary>
        public DBGuid ID
        {
            get { return id; }
        }

        /// <summary>
        /// Pomocny staticky stack pro potreby session.
        /// </summary>
        public CYVETOObjectsCollection StaticStack
        {
            get { return staticStack; }
        }
    }


    ////////////////////////////////////////////////////////////////////////////
    public class CYVETOObjectsCollection
    {
        private System.Collections.Hashtable innerHashTable = new System.Collections.Hashtable();

        public object this[string id]
        {
            set
            {
                // The existing entry is removed first because Hashtable.Add throws on a duplicate
                // key. A null key throws from the Hashtable.
                if (innerHashTable[id] != null)
                    innerHashTable.Remove(id);
                if (value != null)
                    innerHashTable.Add(id, value);
            }
            get { return innerHashTable[id]; }
        }
    }

    ////////////////////////////////////////////////////////////////////////////
    //DM:***************************************************************************
    //DM:*
    //DM:*   DataModule Name:  ParametryProAgendu
    //DM:*   -------------------------------
    //DM:*
    //DM:*   DESCRIPTION: This is a class used for transferring parameters for
    //DM:*                insert, update, and delete agenda operations.
    //DM:*
    //DM:*   NOTES: In general, only the ID property will be populated as this
    //DM:*          specifies the ID of the agenda item that needs to be
    //DM:*          inserted/updated/deleted.
    //DM:*
    //DM:*          If the additionalParms hashtable is not null, this collection
    //DM:*          will contain extra parameters that are needed when the sql
    //DM:*          statement is created.
    //DM:*
    //DM:***************************************************************************
    public class ParametryProAgendu
    {
        public ParametryProAgendu()
        {
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Where
        {
            get { return where; }
            set { where = value; }
        }

        public System.Collections.Hashtable AdditionalParms
        {
            get { return additionalParms; }
            set { additionalParms = value; }
        }

        private string id;
        private string where;
        private System.Collections.Hashtable additionalParms = null;


        //DM:*********************************************************
        //DM:*
        //DM:*   Method: Marge
        //DM:*   -----------------------------
        //DM:*
        //DM:*   DESCRIPTION: Merges elements without redundancy
        //DM:*
        //DM:*	 This method accepts two collections
        //DM:*	 containing elements in the form of "element : value",
        //DM:*	 merges them, and returns the result as a "clean"
        //DM:*	 unique collection
        //DM:*
        //DM:*   RETURNS:
        //DM:*       A new, modified collection that has the keys from both,
        //DM:*		  with common keys overwritten by "source"
        //DM:*
        //DM:*********************************************************
        public static System.Collections.Hashtable Marge(System.Collections.Hashtable source, System.Collections.Hashtable dest)
        {
            // dest is cloned, so neither input is changed. The clone is shallow, so the values
            // themselves are shared. A null source or dest throws.
            System.Collections.Hashtable newhastable = (System.Collections.Hashtable) dest.Clone();

            // This loop assumes every key in source is a string, and any other key type throws
            // InvalidCastException. Where a key appears in both tables, source wins. For example,
            // source {a:1} merged with dest {a:2, b:3} gives {a:1, b:3}.
            foreach (string key in source.Keys)
            {
                if (newhastable.Contains(key))
                    newhastable[key] = source[key];
                else
                    newhastable.Add(key, source[key]);
            }

            return newhastable;
        }
    }
}
