using System;
using CYVETO.CYVETOFramework.Exceptions;
using System.Data;
using System.Collections;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using CYVETO.Sys;

namespace CYVETO.WinControls.Custom
{
    /// <summary>
    /// Global cache. Caches whole database tables. Checks versions.
    /// </summary>
    public class CiselnikCacheTabulky
    {
        /// <summary>
        /// Global cache is defined here.
        /// </summary>
        private static Hashtable seznamTabulek = null;

        /// <summary>
        /// Cache of table objects. Takes its context from server.
        /// </summary>
        private static System.Data.DataView cacheSeznamObjektuZeServeru = null;
        /// <summary>
        /// Number of seconds between version cache reloads.
        /// </summary>
        private static int intervalPrenacteni = -10;
        /// <summary>
        /// Date of last version load on server.
        /// </summary>
        private static DateTime posledniNacteni = DateTime.Now.AddHours(-1);

        public CiselnikCacheTabulky()
        {
        }

        //Smaži celou cache.
        public static void SmazCache()
        {
            // The cache is written to disk before it is cleared, so the saved copy holds the last
            // contents.
            UlozCacheNaDisk();

            if (seznamTabulek != null) seznamTabulek.Clear();
        }

        //Je experiment s fyzickym ukladanim cache aplikace na disk.
        //problem dotahovani cache z disku resi metoda NactiCacheZDisku.

        static string getUserIDDir()
        {
            string cacheDir = CYVETO.CYVETOFramework.Session.Current.CUzivatel_id.ToString()
                                + CYVETO.CYVETOFramework.Session.Current.DbName.ToString()
                                    + CYVETO.CYVETOFramework.Session.Current.DbServerName.ToString()
                                    + CYVETO.CYVETOFramework.Session.Current.ServerID.ToString()
                                    + CYVETO.CYVETOFramework.VersionInfo.Aplikace;
            // Turns user ID, database name, database server, server ID and application version
            // into one folder name, so a change in any of them leads to a different cache folder
            // and never mixes data from another user, database or build.
            cacheDir = cacheDir.GetHashCode().ToString();
            return cacheDir;
        }

        public static bool UkladatCacheNaDisk(CYVETO.CYVETOFramework.DBGuid sessionId)
        {
            bool back = false;
            if (!CYVETO.CYVETOFramework.Session.IsWebSestavy)
            {
                // Every check of the setting also prunes old cache folders, so both saving and
                // loading trigger cleanup.
                OdmazniStarouCache(false);
                string nazev = @"NastaveniAplikace\UkladatCacheNaDisk";
                back = CYVETO.CYVETOFramework.TransparentProxy.AvCompConfigSingl.GetProperty(CYVETO.CYVETOFramework.Session.Current.CUzivatel_id, System.Environment.MachineName, nazev, "false").ToLower() == "true";
            }
            return back;
        }

        /// <summary>
        /// Odmaže ty adresáře v AppCache které nebyli změněny již dva týdny.
        /// </summary>
        /// <param name="vsechny">smazat všechny adresáře bez ohledu na stáří</param>
        public static void OdmazniStarouCache(bool vsechny)
        {
            string cestaAdres = CYVETO.CYVETOFramework.Enviroment.GetAppPath() + @"\" + CYVETO.CYVETOFramework.Enviroment.AdresarKterySeNemaze + @"\AppCache\";
            if (System.IO.Directory.Exists(cestaAdres))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading the info file never fetches external DTDs or entities.
                doc.XmlResolver = null;

                string[] adresare = System.IO.Directory.GetDirectories(cestaAdres);
                foreach (string adresar in adresare)
                {
                    DateTime casAdresare = DateTime.Now;
                    if (System.IO.File.Exists(adresar + @"\DataCache.xml"))
                    {
                        try
                        {
                            doc.Load(adresar + @"\DataCache.xml");
                            // The date is parsed with the current culture, the same way
                            // DateTime.Now was formatted when the info file was written; a folder
                            // whose info file cannot be read or parsed is deleted in the catch
                            // below.
                            casAdresare = Convert.ToDateTime(doc.GetElementsByTagName("cacheProgramuCYVETO")[0].Attributes["datum"].Value);

                            // A folder is kept for 14 days after its last save, e.g. saved on the
                            // 1st, it is deleted from the 15th on; vsechny deletes it regardless
                            // of age.
                            if (casAdresare.AddDays(14) < DateTime.Now || vsechny)
                                System.IO.Directory.Delete(adresar, true);
                        }
                        catch (Exception exp)
                        {
                            CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exp, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                            //pokud došlo k chybì patrnì je na tom nìco patnì, adresar smazu.
                            System.IO.Directory.Delete(adresar, true);
                        }

                    }
                }
            }
        }

