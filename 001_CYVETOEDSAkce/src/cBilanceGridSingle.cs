using System;
using System.Collections.Generic;
using System.Data;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// trida k nacitani dat do gridu bilance
    /// </summary>
    [ServerSide(ServerMode.Server)]
    internal class cBilanceGridSingle : cIsprofinCommunicationSingle
    {
        private DataTable tabulkaProGridInvest;
        private DataTable tabulkaProGridNeInvest;
        private int ii_minRok;
        private int ii_maxRok;
        private DataView dvRoky;
        private DataView dvBilance;
        private int ii_AktualniRok;
        protected string sort = "eBilance_ID";
        private List<cBilance> listBilance = new List<cBilance>();
          
        /// <summary>
		/// vychozi konstruktor
		///	</summary>
        public cBilanceGridSingle() : base() { }

        /// <summary>
        /// metoda ktera nacita data do gridu invest bilance.
        /// </summary>
        /// <param name="SessionId">GUID aktualni session.</param>
        /// <param name="eProjekt_ID">GUID aktualniho projektu. Pokud ma tuto hodnotu, nema eBilance_ID.</param>
        /// <param name="eBilance_ID">GUID aktualni bilance. Pokud ma tuto hodnotu, nema eProjekt_ID</param>
        /// <param name="rokProPrazdnouBilanci">Rok, ve kterem se editovala bilance (menni se dle toho, jaky byl rok vytazen v prohlizeci). Param nemame u editace.</param>
        /// <returns>
        /// vraci TUPLE, ve kterem jsou 2 datove tabulky pro invest a ne invest bilanci. 
        /// Dale vraci rok minimalni a maximalni invest a ne invest bilance.
        /// </returns>
        [MethodSingl]
        public NH_DT_DT_Int_Int_Int_Int NactiData(DBGuid SessionId, string eProjekt_ID, string eBilance_ID, int rokProPrazdnouBilanci)
        {
            DataSet ds_NactiData = null;
            NH_DT_DT_Int_Int_Int_Int tuple;

            if (rokProPrazdnouBilanci == 0) { this.ii_AktualniRok = cIsprofinMain.VratRok(SessionId); }
            else { this.ii_AktualniRok = rokProPrazdnouBilanci; }

            // The && binds tighter than ||, so an eBilance_ID alone is enough to load data even
            // when eProjekt_ID is null.
            if (eProjekt_ID != null && eProjekt_ID != Guid.Empty.ToString() || eBilance_ID != null)
            {
                // eProjekt_ID takes precedence; eBilance_ID is used only when no project id is
                // passed.
                if (eProjekt_ID != null && eProjekt_ID != Guid.Empty.ToString())
                    ds_NactiData = IsDataComunication.GetDataSet("_eBilanceGridRW", SessionId, new string[,] { { "eProjekt_ID", eProjekt_ID } });
                else if (eBilance_ID != null)
                    ds_NactiData = IsDataComunication.GetDataSet("_eBilanceGridRW", SessionId, new string[,] { { "eBilance_ID", eBilance_ID } });


                // Tables[1] holds the per-year rows and Tables[0] the balance rows; both must be
                // present whenever Tables[0] has rows.
                if (ds_NactiData.Tables.Count > 0 && ds_NactiData.Tables[0].Rows.Count > 0)
                {
                    this.dvRoky = new DataView(ds_NactiData.Tables[1]);
                    this.dvBilance = new DataView(ds_NactiData.Tables[0]);


                    this.dvRoky.Sort = "rok";
                    if (this.dvRoky.Count > 0)
                    {
                        this.ii_minRok = Convert.ToInt32(this.dvRoky[0]["rok"]);
                        this.ii_maxRok = Convert.ToInt32(this.dvRoky[this.dvRoky.Count - 1]["rok"]);
                    }
                }
            }

            // A zero minimum means no year rows were found, so a default window of two years back
            // to three years ahead is used.
            if (this.ii_minRok == 0)
            {
                this.ii_minRok = this.ii_AktualniRok - 2;
                this.ii_maxRok = this.ii_AktualniRok + 3;
            }

            // The window always reaches at least two years before and two years after the current
            // year, even when the stored years are narrower. For current year 2024 and stored
            // years 2023 to 2025 the result is 2022 to 2026.
            if (this.ii_minRok > this.ii_AktualniRok - 2)
                this.ii_minRok = this.ii_AktualniRok - 2;
            if (this.ii_maxRok < this.ii_AktualniRok + 2)
                this.ii_maxRok = this.ii_AktualniRok + 2;

            this.createTable();
            if (ds_NactiData != null && ds_NactiData.Tables.Count > 0 && ds_NactiData.Tables[0].Rows.Count > 0)
                this.dataDoTabulky();


            tuple = new NH_DT_DT_Int_Int_Int_Int();
            tuple.RetDataTableI = this.tabulkaProGridInvest;
            tuple.RetDataTableN = this.tabulkaProGridNeInvest;
            tuple.MinRokInvest = this.ii_minRok;
            tuple.MaxRokInvest = this.ii_maxRok;
            // Both tables share one year range because they are built from the same column layout.
            tuple.MinRokNeInvest = this.ii_minRok;
            tuple.MaxRokNeInvest = this.ii_maxRok;

            return tuple;
        }


        /// <summary>
        /// Metoda pro vytvoreni pokryti pro datatablu.
        /// Vytvori datovou tabulku s nazvem "BilanceI" a podle zadanych roku vytvori pro kazdy rok sloupecek.
        /// Vytvori i kopii datove tabulky s nazvem "BilanceN"
        /// </summary>
        protected void createTable()
        {
            this.tabulkaProGridInvest = null;
            this.tabulkaProGridInvest = new DataTable("BilanceI");
            tabulkaProGridInvest.Columns.Add("eKodyRadku_ID", typeof(Guid));                    //kod radku (GUID)
            tabulkaProGridInvest.Columns.Add("eKodyDruhoveTrideni_ID", typeof(Guid));           //druh cleneni (GUID)
            tabulkaProGridInvest.Columns.Add("ekodyUcelovyZnak_ID", typeof(Guid));              //ucelovy znak (GUID)
            tabulkaProGridInvest.Columns.Add("SR");                                             //sr
            tabulkaProGridInvest.Columns.Add("charakter");                                  //charakter bilance
            tabulkaProGridInvest.Columns.Add("editkodRadku");                               //nazev kodu radku a edit
            tabulkaProGridInvest.Columns.Add("editDruhCleneni");                            //nazev druhoveho cleneni a edit
            tabulkaProGridInvest.Columns.Add("editUcelovyZnak");                            //nazev ucelovy znak
            tabulkaProGridInvest.Columns.Add("spolufinancovani", typeof(string));         //spoluf EU
            tabulkaProGridInvest.Columns.Add("enableRoky");                                 //povoleni
            tabulkaProGridInvest.Columns.Add("kodRadkuKonciB");                             //konec bil
            tabulkaProGridInvest.Columns.Add("cel", typeof(decimal));                        //cel
            tabulkaProGridInvest.Columns.Add("schvaleny", typeof(decimal));                  //schvaleny
            tabulkaProGridInvest.Columns.Add("upraveny", typeof(decimal));                   //upraveny
            tabulkaProGridInvest.Columns.Add("dokumentace", typeof(decimal));                //dokumentace
            tabulkaProGridInvest.Columns.Add("skutecnost", typeof(decimal));                 //skutecnost
            tabulkaProGridInvest.Columns.Add("skutecnostProjektu", typeof(decimal));         //skutecnost za celej projekt
            tabulkaProGridInvest.Columns.Add("prevodDoAgregace", typeof(decimal));          //prevod do agreace
            tabulkaProGridInvest.Columns.Add("odvodDoSR", typeof(decimal));                 //odvod do SR
            tabulkaProGridInvest.Columns.Add("nnpv");                                       //nnpv
            tabulkaProGridInvest.Columns.Add("zavaznost", typeof(string));                //zavaznost
            tabulkaProGridInvest.Columns.Add("minHodnota", typeof(decimal));                //min hodnota
            tabulkaProGridInvest.Columns.Add("maxHodnota", typeof(decimal));                //max hodnota
            tabulkaProGridInvest.Columns.Add("lastVersion", typeof(int));                    //last version (db)
            tabulkaProGridInvest.Columns.Add("id");                           //id vnitrni tridy bilance
            // Every year in the range gets three columns: IDR (row id of that year's record), R
            // (amount) and lastVersion. pripravBilanci reads exactly these names, so renaming one
            // breaks saving.
            for (int i = ii_minRok; i < ii_maxRok + 1; i++)
            {
                tabulkaProGridInvest.Columns.Add("IDR" + i.ToString());  //id roku pro i-ty rok
                tabulkaProGridInvest.Columns.Add("R" + i.ToString(), typeof(decimal));     //castka bilance pro i-ty rok (pro minule roky skutecnost)
                tabulkaProGridInvest.Columns.Add("lastVersion" + i.ToString(), typeof(int));//last version bilance pro i-ty rok
            }


            //tabulkaProGridInvest je vytvorena, tak do tabulkaProGridNeInvest odkopiruji vlastnosti a jen zmenim nazev
            tabulkaProGridNeInvest = tabulkaProGridInvest.Clone();
            tabulkaProGridNeInvest.TableName = "BilanceN";
        }


        /// <summary>
        /// Metoda k inicializovani datove tabulky podle zadanych hodnot. 
        /// </summary>
        /// <param name="aktualniRok">aktualni rok ktery se ma zobrazit (rok, ve kterem se prave pracuje z pohledu generalni konsoledace)</param>
        /// <returns>vraci inicializovanou DataTable</returns>
        [MethodSingl]
        public DataTable VytvorPrazdnouTabulku(int aktualniRok)
        {
            // This empty table starts one year before the current year, unlike NactiData, which
            // starts two years before.
            this.ii_minRok = aktualniRok - 1;
            this.ii_maxRok = aktualniRok + 3;
            this.createTable();

            return tabulkaProGridInvest;
        }


        /// <summary>
        /// Metoda ktera plni datovou tabulku daty co najde v dataview. Pouzito pro plneni gridu pri editaci.
        /// </summary>
        protected void dataDoTabulky()
        {
            decimal castkaCelkem = 0;
            // dvRoky is searched with FindRows on its sort key, which must be the column holding
            // the balance id that matches rowToClone["id"].
            this.dvBilance.Sort = "id";
            this.dvRoky.Sort = this.sort;

            //Získání dat a jejich vložení do pohledu
            DataRow row;
            foreach (DataRow rowToClone in this.dvBilance.Table.Rows)
            {
                castkaCelkem = 0;
                // Rows marked "I" go to the investment table, every other value goes to the
                // non-investment table.
                if (string.Compare(rowToClone["invest"].ToString(), "I") == 0)
                    row = this.tabulkaProGridInvest.NewRow();
                else
                    row = this.tabulkaProGridNeInvest.NewRow();
                #region editecni pole v miste radku/roku (zde je prubeh plneni)
                row["eKodyRadku_ID"] = rowToClone["eKodyRadku_ID"];
                row["eKodyDruhoveTrideni_ID"] = rowToClone["eKodyDruhoveTrideni_ID"];
                row["eKodyUcelovyZnak_ID"] = rowToClone["eKodyUcelovyZnak_ID"];
                row["spolufinancovani"] = rowToClone["spolufinancovani"];
                row["SR"] = rowToClone["SR"];
                row["charakter"] = rowToClone["charakter"];
                row["kodRadkuKonciB"] = rowToClone["kodRadkuKonciB"];
                // The database holds skutecnostProjektu in millions; the grid shows whole units,
                // so 1.5 becomes 1500000. pripravBilanci divides by the same factor when saving,
                // so the two must change together.
                row["skutecnostProjektu"] = Convert.ToDecimal(rowToClone["skutecnostProjektu"]) * 1000000;
                row["prevodDoAgregace"] = rowToClone["prevodDoAgregace"];
                row["odvodDoSR"] = rowToClone["odvodDoSR"];
                row["nnpv"] = rowToClone["nnpv"];
                row["editkodRadku"] = "N";
                row["enableRoky"] = "A";
                row["zavaznost"] = rowToClone["zavaznost"];
                row["minHodnota"] = rowToClone["minHodnota"];
                row["maxHodnota"] = rowToClone["maxHodnota"];
                row["lastVersion"] = rowToClone["lastVersion"];
                row["id"] = rowToClone["id"];

                //Najde radky z modelu v pohledu podle GUID
                DataRowView[] roky = this.dvRoky.FindRows(rowToClone["id"]);
                //pres vsechny nalezene formujeme roky, ktere budeme sumovat
                foreach (DataRowView rok in roky)
                {
                    // Years from the current year on show the planned castka, earlier years show
                    // skutecnost in the same R column. pripravBilanci uses the same split (i >=
                    // aktualniRok) to decide which field gets the value back, so both comparisons
                    // must stay in step.
                    if ((System.Convert.ToInt16(rok["rok"]) >= this.ii_AktualniRok))
                    {
                        // Writing into R + year assumes every year from the year rows lies inside
                        // the range the columns were built for; NactiData sets the range from
                        // those same rows.
                        row["R" + rok["rok"].ToString()] = rok["castka"];
                        castkaCelkem += System.Convert.ToDecimal(rok["castka"]);
                    }
                    else
                    //pro minule roky misto castky vyplnime skutecnost
                    {
                        row["R" + rok["rok"].ToString()] = System.Convert.ToDecimal(rok["skutecnost"]);
                        castkaCelkem += System.Convert.ToDecimal(rok["skutecnost"]);
                    }

                    row["IDR" + rok["rok"].ToString()] = rok["id"];
                    row["lastVersion" + rok["rok"].ToString()] = rok["lastVersion"];

                    //pro aktualni rok se naplni taky "dokumentace", "schvaleny", "upraveny" a "skutecnost"
                    if (System.Convert.ToInt16(rok["rok"]) == this.ii_AktualniRok)
                    {
                        row["schvaleny"] = rok["schvaleny"];
                        row["upraveny"] = rok["upraveny"];
                        row["dokumentace"] = rok["dokumentace"];
                        // Same millions-to-units scaling as skutecnostProjektu, but only for the
                        // current year's actual; the per-year R columns are not scaled.
                        row["skutecnost"] = Convert.ToDecimal(rok["skutecnost"]) * 1000000;
                    }
                }
                #endregion

                // cel mixes actuals for past years and planned amounts for the current and later
                // years, e.g. skutecnost 100 for last year plus castka 50 for this year gives 150.
                row["cel"] = castkaCelkem;
                // The row is added before the null checks below, so the defaults of 0 are set on a
                // row that is already in the table.
                if (string.Compare(rowToClone["invest"].ToString(), "I") == 0)
                    tabulkaProGridInvest.Rows.Add(row);    //a vlozi radek do datove tabulky
                else
                    tabulkaProGridNeInvest.Rows.Add(row);
                //Ošetří null hodnoty v tabulce
                if (row["schvaleny"] == DBNull.Value) row["schvaleny"] = 0;
                if (row["upraveny"] == DBNull.Value) row["upraveny"] = 0;
                if (row["dokumentace"] == DBNull.Value) row["dokumentace"] = 0;
                if (row["skutecnost"] == DBNull.Value) row["skutecnost"] = 0;

            }   //konec cyklu přes bilance
        }
        
        /// <summary>
        /// Metoda vrati cBilance vytvorene pomoci dat v zadanych datovych tabulkach.
        /// </summary>
        /// <param name="SessionId"></param>
        /// <param name="ceProjekt_ID"></param>
        /// <param name="invest">vstupni datovou tabulku s invest. rozdelenim</param> 
        /// <param name="neinvest">vstupni datova tabulka s ne INVEST.</param>
        /// <param name="ai_minRokI">minimalni rok pro invest</param>
        /// <param name="ai_maxRokI">maximalni rok pro invest</param>
        /// <param name="ai_minRokN">minimalni rok pro ne invest</param>
        /// <param name="ai_maxRokN">maximalni rok pro ne invest</param>  
        /// <param name="ulozVsechno">Pokud true, ulozi cBilanci bez ohledu nato, zda je na radku zmena nebo ne. Pokud false, ulozi jen zmenene rady.</param>
        /// <returns></returns>
        internal cBilance[] PripravBilance(DBGuid SessionId, DBGuid ceProjekt_ID, DataTable invest, DataTable neinvest, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, bool ulozVsechno)
        {
            // The year is read from the session here, so a table loaded for another year
            // (rokProPrazdnouBilanci) may be split differently when saved.
            int aktualniRok = cIsprofinMain.VratRok(SessionId);

            this.pripravBilanci(  SessionId, ceProjekt_ID, invest, ai_minRokI, ai_maxRokI, aktualniRok, ulozVsechno);
            this.pripravBilanci(SessionId, ceProjekt_ID,neinvest, ai_minRokN, ai_maxRokN, aktualniRok, ulozVsechno);

            // listBilance is a field and is never cleared, so calling this twice on one instance
            // returns the earlier records again.
            return listBilance.ToArray();
        }


        /// <summary>
        /// Súroutina pro přípravu třídy bilance.
        /// </summary>
        /// <param name="SessionId"></param>
        /// <param name="ceProjekt_ID"></param>
        /// <param name="zdroj"></param>
        /// <param name="ai_minRok"></param>
        /// <param name="ai_maxRok"></param>
        /// <param name="aktualniRok"></param>
        /// <param name="ulozVsechno"></param>
        private void pripravBilanci(DBGuid SessionId, DBGuid ceProjekt_ID, DataTable zdroj, int ai_minRok, int ai_maxRok, int aktualniRok, bool ulozVsechno)
        {
            cBilance bil = null;
            cBilanceRoky br;
            cIsprofinCommunication ics;

            if (zdroj != null && zdroj.Rows.Count > 0)
            {
                ics = new cBilance(SessionId);
                foreach (DataRow dr in zdroj.Rows)
                {
                    // Unchanged rows are skipped unless ulozVsechno is set, so only edited or new
                    // rows produce a record.
                    if (dr.RowState != DataRowState.Unchanged || ulozVsechno)
                    {
                        bil = new cBilance(SessionId);  // jen když je změna
                    }

                    // Only modified rows (or all rows when ulozVsechno) reload the stored record;
                    // added rows start as new objects. A 36-character id is taken as a GUID string
                    // of an existing record.
                    if (dr.RowState == DataRowState.Modified || ulozVsechno)
                    {
                        string id = dr["id"].ToString();
                        if (id.Length == 36)
                            ((SmallBaseObject)bil).ServerLoad(dr["id"].ToString());
                    }

                    if (dr.RowState != DataRowState.Unchanged || ulozVsechno)
                    {
                        bil.EKodyRadku_ID                   = dr["eKodyRadku_ID"].ToString();
                        bil.EKodyDruhoveTrideni_ID          = dr["eKodyDruhoveTrideni_ID"].ToString();
                        bil.EKodyUcelovyZnak_ID             = dr["ekodyUcelovyZnak_ID"].ToString();
                        bil.Spolufinancovani                = dr["spolufinancovani"].ToString();
                        bil.SkutecnostProjektu              = Convert.ToDecimal(dr["skutecnostProjektu"])/1000000;
                        bil.PrevodDoAgregace                = Convert.ToDecimal(dr["prevodDoAgregace"]);
                        bil.OdvodDoSR                       = Convert.ToDecimal(dr["odvodDoSR"]);
                        bil.Nnpv                            = dr["nnpv"].ToString();
                        bil.Zavaznost                       = dr["zavaznost"].ToString();
                        bil.MinHodnota                      = dr["minHodnota"].ToString();
                        bil.MaxHodnota                      = dr["maxHodnota"].ToString();
                        // The version check is passed only for partial saves; when saving
                        // everything the loaded version is kept.
                        if (!ulozVsechno) bil.LastVersion   = dr["lastVersion"].ToString();
                        bil.EProjekt_ID                     = ceProjekt_ID.ToString(); 

                        for (int i = ai_minRok; i < ai_maxRok + 1; i++)
                        {
                            br = null;
                            // A year with no stored id is new and is created only when an amount
                            // was entered; an empty year cell with no id adds nothing.
                            if (dr["IDR" + i.ToString()] == DBNull.Value) //nove
                            {
                                if (dr["R"+i.ToString()] != DBNull.Value)   //pridaji se jen, pokud je vyplnena castka
                                    br = new cBilanceRoky(SessionId);
                            }
                            else
                            {
                                br = new cBilanceRoky(SessionId);
                                ((SmallBaseObject)br).ServerLoad(dr["IDR" + i.ToString()].ToString());
                            }

                            if (br != null)     //pokud jsem pridal rok, je potreba ho doplnit
                            {
                                if (!ulozVsechno) br.LastVersion = dr["lastVersion" + i.ToString()].ToString();
                                // The value goes back into castka or skutecnost by the same
                                // current-year rule used when loading.
                                if (i >= aktualniRok)
                                    br.Castka = dr["R" + i.ToString()] == DBNull.Value ? 0m : Convert.ToDecimal(dr["R" + i.ToString()]);
                                else
                                    br.Skutecnost = dr["R" + i.ToString()] == DBNull.Value ? 0m : Convert.ToDecimal(dr["R" + i.ToString()]);
                                br.Rok = i;
                                bil.AddRok(br);
                            }
                        }  //cyklus pres roky

                        this.listBilance.Add(bil);

                    }  //jestli se neco nezmenilo
                }  //konec cyklu pres radky
            }  //kontrola, zda tabulka neni prazdna
        }

        /// <summary>
        /// metoda na ukladani dat do ISu.
        /// </summary>
        /// <param name="SessionId">GUID session.</param>
        /// <param name="ceProjekt_ID">GUID aktualniho projektu.</param>
        /// <param name="zdroj">datova tabulka s daty k ulozeni.</param>
        /// <param name="ai_minRok">minimalni rok bilance.</param>
        /// <param name="ai_maxRok">maximalni rok bilance.</param>
        [MethodSingl]
        public virtual void UlozData(DBGuid SessionId, DBGuid ceProjekt_ID, DataTable zdroj, int ai_minRok, int ai_maxRok)
        {
        }
    }
}
