/*
 * Reads and writes per-user configuration rows in the cXmlConfig table, each keyed by user id, an
 * optional pcname and a backslash-separated kod path. Reads go through cBaseDataCommunication
 * queries with string filters escaped by sqlText and sqlLike, and writes go through one
 * cXmlConfig_New object per row. Saving a table first looks up each row's key to split it into
 * inserts and updates. Guid.Empty stands for the default user, and several methods map a null user
 * id to it. The bulk methods copy, replace or patch settings for many target users and collect
 * each target's failure without stopping, while PrevedStaryConfigDoDB imports an AvConfig.xml file
 * by walking its UserArea tree recursively into rows.
 */
using System;

using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using System.Data;

using CYVETO.LanbeVan;
using CYVETO.CYVETOFramework.Attribute;
using System.Collections;

using System.Xml;
using System.Threading;

namespace CYVETO.CYVETOFramework.XMLConfig
{
    /// <summary>
    /// Holds no instance fields, so each method works only from its arguments and the database.
    /// </summary>
    [ServerSideAttribute(ServerMode.ServerModeSingl)]
    class cXmlConfig_NewSingl : cBaseForSingl
    {
        //konstruktor
        public cXmlConfig_NewSingl()
        {           
        }

        //zdvoji apostrofy v hodnote vkladane do SQL filtru
        private static string sqlText(string hodnota)
        {
            // Doubles each apostrophe so the value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null stays null and formats as an empty literal.
            return hodnota == null ? null : hodnota.Replace("'", "''");
        }

        //zdvoji apostrofy a zneplatni zastupne znaky v hodnote vkladane do LIKE
        private static string sqlLike(string hodnota)
        {
            // Escapes [ first so the brackets added for % and _ are not escaped a second time;
            // e.g. a_b[1]% becomes a[_]b[[]1][%], which LIKE then matches literally.
            return hodnota == null ? null : sqlText(hodnota).Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
        }

        //provede select pro daneho uzivatele a vrati data v datatable
        [MethodSinglAttribute]
        public DataTable VratNastaveniUzivatele(DBGuid sId, DBGuid cUzivatel_id)
        {
            // Matches every row of the user, whatever its pcname and kod.
            string filtr = string.Format(" cUzivatel_id='{0}' ", cUzivatel_id);
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cXmlConfig", sId, filtr);

            return dt;
        }

        [MethodSinglAttribute]
        public DataTable VratNastaveniDefaultUzivatele(DBGuid sId)
        {
            // Guid.Empty is the id under which the default user's rows are stored (see
            // zalozUzivatele), so this returns the default user's settings.
            return VratNastaveniUzivatele(sId, Guid.Empty.ToString());
        }

        //ulozi data pro daneho uzivatele(zda jde o update nebo insert pouze otestuje v teto metode)
        [MethodSinglAttribute]
        public void UlozNastaveniUzivatele(DBGuid sId, DataTable dtNastaveni)
        {
            // Null or empty input saves nothing; the table needs id, cUzivatel_id, pcname, kod and
            // hodnota columns, since each row's id is rewritten below.
            if (dtNastaveni != null &&
                dtNastaveni.Rows.Count > 0)
            {
                DataTable insertTable = null;
                DataTable updateTable = null;
                DataTable dt = null;

                foreach (DataRow row in dtNastaveni.Rows)
                {
                    // Looks up the stored row with the same user, pcname and kod; an empty pcname
                    // is matched as NULL, so a null and an empty pcname count as the same key.
                    dt = cBaseDataCommunication.VratTabulkuZSQL("cXmlConfig", sId, string.Format(" cUzivatel_id='{0}' and pcname{1} and kod='{2}' ", sqlText(row["cUzivatel_id"].ToString()), String.IsNullOrEmpty(row["pcname"].ToString()) ? " is null" : "='" + sqlText(row["pcname"].ToString()) + "'", sqlText(row["kod"].ToString())));
                    // The first lookup result supplies the column schema for both the insert and
                    // the update table; Clone copies the structure without rows.
                    if (insertTable == null)
                    {
                        insertTable = dt.Clone();
                        updateTable = dt.Clone();
                    }
                    // An existing key gets its stored id so the update path reloads that row,
                    // while a new key has its id cleared and goes to the insert path.
                    if (dt.Rows.Count > 0)
                    {
                        row["id"] = dt.Rows[0]["id"];
                        updateTable.ImportRow(row);
                    }
                    else
                    {
                        row["id"] = DBNull.Value;
                        insertTable.ImportRow(row);
                    }

                }
                // Hands both split tables to the overload below, which does the actual saving.
                UlozNastaveniUzivatele(sId, insertTable, updateTable);
            }
            
        }

