namespace CYVETO.CYVETOFramework
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using CYVETO.Sys;
    using CYVETO.Sys.Data;

    /// <summary>
    /// Static helpers only; the private constructor prevents instances.
    /// </summary>
    public class SmallBaseObjectUtils
    {
        private SmallBaseObjectUtils()
        {
        }

        /// <summary>
        /// Vrací soubor sloupců zadaného datasetu oddělených oddělovačem definovaným v SQLDataObject.GetOddelovacSloupcuCharDef //staticky se vola SQLDataObject.GetOddelovacSloupcuCharDef
        /// Používá se pro transformaci datasetu na string, který je odeslán zpružně rozhraní metody VratStringDatasetudPodleZadani.
        /// </summary>
        /// <param name="ds">objekt DataSet, ze kterého se mají vrácen obsah</param>
        /// <returns>string s obsahem DataSetu</returns>
        public static string GetStringFromValuesInDataSet(DataSet ds)
        {
            string vrat = "";

            // Only the first row of the first table is written; the break ends the row loop after
            // one pass. No tables or no rows give an empty string.
            if (ds.Tables.Count > 0)
            {
                for (int radek = 0; radek < ds.Tables[0].Rows.Count; radek++)
                {
                    for (int sloupec = 0; sloupec < ds.Tables[0].Columns.Count; sloupec++)
                    {
                        object str = ds.Tables[0].Rows[radek][sloupec];
                        vrat += ds.Tables[0].Rows[radek][sloupec].ToString();
                        // The separator goes between columns only. For example, three columns a,
                        // b, c give "a", sep, "b", sep, "c" with no trailing separator.
                        if (sloupec < ds.Tables[0].Columns.Count - 1)
                            vrat += SQLDataObject.GetOddelovacSloupcuCharDef();
                    }
                    break;
                }
            }
            return vrat;
        }

        /// <summary>
        /// Z rozdělěného stringu vrací objekt DataSet.
        /// </summary>
        /// <param name="zdroj"></param>
        /// <param name="values"></param>
        /// <returns>DataSet</returns>
        public static DataSetMain GetDataSetFromValuesInString(DataSet zdroj, string values)
        {
            // The result has the same table structure as the source but none of its rows.
            DataSetMain novy = new DataSetMain();
            foreach (DataTable dt in zdroj.Tables)
            {
                novy.Tables.Add(dt.Clone());
            }

            //vytvoření nového DataSetu
            if (values.Length > 0)
            {
                // Fields split from the text fill the columns of the first table by position; more
                // fields than columns throw.
                Object[] input = (values.Split(SQLDataObject.GetOddelovacSloupcuCharDef()));

                DataRow dr = novy.Tables[0].NewRow();
                // The row is added and accepted before it is filled, so the values set afterwards
                // show as changes to an unchanged row.
                novy.Tables[0].Rows.Add(dr);
                novy.AcceptChanges();

                for (int j = 0; j < input.Length; j++)
                {
                    // DBNull converts to an empty string, so every empty field, including an empty
                    // text value, comes back as DBNull.
                    if (input[j].ToString() == DBNull.Value.ToString())
                        dr[j] = DBNull.Value;
                    else
                        dr[j] = input[j];
                }
            }
            return novy;
        }

        /// <summary>
        /// Vrati prazdnou instanci datasetu z metody load empty small classy danneho objektu
        /// </summary>
        /// <param name="vzor">Vzorovy objekt, ktery je clenem davky</param>
        /// <returns>Datset z metody load empty small classy</returns>
        public static DataSetMain GetEmptyDataSetForClass(SmallBaseObject vzor)
        {
            DataSetMain dstabulka = null;

            // Pokud cache nebo nejaky prvek v ni neexistuje, tak ho doplnim;
            if (cBaseDataCommunication.cacheProFillEmpty == null || cBaseDataCommunication.cacheProFillEmpty[vzor.ObjectNameProCacheDatasetu] == null)
            {
                // Loading the empty object is expected to fill the cache; if it does not, or the
                // cache is still null, the check below fails or throws.
                vzor.LoadNaprazdno();
            }
            if (cBaseDataCommunication.cacheProFillEmpty[vzor.ObjectNameProCacheDatasetu] != null)
            {
                dstabulka = new DataSetMain();

                // Tables are copied, not shared, so changes to the returned set never reach the
                // cached one.
                DataSet dsnactenadata = (DataSet) cBaseDataCommunication.cacheProFillEmpty[vzor.ObjectNameProCacheDatasetu];

                // Z nacteneho datasetu vytvorim novy dstabulka takovym zpusobem aby se vytvorily tabulky pouze jednou, jak jsou v datasetu
                foreach (DataTable dt in dsnactenadata.Tables) dstabulka.Tables.Add(dt.Copy());
            }

            // Null when the cache has no entry for this object name.
            return dstabulka;
        }

        /// <summary>
        /// Clone an object
        /// Kopiíruje property predavaného object do nového objektu jen v případě, že je property kopírovatelna
        /// </summary>
        /// <param name="vzor">klonovany objekt</param>
        /// <param name="CopyProperties">Default je false (original), kdy se objekt neklonuje v pripade smalBaseObjektu, ktery je v properties objektu </param>
        /// <returns></returns>
        public static SmallBaseObject Clone(SmallBaseObject vzor, bool CopyProperties)
        {
            AvTrace.WriteToTrace("Begin Clone", vzor);
            SmallBaseObject clonedObject = null; 
            // zalozi novy objekt;
            try
            {
                // Constructors are tried from most to fewest arguments; a type with neither
                // session constructor falls back to its parameterless one.
                if (vzor is SmallHistoricItem)
                    clonedObject = (SmallBaseObject)Activator.CreateInstance(vzor.GetType(), vzor.SQLObjectName, cBaseDataCommunication.CloneGuid);
                else
                    clonedObject = (SmallBaseObject)Activator.CreateInstance(vzor.GetType(), cBaseDataCommunication.CloneGuid);
            }
            catch (MissingMethodException)
            {
                clonedObject = (SmallBaseObject)Activator.CreateInstance(vzor.GetType());
            }

            AvTrace.WriteToTrace("Clone po create instance", vzor);

            //uloží properties klonu
            PropertyDescriptorCollection Property = TypeDescriptor.GetProperties(vzor);
            IEnumerator Property_en = Property.GetEnumerator();

            // Kopiruji hodnoty 
            clonedObject.SessionId = cBaseDataCommunication.CloneGuid;
            // Read-only properties and SessionId are skipped, the latter being set explicitly
            // before and after this loop.
            while (Property_en.MoveNext())
            {
                // Musim nastavit klon id pro vsechny objekty v hierarchii
                string PropertyName = ((PropertyDescriptor)Property_en.Current).Name;
                // Nastaveni vlastnosti objektu
                if (!Property[PropertyName].IsReadOnly && PropertyName != "SessionId")
                {
                    // In deep mode, DataSets are copied, nested objects are cloned recursively,
                    // and all other values are assigned by reference.
                    if (CopyProperties)
                    {
                        if (Property[PropertyName].GetValue(vzor) is DataSet)
                        {
                            Property[PropertyName].SetValue(clonedObject, ((DataSet)Property[PropertyName].GetValue(vzor)).Copy());
                            continue;
                        }
                        if (Property[PropertyName].GetValue(vzor) is SmallBaseObject)
                        {
                            // Pokud ma kopirovat objekty
                            Property[PropertyName].SetValue(clonedObject, (((SmallBaseObject)Property[PropertyName].GetValue(vzor)).Clone(true)));
                            continue;
                        }
                        Property[PropertyName].SetValue(clonedObject, Property[PropertyName].GetValue(vzor));
                    }
                    else
                    {
                        // In shallow mode nothing is copied; only a child object the new instance
                        // already created is given the source's session.
                        if (Property[PropertyName].GetValue(vzor) is SmallBaseObject && Property[PropertyName].GetValue(clonedObject) != null)
                        {
                            // Pokud ma nekopirovat SmallBaseObject, ale id nastaveno mam, pokud id nemam, je nastaveno na null
                            ((SmallBaseObject)Property[PropertyName].GetValue(clonedObject)).SessionId = vzor.SessionId;
                        }
                    }
                }
            }
            clonedObject.jeToNovyObjekt = vzor.jeToNovyObjekt;
            // The clone ends in the source's session, replacing the clone session it was built in.
            clonedObject.SessionId = vzor.SessionId;
            AvTrace.WriteToTrace("End Clone", vzor, vzor.SessionId.ToString());
            return clonedObject;
        }

        /// <summary>
        /// Writes given object and DataSet to DB. The DataSet is converted to string by getRowString method.
        /// </summary>
        /// <param name="delObj">The Object to be written into DB</param>
        /// <param name="objDataSet">DataSet containing data for given object which will be used to construct the string.</param>
        public static void WriteRecordToDB(SmallBaseObject delObj, System.Data.DataSet objDataSet)
        {
            // Records the deleted object as one text line, with the server time and a null login
            // name.
            cDeletedRecords saveDeletedRecord = new cDeletedRecords(delObj.SessionId); 
            saveDeletedRecord.Datum = (DBDateTime)Enviroment.ServerInfo.Now.ToString();
            saveDeletedRecord.LoginName = DBString.Null;
            saveDeletedRecord.SqlObjectName = (DBString)delObj.SQLObjectName; //storns objektu, ktery sme mazali

            string rowString = SmallBaseObjectUtils.getRowString(delObj, objDataSet);
            saveDeletedRecord.ColumnsString = (DBString)rowString;
            saveDeletedRecord.ServerSave();
        }

        /// <summary>
        /// Constructs string used for writing DataSetRow to db. The string has format:
        /// "<" + tableName + " Attribute = \"Value\" />"
        /// </summary>
        /// <param name="delObj">delObj reference to object we deleted in code.</param>
        /// <param name="ds">The DataSet used for constructing a string.</param>
        /// <returns>Returns the String with database data.</returns>
        private static string getRowString(SmallBaseObject delObj, DataSet ds)
        {
            // Writes only the first row of the first table, as name="value" pairs in an
            // element-like text. Values are not escaped, so a quote inside a value breaks the
            // format.
            string s = "<" + delObj.SQLObjectName;
            //naplnit atributy
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                foreach (DataColumn column in dr.Table.Columns)
                {
                    s = s + " " + column.ColumnName + "=\"" + dr[column.ColumnName] + "\"";
                }
            }
            s += " />";
            return s;
        }

        public enum TabulkyPlatnostOdDo { UTucet_UToperace, UTucet_UTucet, UTucet_UTucetStatPrirazeni, UTPomStatPrehCislo_UTucetStatPrirazeni}

        /// <summary>
        /// Loads every record below the given one in its hierarchy and aligns their validity dates
        /// with the parent's. The result is keyed by ID and nothing is saved here.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, IPlatnostOdDo> NastavPlatnostPodrizenym(IPlatnostOdDo vrchniObjekt, string _sloupecProFiltr)
        {
            System.Collections.Generic.Dictionary<string, IPlatnostOdDo> _dictionaryPodrizenych = new System.Collections.Generic.Dictionary<string, IPlatnostOdDo>();
            //Zavislych
            DataTable dtsrc = cBaseDataCommunication.VratTabulkuZSQL(vrchniObjekt.SQLObjectName, vrchniObjekt.SessionId);
            SmallBaseObject small_UtOperace = (SmallBaseObject)vrchniObjekt;
            DataTable dtSeznamUtOperaci = new DataTable();
            dtSeznamUtOperaci.Columns.Add("poradi", typeof(System.Int32));
            dtSeznamUtOperaci.Columns.Add("id", typeof(Guid));
            pridejPodrizeneDoDataTable(small_UtOperace.ID, _sloupecProFiltr, dtsrc, dtSeznamUtOperaci);
            foreach (DataRow dr in dtSeznamUtOperaci.Rows)
            {
                SmallBaseObject small_smallNacteny = (SmallBaseObject)small_UtOperace.Clone();
                IPlatnostOdDo smallNacteny = (IPlatnostOdDo)small_smallNacteny.ClientLoad(dr["id"].ToString());
                //pokud ma novy id zaznamu od, ale ten z DB je null
                if (!vrchniObjekt.PlatnostOd.IsNull)
                {
                    // A missing or later "from" date becomes the parent's; a date equal to the
                    // parent's is then cleared, so after these steps every non-null parent "from"
                    // leaves the child's "from" null.
                    if (smallNacteny.PlatnostOd.IsNull)
                        smallNacteny.PlatnostOd = vrchniObjekt.PlatnostOd;

                    if ((DBBool)(smallNacteny.PlatnostOd > vrchniObjekt.PlatnostOd))
                        smallNacteny.PlatnostOd = vrchniObjekt.PlatnostOd;
                }

                //pokud ma novy id presunu id zaznamu od na null
                if (!vrchniObjekt.PlatnostOd.IsNull)
                    if ((DBBool)(!smallNacteny.PlatnostOd.IsNull & smallNacteny.PlatnostOd == vrchniObjekt.PlatnostOd))
                        smallNacteny.PlatnostOd = DBDateTime.Null;


                //Do it again for PlatnostDo
                //pokud ma novy id zaznamu od, ale ten z DB je null
                if (!vrchniObjekt.PlatnostDo.IsNull)
                {
                    // Same rule for the "to" date: a missing or earlier one is raised to the
                    // parent's and then cleared when equal.
                    if (smallNacteny.PlatnostDo.IsNull)
                        smallNacteny.PlatnostDo = vrchniObjekt.PlatnostDo;

                    if ((DBBool)(smallNacteny.PlatnostDo < vrchniObjekt.PlatnostDo))
                        smallNacteny.PlatnostDo = vrchniObjekt.PlatnostDo;
                }

                //pokud ma novy id presunu id zaznamu od na null
                if (!vrchniObjekt.PlatnostDo.IsNull)
                    if ((DBBool)(!smallNacteny.PlatnostDo.IsNull & smallNacteny.PlatnostDo == vrchniObjekt.PlatnostDo))
                        smallNacteny.PlatnostDo = DBDateTime.Null;

                // Add throws if an ID repeats in the hierarchy.
                _dictionaryPodrizenych.Add(smallNacteny.ID, smallNacteny);
            }
            return _dictionaryPodrizenych;
        }


        /// <summary>
        /// Metoda zajisti aktualizaci platnosti zavislych zaznamu a nasledne vytvori dictionary s neaktualnimi zaznamy, 
        /// jez mohou byt v session.
        /// </summary>
        /// <param name="_nadrizenyObjekt"></param>
        /// <param name="_zavislyObjekt"></param>
        /// <param name="_polozka"></param>
        /// <returns></returns>
        public static System.Collections.Generic.Dictionary<string, IPlatnostOdDo> NastavPlatnostZavislymZaznamum(IPlatnostOdDo _nadrizenyObjekt, IPlatnostOdDo _zavislyObjekt, TabulkyPlatnostOdDo _polozka)
        {
            System.Collections.Generic.Dictionary<string, IPlatnostOdDo> _dictionaryPodrizenych = new System.Collections.Generic.Dictionary<string, IPlatnostOdDo>();

            NastavPlatnostZavislymZaznamum(_dictionaryPodrizenych, _nadrizenyObjekt, _zavislyObjekt, _polozka);

            return _dictionaryPodrizenych;
        }
        /// <summary>
        /// Fills the given dictionary; records already in it are updated in place rather than
        /// loaded again.
        /// </summary>
        public static void NastavPlatnostZavislymZaznamum(System.Collections.Generic.Dictionary<string, IPlatnostOdDo> _dictionaryPodrizenych, IPlatnostOdDo _nadrizenyObjekt, IPlatnostOdDo _zavislyObjekt, TabulkyPlatnostOdDo _polozka)
        {
            System.Collections.Hashtable adp = new System.Collections.Hashtable();
            adp.Add("polozka", _polozka.ToString());
            adp.Add("idecko", _nadrizenyObjekt.ID);
            adp.Add("datum", "");
            // Both passes share this table; the "od" flag and the date are overwritten before each
            // query.
            adp.Add("od", true);

            SmallBaseObject small_podrizeny = (SmallBaseObject)_zavislyObjekt;

            //Aktualizace existujicich zaznamu

            nastavPlatnostZavislymZaznamumOdDo(_dictionaryPodrizenych, _nadrizenyObjekt, adp, small_podrizeny, true); // Platnost od

            nastavPlatnostZavislymZaznamumOdDo(_dictionaryPodrizenych, _nadrizenyObjekt, adp, small_podrizeny, false);// Platnost do
        }

        private static void nastavPlatnostZavislymZaznamumOdDo(System.Collections.Generic.Dictionary<string, IPlatnostOdDo> _dictionaryPodrizenych, IPlatnostOdDo _nadrizenyObjekt, Hashtable _adp, SmallBaseObject _zavislySmall, bool _Od)
        {
            DBDateTime datum = new DBDateTime();
            
            if (_Od)
            {
                datum = _nadrizenyObjekt.PlatnostOd;
                _adp["od"] = true;
            }
                else
            {
                datum = _nadrizenyObjekt.PlatnostDo;
                _adp["od"] = false;
            }
                
                

            // A null parent date makes no query and leaves dependent records untouched for that
            // side.
            if (!datum.IsNull)
            {
                _adp["datum"] = datum.ToDateTime();
                DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cGeneralPlatnostOdDo", _nadrizenyObjekt.SessionId, null, _adp);
                string iD;
                foreach (DataRow row in dt.Rows)
                {
                    iD = row["id"].ToString();

                    if (_dictionaryPodrizenych.ContainsKey(iD))
                    {
                        if (_Od)
                            _dictionaryPodrizenych[iD].PlatnostOd = datum;
                        else
                            _dictionaryPodrizenych[iD].PlatnostDo = datum;
                    }
                    else
                    {
                        SmallBaseObject small_nalezenyDatum = (SmallBaseObject)_zavislySmall.Clone();
                        IPlatnostOdDo iPlatnostZavislehoObjektu = (IPlatnostOdDo)small_nalezenyDatum.ClientLoad(iD);
                        if (_Od)
                            iPlatnostZavislehoObjektu.PlatnostOd = datum;
                        else
                            iPlatnostZavislehoObjektu.PlatnostDo = datum;

                        _dictionaryPodrizenych.Add(iD, (IPlatnostOdDo)iPlatnostZavislehoObjektu);
                    }
                }
            }
        }

        /// <summary>
        /// Keys run from 0 upward, in descending order of discovery, so the deepest and last-found
        /// records come first, ready for deletion before their parents.
        /// </summary>
        public static System.Collections.Generic.SortedDictionary<int, SmallBaseObject> VratPodrizeneKeSmazani(SmallBaseObject vrchniSmall, string _sloupecProFiltr)
        {
            System.Collections.Generic.SortedDictionary<int, SmallBaseObject> _sortedDictionaryPodrizenych = new System.Collections.Generic.SortedDictionary<int, SmallBaseObject>();
            //Zavislych
            DataTable dtsrc = cBaseDataCommunication.VratTabulkuZSQL(vrchniSmall.SQLObjectName, vrchniSmall.SessionId);
            DataTable dtSeznamUtOperaci = new DataTable();
            dtSeznamUtOperaci.Columns.Add("poradi", typeof(System.Int32));
            dtSeznamUtOperaci.Columns.Add("id", typeof(Guid));
            pridejPodrizeneDoDataTable(vrchniSmall.ID, _sloupecProFiltr, dtsrc, dtSeznamUtOperaci);
            DataView dv = new DataView(dtSeznamUtOperaci);
            dv.Sort = "poradi desc";
            Int32 poradi = 0;
            foreach (DataRowView dr in dv)
            {
                SmallBaseObject x = (SmallBaseObject)vrchniSmall.Clone();
                SmallBaseObject sm = x.ClientLoad(dr["id"].ToString());
                _sortedDictionaryPodrizenych.Add(poradi++, sm);
            }
            return _sortedDictionaryPodrizenych;
        }

        /// <summary>
        /// Depth-first walk: each child is numbered by the current row count and then its own
        /// children are added, so a parent always has a lower number than its descendants.
        /// </summary>
        private static void pridejPodrizeneDoDataTable(string _nadrizeneID, string _sloupecProFiltr, DataTable _zdrojovaTable, DataTable _cilovaTable)
        {
            DataView dataview = new DataView(_zdrojovaTable);
            dataview.Sort = _sloupecProFiltr;
            // The ID is placed in quotes without escaping; a cycle in the parent column would make
            // the recursion endless.
            dataview.RowFilter = String.Format(" {0} = '{1}' ", _sloupecProFiltr, _nadrizeneID);
            if (dataview.Count > 0)
            {
                foreach (DataRowView drv in dataview)
                {
                    DataRow dr = _cilovaTable.NewRow();
                    dr["id"] = drv["id"];
                    dr["poradi"] = _cilovaTable.Rows.Count;
                    _cilovaTable.Rows.Add(dr);
                    // Hledani dalsich podrizenych
                    pridejPodrizeneDoDataTable(drv["id"].ToString(), _sloupecProFiltr, _zdrojovaTable, _cilovaTable);
                }
            }
        }

    }
}