        //*********************************************
        //nacist cache z disku zpátky do hashtable.
        //*********************************************
        public static void NactiCacheZDisku()
        {
            CekaciOknoProgress cek = null;
            try
            {
                bool ukladat = CiselnikCacheTabulky.UkladatCacheNaDisk(CYVETO.CYVETOFramework.Session.Current.ID);
                if (ukladat)
                {
                    AvTrace.WriteToTrace("Begin NactiCacheZDisku", null, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
                    string cacheDir = getUserIDDir();
                    string cesta = CYVETO.CYVETOFramework.Enviroment.GetAppPath() + @"\" + CYVETO.CYVETOFramework.Enviroment.AdresarKterySeNemaze;
                    cesta = cesta + @"\AppCache\" + cacheDir + @"\DataCache.cmp";

                    if (System.IO.File.Exists(cesta))
                    {
                        // Loading replaces the whole in-memory cache, so it only makes sense
                        // before anything else has been cached in this session.
                        seznamTabulek = new Hashtable();
                        System.IO.FileStream fs = System.IO.File.OpenRead(cesta);
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, buffer.Length);
                        fs.Close();
                        string uncompressed = CYVETO.CYVETOFramework.Compression.TextDecompress(buffer);

                        // The declaration, line breaks and root tags written by UlozCacheNaDisk
                        // are stripped so that only the per-table fragments remain before
                        // splitting.
                        uncompressed = uncompressed.Replace(@"<?xml version=""1.0""?>", "");
                        uncompressed = uncompressed.Replace("\r\n", "");
                        uncompressed = uncompressed.Replace("<root>", "");
                        uncompressed = uncompressed.Replace("</root>", "");
                        char oddelovac = Convert.ToChar(17);
                        XmlDocument doc = new XmlDocument();
                        XmlElement element = doc.CreateElement("pom");
                        // Each saved table ends with "</jedenCache>", which is swapped for
                        // character 17 and used as the split point; the trailing text after the
                        // last table gives a final fragment that is skipped by the length check
                        // below.
                        string[] jsouTabulky = uncompressed.Replace("</jedenCache>", oddelovac.ToString()).Split(oddelovac);
                        cek = new CekaciOknoProgress("Probíhá načítání cache z disku.", jsouTabulky.Length);
                        cek.ShowMe();
                        foreach (string fragment in jsouTabulky)
                        {
                            cek.IncValue();
                            if (fragment.Length > 0)
                            {
                                // The header is read by cutting the fragment at its first '>' and
                                // closing it as an empty element, so it can be parsed alone; this
                                // relies on the header written by SerializujSeDoXML being the
                                // first tag of each fragment.
                                string start = fragment.Substring(0, fragment.IndexOf(">")) + " />";
                                element.InnerXml = start;
                                string kID = element.ChildNodes[0].Attributes["kratkeID"].Value;
                                int ver = Convert.ToInt32(element.ChildNodes[0].Attributes["verze"].Value);
                                int verZtabulky = CiselnikCacheTabulky.zjistiVerzi(kID);
                                // Only tables whose saved version equals the current server
                                // version are loaded; stale tables are dropped here, so after a
                                // server-side change the table is fetched again.
                                if (verZtabulky == ver)
                                {
                                    cek.CurrentProgressItemText = kID;
                                    string jaZnovu = fragment.Substring(fragment.IndexOf(">") + 1);
                                    jaZnovu = jaZnovu.Replace("</jedenCache>", "");
                                    string fin = jaZnovu;
                                    // The declaration was stripped from the whole file above, so
                                    // it is put back in front of each table's DataSet XML before
                                    // deserializing.
                                    fin = "<?xml version=\"1.0\"?>" + fin;
                                    XmlSerializer xmlSer = new XmlSerializer(typeof(DataSet));
                                    byte[] buf = System.Text.Encoding.UTF8.GetBytes(fin);
                                    MemoryStream stream = new MemoryStream(buf);
                                    DataSet dats = ((DataSet)xmlSer.Deserialize(stream));
                                    jedenCache jedenNovy = new jedenCache(element.ChildNodes[0].Attributes["id"].Value,
                                                                         kID, dats.Tables[0].Copy(),
                                                                         element.ChildNodes[0].Attributes["where"].Value,
                                                                         element.ChildNodes[0].Attributes["addParams"].Value,
                                                                         ver);

                                    // Hashtable.Add throws on a duplicate key; that exception goes
                                    // to the outer catch, which logs it and ends the load with the
                                    // tables added so far.
                                    seznamTabulek.Add(jedenNovy.ObjektID, jedenNovy);
                                }
                            }
                        }
                    }
                    AvTrace.WriteToTrace("End NactiCacheZDisku", null, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
                }
            }
            catch (Exception eExp)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(eExp, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
            finally
            {
                if (cek != null) cek.Close();
            }
        }

        //*********************************************
        //Ulozit cache na disk klienta.
        //*********************************************
        public static void UlozCacheNaDisk()
        {
            try
            {
                bool ukladat = CiselnikCacheTabulky.UkladatCacheNaDisk(CYVETO.CYVETOFramework.Session.Current.ID);
                if (ukladat)
                {
                    AvTrace.WriteToTrace("Begin UlozCacheNaDisk", null, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
                    // Nothing is written without a cache or without a valid session ID, since the
                    // folder name and trace need the session.
                    if ((seznamTabulek != null) && (!CYVETO.CYVETOFramework.Session.Current.ID.IsNull))
                    {
                        string cacheDir = getUserIDDir();
                        string cesta = CYVETO.CYVETOFramework.Enviroment.GetAppPath() + @"\" + CYVETO.CYVETOFramework.Enviroment.AdresarKterySeNemaze;
                        cesta += @"\AppCache";
                        if (!System.IO.Directory.Exists(cesta)) System.IO.Directory.CreateDirectory(cesta);
                        cesta = cesta + @"\" + cacheDir;
                        if (!System.IO.Directory.Exists(cesta)) System.IO.Directory.CreateDirectory(cesta);

                        StringBuilder obsah = new StringBuilder();
                        obsah.Append(@"<?xml version=""1.0""?>");
                        obsah.Append("<root>");

                        IDictionaryEnumerator nami = seznamTabulek.GetEnumerator();
                        while (nami.MoveNext())
                        {
                            string key = nami.Key.ToString();
                            jedenCache jedny = (jedenCache)nami.Value;
                            obsah.Append(jedny.SerializujSeDoXML());
                        }
                        obsah.Append("</root>");
                        System.IO.FileStream fs = System.IO.File.Create(cesta + @"\DataCache.cmp");
                        byte[] buffer = CYVETO.CYVETOFramework.Compression.TextCompress(obsah.ToString());
                        fs.Write(buffer, 0, buffer.Length);
                        fs.Close();


                        // The info file is written after the data file; its date is what
                        // OdmazniStarouCache uses to decide the folder's age.
                        if (System.IO.File.Exists(cesta + @"\DataCache.xml"))
                            System.IO.File.Delete(cesta + @"\DataCache.xml");

                        System.IO.StreamWriter fs2 = System.IO.File.CreateText(cesta + @"\DataCache.xml");
                        fs2.WriteLine("<info>");
                        fs2.WriteLine("<!-- Toto je informační soubor k souboru DataCache.cmp aplikace LanbeVan -->");
                        // The attribute name "datum" and element name must match what
                        // OdmazniStarouCache reads.
                        fs2.WriteLine(string.Format("<cacheProgramuCYVETO datum=\"{0}\" idserveru=\"{1}\" appverze=\"{2}\" />", DateTime.Now, (CYVETO.CYVETOFramework.Session.Current.ServerID).ToString(), CYVETO.CYVETOFramework.VersionInfo.Aplikace));
                        fs2.WriteLine("</info>");
                        fs2.Close();
                    }
                    AvTrace.WriteToTrace("End UlozCacheNaDisk", null, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
                }
            }
            catch (Exception eExp)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(eExp, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
        }

        //*********************************************
        //ULOZIT DO CACHE
        //*********************************************
        public static void UlozDoCache(string objektID, string dalsiID, DataTable table, string where, Hashtable addParams)
        {
            if (table != null)
            {
                if (seznamTabulek == null) seznamTabulek = new Hashtable();
                lock (seznamTabulek)
                {
                    //zjistím si nejdøíve jaké má aktuální objekt verze.
                    int verze = CiselnikCacheTabulky.zjistiVerzi(objektID);

                    string dalsiIDzWhereClauseEtc = jedenCache.GetDalsiID(addParams, where);
                    dalsiID += dalsiIDzWhereClauseEtc;

                    // najdiItemVCache removes an entry with the same key but different where,
                    // parameters or version, so after a null result the Add below does not hit a
                    // duplicate key.
                    if (CiselnikCacheTabulky.najdiItemVCache(objektID + dalsiID, where, addParams, verze) == null)
                    {
                        jedenCache object_new = new jedenCache(objektID, dalsiID, table.Copy(), where, addParams, verze);
                        seznamTabulek.Add(objektID + dalsiID, object_new);
                    }
                }
            }
            else
            {
                if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
                {
                }
            }
        }

        /// <summary>
        /// Zjistí aktuální verzi daného objektu z cache.
        /// </summary>
        /// <param name="objektID">id objektu, jehož verze se mají zjistit.</param>
        /// <returns>int verzi objektu</returns>
        private static int zjistiVerzi(string objektID)
        {
            int verze = 0;
            CiselnikCacheTabulky.synchronizujVerzi();
            lock (cacheSeznamObjektuZeServeru)
            {
                int index = -1;
                try
                {
                    if (CiselnikCacheTabulky.cacheSeznamObjektuZeServeru == null) throw new OnlyInformationException("Objekt CiselnikCacheTabulky.cacheSeznamObjektuZeServeru je null.");
                    if (CiselnikCacheTabulky.cacheSeznamObjektuZeServeru.Table != null)
                        index = CiselnikCacheTabulky.cacheSeznamObjektuZeServeru.Find(objektID);
                }
                catch (Exception exp)
                {
                    if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
                        CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exp, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                }

                if (index != -1)
                {//v DataView membersList
                    // An object the server does not list keeps version 0.
                    verze = System.Convert.ToInt32(CiselnikCacheTabulky.cacheSeznamObjektuZeServeru[index]["verze"]);
                }
            }
            return verze;
        }

        /// <summary>
        /// Vynutí pøenaètení cached objektù v dalším volání zjišování verze. Pou¾ívá to napøíklad monitor, aby se mu hned zjistily všechny zmìny.
        /// </summary>
        public static void VynutPrenacteniCache()
        {
            // With an interval of -10 seconds this sets the last load 20 seconds back, which is
            // older than the 10 second limit, so the next version check always goes to the server.
            posledniNacteni = DateTime.Now.AddSeconds(2 * intervalPrenacteni);
        }
        /// <summary>
        /// Tato metoda synchronizuje aktuální verze tabulek s ciselníky na serveru. Neøeší pøenos samotných tabulek.
        /// </summary>
        private static void synchronizujVerzi()
        {
            if (CiselnikCacheTabulky.cacheSeznamObjektuZeServeru == null) CiselnikCacheTabulky.cacheSeznamObjektuZeServeru = new System.Data.DataView();
            lock (cacheSeznamObjektuZeServeru)
            {
                // intervalPrenacteni is negative, so this is true when the last load is more than
                // 10 seconds old; the initial value of one hour ago forces a load on first use.
                if (posledniNacteni < DateTime.Now.AddSeconds(intervalPrenacteni))
                {//Pokud poslední synchronizace s ciselníky pøesáhla danou dobu, udìláme ji znovu
                    //jendoduchým, leè spolehlivým ukazatelem má být souèet všech verzí, øeší manipulace 
                    //v tabulce i na serveru
                    int sumVerzi = -1;
                    if (CiselnikCacheTabulky.cacheSeznamObjektuZeServeru != null && CiselnikCacheTabulky.cacheSeznamObjektuZeServeru.Count != 0)
                    {
                        foreach (DataRowView row in CiselnikCacheTabulky.cacheSeznamObjektuZeServeru)
                            sumVerzi += (int)row["verze"];
                    }

                    DataTable server = CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.GetSeznamObjektu(sumVerzi);
                    // If the server returns null, the old view and timestamp stay, so the next
                    // call tries again.
                    if (server != null)
                    {
                        //pokud by se nìkdo probíjel i do zpìt pøi naètení cache, zablokuji ji.
                        lock (cacheSeznamObjektuZeServeru)
                        {
                            CiselnikCacheTabulky.cacheSeznamObjektuZeServeru = new System.Data.DataView(server);
                            // DataView.Find searches the sort column, so objektID must be the sort
                            // key for zjistiVerzi to work.
                            CiselnikCacheTabulky.cacheSeznamObjektuZeServeru.Sort = "objektID";
                            posledniNacteni = System.DateTime.Now;
                        }
                    }
                }
            }

        }


        /// <summary>
        /// Vratí kopii tabulky (pokud tedy je v cache <i>verzovacího úložiště</i> zmínìné.
        /// </summary>
        /// <param name="objektID">Identifikaèní øetìzec cachovaného objektu</param>
        /// <param name="where">select filter, jde o dílèí èást identifikátoru, nesmí být muší být null. 
        /// (Metoda registruje pouze objekty, které mají pøidělený tento identifikátor.)</param>
        /// <param name="addParams">Další parametry pro identifikci objektu. Dílèí èást identifikátoru.</param>
        /// <returns>null pokud v cache není nebo DataTable</returns>
        public static DataTable VratZCache(string objektID, string dalsiID, string where, Hashtable addParams)
        {
            DataTable tabulka = null;
            if (seznamTabulek == null) seznamTabulek = new Hashtable();
            //zjistím si nejdøíve jaka má aktuálně daný objekt mít verze.
            int verze = zjistiVerzi(objektID);

            string dalsiIDzWhereClauseEtc = jedenCache.GetDalsiID(addParams, where);
            dalsiID += dalsiIDzWhereClauseEtc;

            jedenCache objekt = najdiItemVCache(objektID + dalsiID, where, addParams, verze);
            if (objekt != null)
            {
                // A copy is returned so callers cannot change the cached table.
                tabulka = objekt.Tabulka.Copy();
            }
            return tabulka;
        }

        /// <summary>
        /// Metoda hledá na základì zadaných parametru objekt v cache, která odpovídá zadaným parametrùm.
        /// </summary>
        /// <param name="objektID">id cachovaného objektu.</param>
        /// <param name="where">parametr where</param>
        /// <param name="addParams">hashtable dalších parametrù</param>
        /// <param name="verze">požadovaná verze objektu</param>
        /// <returns>null pokud objekt není v cache pøítomen</returns>
        private static jedenCache najdiItemVCache(string objektID, string where, Hashtable addParams, int verze)
        {
            jedenCache tabulka = null;
            if (seznamTabulek == null) seznamTabulek = new Hashtable();
            Object objek = null;
            lock (seznamTabulek)
            {
                objek = seznamTabulek[objektID];
                if (objek != null)
                {//použiji již pøítomný obsah cache
                    jedenCache cach = (jedenCache)objek;
                    // Parameters are compared as the string built by prevedHashNaString, so two
                    // hashtables match only if they enumerate the same keys and values in the same
                    // order.
                    if (cach.ObjektID == objektID &&
                                                cach.Where == where &&
                                                cach.AddParams == jedenCache.prevedHashNaString(addParams) &&
                                                cach.Verze == verze)
                    {
                        tabulka = cach;
                    }
                    else
                    {
                        seznamTabulek.Remove(objektID);
                    }
                }
            }

            return tabulka;
        }

    }

    internal class jedenCache
    {
        string objektID = null;
        string kratkeID = null;
        System.Data.DataTable tabulka = null;
        string where = "";
        string addParams = null;
        int verze = 0;

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="table">skuteèný obsah - data. MUSÍ být validní tj. nesmí být null</param>
        /// <param name="where">select filter, nesmí být muší být null. Jedná se o identifikátor už kratší verze.</param>
        /// <param name="saddParams">addParams pøevedené na string</param>
        /// <param name="celeID">celý ID cachovaného objektu</param>
        /// <param name="kratkeID">kratký string, bez dalších parametrù</param>
        /// <param name="verze">verze cachovaného objektu - ID poledního zmìneného prvku v tabulce</param>
        public jedenCache(string celeID, string kratkeID, System.Data.DataTable table, string where, string saddParams, int verze)
        {
            this.ObjektID = celeID;
            this.kratkeID = kratkeID;
            this.Tabulka = table;
            // An empty where from the file keeps the field's default of "".
            if (where.Length != 0) this.Where = where;
            this.AddParams = saddParams;
            this.Verze = verze;
        }

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="objektID">èást identifikuje identifikace cachovaného objektu</param>
        /// <param name="dalsiID">èást identifikuje identifikace cachovaného objektu, where, addParams, cache verze, atd</param>
        /// <param name="table">skuteèný obsah - data. MUSÍ být validní tj. nesmí být null</param>
        /// <param name="where">select filter, nesmí být muší být null. Jedná se o identifikátor už kratší verze.</param>
        /// <param name="addParams">addParams</param>
        /// <param name="verze">verze cachovaného objektu - ID poledního zmìneného prvku v tabulce</param>
        public jedenCache(string objektID, string dalsiID, System.Data.DataTable table, string where, System.Collections.Hashtable addParams, int verze)
        {
            this.ObjektID = objektID + dalsiID;
            this.kratkeID = objektID;
            this.Tabulka = table;
            this.Where = where;
            this.AddParams = jedenCache.prevedHashNaString(addParams);
            this.Verze = verze;
        } //konstruktor

        // id objektu v cache až s kompletním where

        public string ObjektID
        {
            get { return objektID; }
            set { objektID = value; }
        }

        //id jakoby bez where pointru
        public string KratkeID
        {
            get { return kratkeID; }
            set { kratkeID = value; }
        }

        public System.Data.DataTable Tabulka
        {
            get { return tabulka; }
            set { tabulka = value; }
        }

        public string Where
        {
            get { return where; }
            set { where = value; }
        }

        /// <summary>
        /// Generuje doplòující objekt id cachovaného objektu. Do tohoto id nepatøí adtl parametry, které se musí kontrolovat.
        /// </summary>
        /// <param name="addp">addParams</param>
        /// <param name="where">where</param>
        /// <returns>object id</returns>
        public static string GetDalsiID(Hashtable addp, string where)
        {
            // The suffix only tells whether a where clause and parameters were given, not their
            // values; entries that differ only in those values share one key and replace each
            // other through najdiItemVCache.
            string id = "_nW";//Not Where
            if (where != null) id = "_W";
            if (addp != null) id += "_Hash";
            return id;
        }

        public string AddParams
        {
            get { return addParams; }
            set { addParams = value; }
        }

        public int Verze
        {
            get { return verze; }
            set { verze = value; }
        }

        //*********************************************
        //Převede hashtable parametrů na řetězec.
        //*********************************************
        internal static string prevedHashNaString(System.Collections.Hashtable hash)
        {
            string res = "";
            if (hash != null)
            {
                System.Collections.IDictionaryEnumerator ie = hash.GetEnumerator();
                while (ie.MoveNext())
                {
                    // A null parameter value cannot be turned into the identifier and raises an
                    // exception.
                    if (ie.Value == null) throw new Exception("Při převodu parametrů na identifikátor byla nalezena hodnota null. Klíč: " + ie.Key.ToString());
                    // Example: keys a=1 and b=2 give "a|1||b|2||"; a null or empty table gives "".
                    res += ie.Key.ToString() + "|" + ie.Value.ToString() + "||";
                }
            }
            return res;
        }
        //serializace do xml stringu - jedna cachovaná tabulka.
        internal string SerializujSeDoXML()
        {

            StringBuilder result = new StringBuilder();
            // NactiCacheZDisku reads these attributes back by name, and the header must end at the
            // first '>' of the fragment.
            result.Append(string.Format(@"<jedenCache id=""{0}"" where=""{1}"" addParams=""{2}"" verze=""{3}"" kratkeID=""{4}"">" + "\r\n", this.objektID, System.Security.SecurityElement.Escape(this.where), System.Security.SecurityElement.Escape(this.addParams), this.verze, this.kratkeID));
            XmlSerializer xmlSer = new XmlSerializer(typeof(DataSet));
            DataSet set = new DataSet();
            set.Tables.Add(this.tabulka.Copy());
            MemoryStream outStream = new MemoryStream();
            xmlSer.Serialize(outStream, set);
            string xml = Encoding.UTF8.GetString(outStream.ToArray()).TrimStart('\uFEFF');
            // The declaration is removed because the file carries a single one at its start.
            xml = xml.Replace(@"<?xml version=""1.0""?>", "");
            result.Append(xml);
            // This closing tag is the marker NactiCacheZDisku splits the file on.
            result.Append("\r\n</jedenCache>\r\n");
            return result.ToString();
        }
    } //class

} //namespace