        //ulozi data pro daneho uzivatele(zda jde o update nebo insert pouze otestuje v teto metode)
        [MethodSinglAttribute]
        public void UlozNastaveniUzivatele(DBGuid sId, DataTable vlozene, DataTable zmenene)
        {
            // Nothing is written while AvTrace.BezimBezDatabaze is set.
            if (!AvTrace.BezimBezDatabaze)
            {

                cXmlConfig_New config;
                if (vlozene != null)
                {
                    // Each inserted row becomes a new cXmlConfig_New filled from the row's user,
                    // kod, hodnota and pcName and saved on its own, so an exception stops the
                    // remaining rows.
                    foreach (DataRow row in vlozene.Rows)
                    {
                        config = new cXmlConfig_New(sId);
                        config.CUzivatel_id = row["cUzivatel_id"].ToString();
                        config.Kod = row["kod"].ToString();
                        config.Hodnota = row["hodnota"].ToString();
                        config.Pcname = row["pcName"].ToString();

                        try
                        {
                            config.ServerSave();
                        }
                        catch (System.Data.SqlClient.SqlException ex)
                        {
                            // A SqlException whose message names the unique index on user, kod and
                            // pcname is rethrown as OnlyErrorLogException carrying the key and
                            // value; any other SqlException is rethrown unchanged.
                            if (ex.Message.IndexOf("IX_UNQ_cXmlConfig$cUzivatel_id$kod$pcname") == -1) throw;
                            throw new Exceptions.OnlyErrorLogException("UlozNastaveniUzivatele: cXmlConfig_New: INSERT: key: " + config.Kod.ToString() + " value: " + config.Hodnota.ToString());
                        }
                    }
                }
                if (zmenene != null)
                {
                    foreach (DataRow row in zmenene.Rows)
                    {
                        config = new cXmlConfig_New(sId);
                        // Without an id the row is filled the same way as an insert; with one, the
                        // stored row is loaded first so only hodnota is changed.
                        if (String.IsNullOrEmpty(row["id"].ToString()))
                        {
                            config.CUzivatel_id = row["cUzivatel_id"].ToString();
                            config.Kod = row["kod"].ToString();
                            config.Pcname = row["pcName"].ToString();
                        }
                        else
                        {
                            config.ServerLoad(row["id"].ToString());
                        }
                        config.Hodnota = row["hodnota"].ToString();

                        try
                        {
                            config.ServerSave();
                        }
                        catch (System.Data.SqlClient.SqlException ex)
                        {
                            if (ex.Message.IndexOf("IX_UNQ_cXmlConfig$cUzivatel_id$kod$pcname") == -1) throw;
                            throw new Exceptions.OnlyErrorLogException("UlozNastaveniUzivatele: cXmlConfig_New: UPDATE: key: " + config.Kod.ToString() + " value: " + config.Hodnota.ToString());
                        }
                    }
                }
            }
        }

        //provede select pro daneho uzivatele a vrati data v datatable - vetsinou jde o vetev stromu
        [MethodSinglAttribute]
        public DataTable VratSeznamNastaveni(DBGuid sId, string cUzivatel_id, string FullNodePath)
        {



            // Exact match on user and kod, across every pcname.
            string filtr = string.Format(" cUzivatel_id='{0}' and kod='{1}' ", sqlText(cUzivatel_id), sqlText(FullNodePath));
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cXmlConfig", sId, filtr);

            return dt;
        }

        //provede select pro daneho uzivatele a vrati data v datatable - vetsinou jde o vetev stromu
        public DataTable VratSeznamNastaveniSPodrizenyma(DBGuid sId, string cUzivatel_id, string FullNodePath)
        {
            // Appends a trailing backslash so the LIKE finds only descendants: for A\B the filter
            // is kod='A\B' or kod like 'A\B\%', which matches A\B and A\B\C but not A\BC. A null
            // or empty path gives like '%', matching every kod of the user.
            string uzel = String.IsNullOrEmpty(FullNodePath) || FullNodePath.EndsWith("\\") ? FullNodePath : FullNodePath + "\\";
            string filtr = string.Format(" cUzivatel_id='{0}' and (kod='{1}' or kod like '{2}%') ", sqlText(cUzivatel_id), sqlText(FullNodePath), sqlLike(uzel));
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cXmlConfig", sId, filtr);

            return dt;
        }

        //vrati id zaznamu pro danou polozku
        [MethodSinglAttribute]
        public DBGuid VratIDZaznamu(DBGuid sId, string cUzivatel_id, string pcname, string kod)
        {
            // Starts as a null DBGuid, which is what the method returns when no row matches.
            DBGuid vrat = (DBGuid)(string)null;
            // Uses the same key filter as the table save; if several rows match, the first one's
            // id is returned.
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cXmlConfig", sId, string.Format(" cUzivatel_id='{0}' and pcname{1} and kod='{2}' ", sqlText(cUzivatel_id), String.IsNullOrEmpty(pcname) ? " is null" : "='" + sqlText(pcname) + "'", sqlText(kod)));

            if (dt.Rows.Count > 0)
                vrat = dt.Rows[0]["id"].ToString();

            return vrat;
        }
        //hromadn smaze data v databazi
        [MethodSinglAttribute]
        public void SmazNastaveni(DBGuid sId, DataTable deleted)
        {
            if (!AvTrace.BezimBezDatabaze)
            {

                cXmlConfig_New config;

                // The table must not be null and needs an id column; each row is reloaded by id
                // and hard-deleted one at a time.
                foreach (DataRow row in deleted.Rows)
                {
                    config = new cXmlConfig_New(sId);
                    config.ServerLoad(row["id"].ToString());
                    config.ServerHardDelete(config.ID);
                }
            }
        }

        //hromadn smaze uzivatele v databazi
        [MethodSinglAttribute]
        public void SmazNastaveni(DBGuid sId, DBGuid cUzivatel_id)
        {

            // A null user id means the default user, stored as Guid.Empty.
            if (cUzivatel_id.IsNull)
                cUzivatel_id = (DBGuid)Guid.Empty;

            Hashtable parametry = new Hashtable();
            parametry.Add("cUzivatel_id", cUzivatel_id.ToGuid());
            // Runs the stored procedure dsp_cXmlConfig_delete with the user id as its only
            // parameter; the replace and copy methods below run this before inserting a user's new
            // settings.
            cBaseDataCommunication.SpustSQLProceduru(null, "dsp_cXmlConfig_delete", sId, null, parametry);

        }

        //hromadn smaze nastaveni a vrati smazan zaznamy
        [MethodSinglAttribute]
        public DataTable SmazNastaveni(DBGuid sId, DBGuid cUzivatel_id, string kod)
        {
            if (cUzivatel_id.IsNull)
                cUzivatel_id = (DBGuid)Guid.Empty;

            // Selects kod together with all its descendants for the user, deletes them by id, and
            // returns the selected rows so the caller sees what was removed.
            DataTable dt = VratSeznamNastaveniSPodrizenyma(sId, cUzivatel_id.ToString(), kod);
            SmazNastaveni(sId, dt);

            return dt;
        }

        //jde o testovani zda se na agendu vztahuji nejake nastaveni    
        [MethodSinglAttribute]
        public Boolean MaUzivatelNastaveni(DBGuid sId, DBGuid cUzivatel_id)
        {
            if (cUzivatel_id.IsNull)
                cUzivatel_id = (DBGuid)Guid.Empty;

            // True when the user has at least one row of any kod.
            DataTable dt = VratNastaveniUzivatele(sId, cUzivatel_id);
            return dt != null && dt.Rows.Count > 0;
        }


        //doplni potrebne chybejici sloupce
        private void doplnSloupce(DataTable dtNastaveni)
        {
            // Makes sure the id and cUzivatel_id columns exist and hold DBNull in every row, so a
            // caller can stamp a new user on rows that came from elsewhere; null input is left
            // alone.
            if (dtNastaveni != null)
            {
                if (dtNastaveni.Columns.Contains("id"))
                {
                    foreach (DataRow row in dtNastaveni.Rows)
                    {
                        row["id"] = DBNull.Value;
                    }
                }
                else
                    dtNastaveni.Columns.Add("id", typeof(Guid));

                if (dtNastaveni.Columns.Contains("cUzivatel_id"))
                {
                    foreach (DataRow row in dtNastaveni.Rows)
                    {
                        row["cUzivatel_id"] = DBNull.Value;
                    }
                }
                else
                    dtNastaveni.Columns.Add("cUzivatel_id", typeof(Guid));


            }
        }

        //todle nastaveni se promitne celym adresarum
        [MethodSinglAttribute]
        public void NahradNastavUzivateleNastavJinehoUziv(DBGuid sId, DBGuid cUzivatel_id_zdroj, DBGuid cUzivatel_id_cil)
        {

            // Null source or target ids both fall back to the default user.
            if (cUzivatel_id_zdroj.IsNull)
                cUzivatel_id_zdroj = (DBGuid)Guid.Empty;

            if (cUzivatel_id_cil.IsNull)
                cUzivatel_id_cil = (DBGuid)Guid.Empty;

            //nacteme si data od zdrojoveho uziv
            DataTable dtNastaveni = VratNastaveniUzivatele(sId, cUzivatel_id_zdroj);

            //nahradime zdrojoveho uziv za aktualni
            if (dtNastaveni != null &&
                dtNastaveni.Rows.Count > 0)
            {
                // Only the in-memory rows are retargeted. They were read before the target's rows
                // are deleted below, so copying a user onto itself keeps its settings. They are
                // then passed as the inserted table, so each row is inserted for the target
                // without a key lookup.
                foreach (DataRow row in dtNastaveni.Rows)
                    row["cUzivatel_id"] = cUzivatel_id_cil.ToGuid();
            }

            //smazeme nastaveni aktualniho uzivatele
            SmazNastaveni(sId, cUzivatel_id_cil);

            //ulozime nova nastaveni
            if (dtNastaveni != null &&
                dtNastaveni.Rows.Count > 0)
                UlozNastaveniUzivatele(sId, dtNastaveni, null);
        }

        //provede smazani a nastaveni konfigu pro uzivatele dtNastaveni obsahuje nastaveni v ramci stromu - tato metoda muzeme naplnit bitmapu konkretne nastavenymi konfigu klice (a hodnoty) pro agendu
        [MethodSinglAttribute]
        public void NahradNastaveniUzivatele(DBGuid sId, DataTable dtNastaveni, DBGuid cUzivatel_id)
        {
            // A null user id replaces the default user's settings.
            if (cUzivatel_id.IsNull)
                cUzivatel_id = (DBGuid)Guid.Empty;

            // Clears ids and user ids, then stamps the target user on every row.
            doplnSloupce(dtNastaveni);
            if (dtNastaveni != null &&
                dtNastaveni.Rows.Count > 0)
            {
                foreach (DataRow row in dtNastaveni.Rows)
                    row["cUzivatel_id"] = cUzivatel_id.ToGuid();
            }

            // Deletes all of the user's stored rows, then inserts every given row as new; a null
            // or empty table leaves the user with nothing saved.
            SmazNastaveni(sId, cUzivatel_id);
            if (dtNastaveni != null &&
                dtNastaveni.Rows.Count > 0)
                UlozNastaveniUzivatele(sId, dtNastaveni, null);

        }

        //todle nastaveni se promitne uzivatelum
        [MethodSinglAttribute]
        public CYVETO.CYVETOFramework.TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection NastaveniUzivateleUzivatelum(DBGuid cUzivatel_id_zdroj, Hashtable ciloviUzivatele, Boolean pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, DBGuid sId, ExceptionCollection exCollection)
        {

            if (cUzivatel_id_zdroj.IsNull)
                cUzivatel_id_zdroj = (DBGuid)Guid.Empty;

            // Reports whether the logged-in user was among the targets that got changed.
            Boolean vratNalezeno = false;
            DataRow rowNew; ;
            DataTable dtResult = new DataTable();
            // A single column named by one space holds the display text of each changed target.
            dtResult.Columns.Add(" ");
            int pocetUspesnych = 0;
            string vratMultilineHlaska = "";
            int poradi = 1;

            // ciloviUzivatele maps each target user id (the key) to the text shown for it (the
            // value).
            foreach (DictionaryEntry de in ciloviUzivatele)
            {
                try
                {
                    Boolean ok = false;

                    // With pouzeAlespon1PrihlUzivatelum set, only targets that already have at
                    // least one setting are changed; the others are skipped without any entry.
                    if (pouzeAlespon1PrihlUzivatelum)
                        if (MaUzivatelNastaveni(sId, de.Key.ToString()))
                            ok = true;

                    if (ok || !pouzeAlespon1PrihlUzivatelum)
                    {
                        NahradNastavUzivateleNastavJinehoUziv(sId, cUzivatel_id_zdroj, de.Key.ToString());
                        pocetUspesnych++;

                        // Compares the id strings case-insensitively.
                        if (de.Key.ToString().ToLower() == cUzivatel_id_prihl.ToString().ToLower())
                            vratNalezeno = true;

                        rowNew = dtResult.NewRow();
                        rowNew[" "] = de.Value.ToString();
                        dtResult.Rows.Add(rowNew);
                        // Each changed target adds one CRLF-terminated line, e.g. two targets A
                        // and B give "A\r\nB\r\n".
                        vratMultilineHlaska = vratMultilineHlaska + de.Value.ToString() + "\r\n";
                    }

                }
                catch (Exception ex)
                {
                    // A failure on one target is wrapped with that target's display text and
                    // collected, and the loop goes on; exCollection must not be null when any
                    // target fails.
                    Exceptions.HromadnaZmenaException afterEx = new CYVETO.CYVETOFramework.Exceptions.HromadnaZmenaException(de.Value.ToString(), ex, sId);
                    exCollection.Add(afterEx);

                }
                finally
                {
                    poradi++;
                }
            }


            // The returned object carries the flag, the result table, the same exCollection passed
            // in, the message and the count of changed targets.
            TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection _NH_Bool_DataTable_String_Int = new TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection();
            _NH_Bool_DataTable_String_Int.Nalezeno = vratNalezeno;
            _NH_Bool_DataTable_String_Int.DtResult = dtResult;
            _NH_Bool_DataTable_String_Int.ExCollection = exCollection;
            _NH_Bool_DataTable_String_Int.Hlaska = vratMultilineHlaska;
            _NH_Bool_DataTable_String_Int.PocetUspesnych = pocetUspesnych;
            return _NH_Bool_DataTable_String_Int;
        }

        //todle nastaveni ze souboru se promitne uzivatelum
        [MethodSinglAttribute]
        public CYVETO.CYVETOFramework.TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection NastaveniZeSouboruUzivatelum(DataTable dtNastaveni, Boolean jdeOZmeny, Hashtable ciloviUzivatele, Boolean pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, DBGuid sId, ExceptionCollection exCollection)
        {
            Boolean vratNalezeno = false;
            DataRow rowNew;
            int poradi = 1;
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add(" ");
            int pocetUspesnych = 0;
            string vratMultilineHlaska = "";
            // Prepared once; the same table is then restamped with each target's id and reused for
            // every target.
            doplnSloupce(dtNastaveni);
            foreach (DictionaryEntry de in ciloviUzivatele)
            {
                try
                {
                    // Rows are stamped before the filter check, so a skipped target still leaves
                    // its id in the rows until the next target overwrites it.
                    foreach (DataRow row in dtNastaveni.Rows)
                        row["cUzivatel_id"] = de.Key.ToString();

                    Boolean ok = false;

                    if (pouzeAlespon1PrihlUzivatelum)
                        if (MaUzivatelNastaveni(sId, de.Key.ToString()))
                            ok = true;

                    if (ok || !pouzeAlespon1PrihlUzivatelum)
                    {
                        // With jdeOZmeny each row is upserted by key and the target's other
                        // settings stay; otherwise all of the target's settings are replaced by
                        // the table.
                        if (jdeOZmeny)
                            UlozNastaveniUzivatele(sId, dtNastaveni);
                        else
                            NahradNastaveniUzivatele(sId, dtNastaveni, de.Key.ToString());

                        pocetUspesnych++;

                        if (de.Key.ToString().ToLower() == cUzivatel_id_prihl.ToString().ToLower())
                            vratNalezeno = true;

                        rowNew = dtResult.NewRow();
                        rowNew[" "] = de.Value.ToString();
                        dtResult.Rows.Add(rowNew);
                        vratMultilineHlaska = vratMultilineHlaska + de.Value.ToString() + "\r\n";
                    }
                }
                catch (Exception ex)
                {
                    Exceptions.HromadnaZmenaException afterEx = new CYVETO.CYVETOFramework.Exceptions.HromadnaZmenaException(de.Value.ToString(), ex, sId);
                    exCollection.Add(afterEx);

                }
                finally
                {
                    poradi++;
                }
            }


            TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection _NH_Bool_DataTable_String_Int = new TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection();
            _NH_Bool_DataTable_String_Int.Nalezeno = vratNalezeno;
            _NH_Bool_DataTable_String_Int.DtResult = dtResult;
            _NH_Bool_DataTable_String_Int.ExCollection = exCollection;
            _NH_Bool_DataTable_String_Int.Hlaska = vratMultilineHlaska;
            _NH_Bool_DataTable_String_Int.PocetUspesnych = pocetUspesnych;
            return _NH_Bool_DataTable_String_Int;
        }

        //todle nastaveni se promitne uzivatelum
        [MethodSinglAttribute]
        public CYVETO.CYVETOFramework.TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection ProvedKonkretniNastaveniUzivatelum(Hashtable nastaveniUser, Hashtable nastaveniUserMachine, Hashtable ciloviUzivatele, Boolean pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, DBGuid sId, ExceptionCollection exCollection)
        {
            Boolean vratNalezeno = false;
            DataRow rowNew;
            DataRow row;
            DataTable dtNastaveni = null;
            int poradi = 1;
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add(" ");
            int pocetUspesnych = 0;
            string vratMultilineHlaska = "";
            // The default user's table is loaded once, only to get the cXmlConfig column layout
            // for the rows built below.
            DataTable strukturaRozsirUchovna = VratNastaveniDefaultUzivatele(sId);
            foreach (DictionaryEntry de in ciloviUzivatele)
            {
                try
                {
                    Boolean ok = false;

                    if (pouzeAlespon1PrihlUzivatelum)
                        if (MaUzivatelNastaveni(sId, de.Key.ToString()))
                            ok = true;

                    if (ok || !pouzeAlespon1PrihlUzivatelum)
                    {
                        // Cleared for each target so rows built for one target never reach the
                        // next; this clears the in-memory table only, not the stored rows.
                        strukturaRozsirUchovna.Rows.Clear();
                        if (nastaveniUser != null)
                        {
                            // Each nastaveniUser entry becomes a row with kod from the key,
                            // hodnota from the value and no pcname.
                            foreach (DictionaryEntry item in nastaveniUser)
                            {

                                row = strukturaRozsirUchovna.NewRow();
                                row["cUzivatel_id"] = de.Key.ToString();
                                row["kod"] = item.Key.ToString();
                                row["hodnota"] = item.Value.ToString();
                                strukturaRozsirUchovna.Rows.Add(row);
                            }
                        }
                        if (nastaveniUserMachine != null)
                        {
                            foreach (DictionaryEntry item in nastaveniUserMachine)
                            {
                                // For machine-bound settings, the target's existing rows with that
                                // kod are read, and the new value is written only for pcnames that
                                // already have it; a kod with no pcname row is skipped.
                                dtNastaveni = VratSeznamNastaveni(sId, de.Key.ToString(), item.Key.ToString());

                                if (dtNastaveni != null &&
                                    dtNastaveni.Rows.Count > 0)
                                {

                                    foreach (DataRow r in dtNastaveni.Rows)
                                        if (!string.IsNullOrEmpty(r["pcname"].ToString()))
                                        {
                                            row = strukturaRozsirUchovna.NewRow();
                                            row["id"] = r["id"].ToString();
                                            row["cUzivatel_id"] = de.Key.ToString();
                                            row["pcname"] = r["pcname"].ToString();
                                            row["kod"] = item.Key.ToString();
                                            row["hodnota"] = item.Value.ToString();
                                            strukturaRozsirUchovna.Rows.Add(row);
                                        }
                                }
                            }
                        }
                        // Saved through the upsert overload, which looks up each key and replaces
                        // the id set above. pocetUspesnych counts only targets with at least one
                        // row to save, while every target that passes the filter is still listed
                        // and can set vratNalezeno.
                        if (strukturaRozsirUchovna.Rows.Count > 0)
                        {
                            UlozNastaveniUzivatele(sId, strukturaRozsirUchovna);
                            pocetUspesnych++;
                        }
                        if (de.Key.ToString().ToLower() == cUzivatel_id_prihl.ToString().ToLower())
                            vratNalezeno = true;

                        rowNew = dtResult.NewRow();
                        rowNew[" "] = de.Value.ToString();
                        dtResult.Rows.Add(rowNew);
                        vratMultilineHlaska = vratMultilineHlaska + de.Value.ToString() + "\r\n";
                    }

                }
                catch (Exception ex)
                {
                    Exceptions.HromadnaZmenaException afterEx = new CYVETO.CYVETOFramework.Exceptions.HromadnaZmenaException(de.Value.ToString(), ex, sId);
                    exCollection.Add(afterEx);

                }
                finally
                {
                    poradi++;
                }
            }


            TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection _NH_Bool_DataTable_String_Int = new TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection();
            _NH_Bool_DataTable_String_Int.Nalezeno = vratNalezeno;
            _NH_Bool_DataTable_String_Int.DtResult = dtResult;
            _NH_Bool_DataTable_String_Int.ExCollection = exCollection;
            _NH_Bool_DataTable_String_Int.Hlaska = vratMultilineHlaska;
            _NH_Bool_DataTable_String_Int.PocetUspesnych = pocetUspesnych;
            return _NH_Bool_DataTable_String_Int;
        }
      
       
        /// <summary>
        /// Runs the stored procedure dsp_cXmlConfigAll_delete first, then imports AvConfig.xml if
        /// that file exists; a missing file imports nothing.
        /// </summary>
        [MethodSinglAttribute]
        public void PrevedStaryConfigDoDB(DBGuid sId)
        {                    
              
            //smazeme co je v tabulce XmlConfig_all - v ostrem zde tabulka bude prazdna - tato sp se stara o zalozeni skutecne prazdne tabulky
            cBaseDataCommunication.SpustSQLProceduru("dsp_cXmlConfigAll_delete", sId);

            string xmlfile = null;


            string strpath = CYVETO.Sys.SharedFramework.GetAppPath();

            // xmlfile is null at this point, so the file read is always AvConfig.xml in the
            // application folder.
            if (xmlfile == null) xmlfile = strpath + "\\AvConfig.xml";
  
            //pokud existuje nacti z nho zaznamy z tabulky do db
            if (System.IO.File.Exists(xmlfile))
            {

                XmlDocument xmldoc = new XmlDocument();
                // A null XmlResolver keeps Load from fetching external resources such as DTDs.
                xmldoc.XmlResolver = null;
                int i = 0;
                // Makes up to 10 attempts and sleeps 500 ms after each failure; setting i to 100
                // ends the loop on success. If every attempt fails the document stays empty, the
                // UserArea lookup finds nothing and nothing is imported.
                while (i < 10)
                {                    
                    try
                    {
                        i++;
                        xmldoc.Load(xmlfile);
                        i = 100;
                    }
                    catch
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                }
                XmlNodeList UsersUser = xmldoc.GetElementsByTagName("UserArea");
                // Imports only when exactly one UserArea element exists; each element child of it
                // is imported as one user.
                if (UsersUser.Count == 1)
                {
                    foreach (XmlNode child in UsersUser[0].ChildNodes)
                    {
                        if (child is XmlElement)
                            zalozUzivatele(sId,(XmlElement)child);
                    }
                }             
    
            }
        }
        /// <summary>
        /// Element names are U_ followed by the 36-character Guid string, optionally followed by
        /// one separator character and a pcname. E.g. U_&lt;guid&gt;_PC1 gives that guid and pcName
        /// PC1, while a name of 36 characters or fewer after removing U_ keeps a null pcName.
        /// </summary>
        private void zalozUzivatele(DBGuid sId,XmlElement jedenU)
        {
            //uprava Default uzivatel ma Guid empty - toto je potreba v zakladni db prevest
            string cUzivatel_id = jedenU.Name.Replace("U_", "");

            //na konci muze byt jeste jmeno pocitace
            string pcName = null;
            if (cUzivatel_id.Length > Guid.Empty.ToString().Length)
            {
                pcName = cUzivatel_id.Substring(Guid.Empty.ToString().Length + 1);
                cUzivatel_id = cUzivatel_id.Substring(0, Guid.Empty.ToString().Length);
            }

            // DefaultUser is imported as Guid.Empty, the id used for the default user.
            if (cUzivatel_id == "DefaultUser")
                cUzivatel_id = Guid.Empty.ToString();

            // Starts the recursion with an empty path.
            zalozRadekRec(sId, cUzivatel_id, pcName, jedenU, "");
        }

        /// <summary>
        /// Walks the element tree depth-first, extending parentName with each element name and a
        /// backslash; a text node saves its trimmed text under that path. E.g.
        /// &lt;A&gt;&lt;B&gt;5&lt;/B&gt;&lt;/A&gt; under a user element saves kod A\B with hodnota
        /// 5.
        /// </summary>
        private void zalozRadekRec(DBGuid sId, string cUzivatel_id, string pcName, XmlElement radek, string parentName)
        {
            foreach (XmlNode child in radek.ChildNodes)
            {
                if (child is XmlElement)
                    zalozRadekRec(sId, cUzivatel_id, pcName, (XmlElement)child, parentName + child.Name + "\\");
                if (child is XmlText)
                {
                    String value = ((XmlText)child).Value.Trim();

                    //tohle se nema provest - toto jsou nastaveni aktivnich panelu - a to je zbytecne - nastartuje to posiolu aktivni panel
                    if (parentName.IndexOf("AvMainMdiContainer\\SeznamDetail\\Bankovni_ucty_") != -1 ||
                        parentName.IndexOf("AvMainMdiContainer\\SeznamDetail\\PodAgendaPredDoklad_P_") != -1 ||
                        parentName.IndexOf("AvMainMdiContainer\\SeznamDetail\\PodAgendaPredDoklad_U_") != -1 ||
                        parentName.IndexOf("AvMainMdiContainer\\SeznamDetail\\PodAgendaPredDoklad_P_") != -1 ||
                        parentName.IndexOf("AvMainMdiContainer\\SeznamDetail\\PodAgendaPredDoklad_U_") != -1)
                    {
                        // Text under these SeznamDetail paths is not imported.
                        value = null;
                    }
                    if (!String.IsNullOrEmpty(value))
                    {
                        //zalozime novy radek s danym kodem a hodnotou pro agendu nebo hodnotu (kod) pro default
                        cXmlConfig_New xmlConfig = new cXmlConfig_New(sId);
                        xmlConfig.CUzivatel_id = cUzivatel_id;
                        // Drops the trailing backslash from the path.
                        xmlConfig.Kod = parentName.Substring(0, parentName.Length - 1);
                        xmlConfig.Hodnota = value;
                        xmlConfig.Pcname = pcName;

                        try
                        {
                            // Each value is saved on its own; when the same key appears again its
                            // save hits the unique index, the exception is swallowed below, and
                            // the first stored value stays.
                            xmlConfig.ServerSave();
                        }
                        catch (System.Data.SqlClient.SqlException ex)
                        {
                            //duplicita - je to v poradku - klic se vyskytuje vicekrat (skoro furt)
                            if (ex.Message.IndexOf("IX_UNQ_cXmlConfig$cUzivatel_id$kod$pcname") == -1) throw;

                        }

                    }
                }
            }
        }
    }
}
