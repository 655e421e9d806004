/*
 * Server-side entry points for project data: a connectivity check, a status lookup, export data,
 * and saving a project with its child records from edited DataTables. UlozDataZWebu fills defaults
 * on a web-submitted project, hard-deletes the stored copy, resaves everything through UlozData
 * and then reloads the result. UlozData derives the project's year span from the budget tables and
 * turns each child table into an entity array via the prepare helpers. It then hands all the
 * arrays to a single projekt.ServerSave call. The ulozVsechno flag, shared by every helper,
 * decides whether a row's stored record is loaded before its fields are overwritten.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.EDS.Ciselniky;

namespace CYVETO.EDS.Akce
{
    [ServerSide(ServerMode.Master)]
    class cProjektSingle : cIsprofinCommunicationSingle
    {
        public cProjektSingle()
        {
        }

        [MethodSingl]
        public NH_DataTable GetDataProUlozeniDoSouboru(cIsprofinAkceCommunication vzor)
        {
            NH_DataTable nh = new NH_DataTable();
            nh.RetDataTable = null;

            // If vzor is neither type, the result carries a null table. Because the cProjekt check
            // runs second, an object that passes both checks gets the cProjekt data.
            if (vzor is cProjektUcastnik)
                nh.RetDataTable = ((cProjektUcastnik)vzor).GetDataProUlozeniDoSouboru(null);
            if (vzor is cProjekt)
                nh.RetDataTable = ((cProjekt)vzor).GetDataProUlozeniDoSouboru(null);
            return nh;
        }

        [MethodSingl]
        public string TestSpojeni()
        {
            // Returns a fixed string so a client can confirm that the server is reachable.
            return "Server odpověděl";
        }

        [MethodSingl]
        public string DejStav(DBGuid SessionId, string ID, bool vratitPlnyText)
        {
            // The result stays null when the project is absent and vratitPlnyText is false. With
            // full text requested, the "not stored" message is the default.
            string ret = null;
            if (vratitPlnyText)
                ret = "Projekt není v centrální databázi uložen";

            cProjekt pr = new cProjekt(SessionId);
            // The select procedure serves only as an existence test: any returned row means the
            // project is stored centrally.
            DataSet ds = cBaseDataCommunication.SpustSQLProceduru(ID, "dsp_" + pr.SQLObjectName + "_select", SessionId);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // The project is then loaded and its type code record is fetched by
                // EKodyTypuProjektu_ID. The status is that code, with its description added when
                // full text is requested.
                pr = (cProjekt)pr.ClientLoad(ID);
                cKodyTypuProjektu kt = new cKodyTypuProjektu(SessionId);
                kt = (cKodyTypuProjektu)kt.ClientLoad(pr.EKodyTypuProjektu_ID.ToString());
                if (vratitPlnyText)
                    ret = "Projekt je ve stavu:\n\r" + kt.KodTypProjektu.ToString() + " " + kt.Popis.ToString() + ".";
                else
                    ret = kt.KodTypProjektu.ToString();
            }

            return ret;
        }
       
        [MethodSingl]
        public NH_Projekt UlozDataZWebu(
            DBGuid SessionId,
            DBGuid eProjekt_ID,
            cProjekt projekt,
            cProjektUcastnik ucastnik,
            DataTable investTable,
            DataTable neinvestTable,
            int ai_minRokI,
            int ai_maxRokI,
            int ai_minRokN,
            int ai_maxRokN,
            DataTable harmonogramTable,
            DataTable parametryTable,
            DataTable cileTable,
            DataTable indikatoryTable,
            DataTable poznamkyTable)
        {
            NH_Projekt nh = new NH_Projekt();
            if (projekt != null)
                projekt.SessionId = SessionId;
            if (ucastnik != null)
                ucastnik.SessionId = SessionId;
            // A non-null CisloEDS shorter than 10 characters is cleared before saving.
            if (!projekt.CisloEDS.IsNull && projekt.CisloEDS.Length < 10)
                projekt.CisloEDS = (string)null;


            // When no activity code is set, the first row of the activity code list with kod 'V'
            // supplies it. If that lookup finds nothing, the value stays empty.
            if (String.IsNullOrEmpty(projekt.EKodyCinnosti_ID.Value.ToString()))
            {
                cVsKodyCinnost vkcv = new cVsKodyCinnost(SessionId);
                DataSet dsv = cBaseDataCommunication.SpustSQLProceduru("dsp_" + vkcv.SQLObjectName + "_select", SessionId, "kod='V'");
                if (dsv != null && dsv.Tables.Count > 0 && dsv.Tables[0].Rows.Count > 0)
                {
                    projekt.EKodyCinnosti_ID = dsv.Tables[0].Rows[0]["ID"].ToString();
                }
            }
            if (String.IsNullOrEmpty(projekt.CStredisko_ID.Value.ToString()))
            {
                // The centre is filled only when exactly one centre belongs to the project's
                // Kodyka_ID; zero or several matches leave it empty. Single quotes are doubled
                // because the value is spliced into the filter text.
                DataTable dtStrediska = cBaseDataCommunication.VratTabulkuZSQL("cStredisko", SessionId, "isp_kodyKa_id = '" + projekt.Kodyka_ID.ToString().Replace("'", "''") + "'");
                if (dtStrediska.Rows.Count == 1)
                    projekt.CStredisko_ID = dtStrediska.Rows[0]["id"].ToString();
            }

            // The object is reset and given the target ID, and the stored project with that ID is
            // hard-deleted, so the save below writes it anew.
            projekt.Reset();
            projekt.ID = eProjekt_ID.ToString();
            projekt.ServerHardDelete(projekt.ID);

            // ulozVsechno is forced to true, so every child row not in state Unchanged is loaded
            // by ID and then overwritten.
            nh.Hlaska = UlozData(SessionId,
                            eProjekt_ID,
                            projekt,
                            ucastnik,
                            investTable,
                            neinvestTable,
                            ai_minRokI,
                            ai_maxRokI,
                            ai_minRokN,
                            ai_maxRokN,
                            harmonogramTable,
                            parametryTable,
                            cileTable,
                            indikatoryTable,
                            poznamkyTable,
                            true);

            // The string returned by UlozData is used as the key to reload the saved project. The
            // reloaded project is returned with Hlaska set to that same string.
            projekt.ServerLoad(nh.Hlaska);
            nh.Projekt = projekt;
            return nh;
        }

        [MethodSingl]
        public string UlozData(
            DBGuid SessionId,
            DBGuid eProjekt_ID,
            cProjekt projekt,
            cProjektUcastnik ucastnik,
            DataTable investTable,
            DataTable neinvestTable,
            int ai_minRokI,
            int ai_maxRokI,
            int ai_minRokN,
            int ai_maxRokN,
            DataTable harmonogramTable,
            DataTable parametryTable,
            DataTable cileTable,
            DataTable indikatoryTable,
            DataTable poznamkyTable)
        {
            // Passes the project's own UlozVsechno setting as the flag for the full overload.
            return UlozData(SessionId,
                            eProjekt_ID,
                            projekt,
                            ucastnik,
                            investTable,
                            neinvestTable,
                            ai_minRokI,
                            ai_maxRokI,
                            ai_minRokN,
                            ai_maxRokN,
                            harmonogramTable,
                            parametryTable,
                            cileTable,
                            indikatoryTable,
                            poznamkyTable,
                            projekt.UlozVsechno);
        }

        [MethodSingl]
        public string UlozData(
            DBGuid SessionId,
            DBGuid eProjekt_ID,
            cProjekt projekt,
            cProjektUcastnik ucastnik,
            DataTable investTable,
            DataTable neinvestTable,
            int ai_minRokI,
            int ai_maxRokI,
            int ai_minRokN,
            int ai_maxRokN,
            DataTable harmonogramTable,
            DataTable parametryTable,
            DataTable cileTable,
            DataTable indikatoryTable,
            DataTable poznamkyTable,
            bool ulozVsechno)
        {
            // Without a project object, eProjekt_ID is required and the project is loaded from it
            // via ServerLoadZaklad. With an object, a null eProjekt_ID is taken from projekt.ID so
            // child rows get the right parent.
            if (projekt == null)
            {
                if (eProjekt_ID.IsNull) throw new Exception("Projekt k uložení nebyl rozpoznán.");
                projekt = new cProjekt(SessionId);
                projekt.ServerLoadZaklad(eProjekt_ID.ToString());               
            }
            else
            {
                if (eProjekt_ID.IsNull) eProjekt_ID = projekt.ID;
            }

            if (ucastnik != null)
                projekt.Ucastnik = ucastnik;

            // The searched year range covers both budget tables, taking the smaller minimum and
            // the larger maximum. For example, ranges 2019–2021 and 2023–2025 give 2019 to 2025.
            nastavMinMaxRok(projekt, investTable, neinvestTable, ai_minRokI < ai_minRokN ? ai_minRokI : ai_minRokN, ai_maxRokI > ai_maxRokN ? ai_maxRokI : ai_maxRokN);
            // A null table yields a null array, while a table with no changed rows yields an empty
            // array; ServerSave receives either.
            cHarmonogram[] pole_harmonogram = harmonogramTable != null ? pripravHarmonogramy(SessionId, eProjekt_ID, harmonogramTable, ulozVsechno) : null;
            cParametr[] pole_parametr = parametryTable != null ? pripravParametry(SessionId, eProjekt_ID, parametryTable, ulozVsechno) : null;
            cCil[] pole_cil = cileTable != null ? pripravCile(SessionId, eProjekt_ID, cileTable, ulozVsechno) : null;
            cIndikator[] pole_indikator = indikatoryTable != null ? pripravIndikatory(SessionId, eProjekt_ID, indikatoryTable, ulozVsechno) : null;
            // Budget rows are built by cBilanceGridSingle whenever at least one of the two budget
            // tables is present.
            cBilance[] pole_bilance = (investTable != null || neinvestTable != null) ? pripravBilance(SessionId, eProjekt_ID, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, ulozVsechno) : null;
            cPoznamka[] pole_poznamky = poznamkyTable != null ? pripravPoznamky(SessionId, eProjekt_ID, poznamkyTable, ulozVsechno) : null;

            return projekt.ServerSave(pole_harmonogram, pole_parametr, pole_cil, pole_bilance, pole_indikator, pole_poznamky);

        }

        /// <summary>
        /// Sets projekt.Zacatek to the first year and projekt.Konec to the last year within
        /// minRok..maxRok in which any row with sr = 'A' has a nonzero value in its year column.
        /// </summary>
        private void nastavMinMaxRok(cProjekt projekt, DataTable investTable, DataTable neinvestTable, int minRok, int maxRok)
        {
            int minRokN = 5000;
            int maxRokN = 0;

            DataTable dtCela = null;

            // The tables are copied and merged into one, so the caller's tables are left
            // untouched.
            if (investTable != null)
                dtCela = investTable.Copy();

            if (neinvestTable != null)
            {
                if (dtCela != null)
                    dtCela.Merge(neinvestTable.Copy());
                else
                    dtCela = neinvestTable.Copy();
            }

            if (dtCela != null)
            {
                DataView dw = new DataView(dtCela);
                dw.RowFilter = " sr = 'A' ";
                // With no sr = 'A' rows, the project's years are left unchanged.
                if (dw.Count > 0)
                {

                    decimal dec = 0;
                    // Upward scan: for each year, rows are checked until one has a nonzero
                    // absolute value, and the first such year is stored in maxRokN.
                    for (int i = minRok; maxRokN < 1 && i < maxRok + 1; i++)
                    {
                        dec = 0;
                        foreach (DataRowView rw in dw)
                        {
                            // Every year in range must exist as a column named R plus the year,
                            // such as R2021, or the lookup throws. DBNull counts as zero.
                            if (rw["R" + i.ToString()] != Convert.DBNull)
                                dec = Math.Abs(Convert.ToDecimal(rw["R" + i.ToString()]));

                            if (dec != 0)
                                break;
                        }
                        if (dec != 0)
                        {
                            maxRokN = i;
                            break;
                        }

                    }

                    // The downward scan from maxRok finds the last year with a nonzero value and
                    // stores it in minRokN; 5000 marks it as not yet found.
                    for (int i = maxRok; minRokN > 4999 && i > minRok - 1; i--)
                    {
                        dec = 0;
                        foreach (DataRowView rw in dw)
                        {
                            if (rw["R" + i.ToString()] != Convert.DBNull)
                                dec = Math.Abs(Convert.ToDecimal(rw["R" + i.ToString()]));

                            if (dec != 0)
                                break;
                        }
                        if (dec != 0)
                        {
                            minRokN = i;
                            break;
                        }

                    }

                    // Example: with minRok 2019 and maxRok 2025, if the only nonzero values are in
                    // R2021 and R2023, Zacatek becomes 2021 and Konec 2023. If no year has a
                    // nonzero value, Zacatek gets 0 and Konec 5000.
                    projekt.Zacatek = maxRokN;
                    projekt.Konec = minRokN;
                }

            }

        }


        private cBilance[] pripravBilance(DBGuid SessionId,
            DBGuid eProjekt_ID,
            DataTable investTable,
            DataTable neinvestTable,
            int ai_minRokI,
            int ai_maxRokI,
            int ai_minRokN,
            int ai_maxRokN,
            bool ulozVsechno)
        {
            cBilanceGridSingle bg = new cBilanceGridSingle();
            return bg.PripravBilance(SessionId, eProjekt_ID, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, ulozVsechno);
        }

        /// <summary>
        /// Turns changed harmonogram rows into entities; the parameter, goal, indicator and note
        /// helpers follow the same pattern.
        /// </summary>
        private cHarmonogram[] pripravHarmonogramy(DBGuid SessionId, DBGuid eProjekt_ID, DataTable harmonogram, bool ulozVsechno)
        {
            List<cHarmonogram> l = new List<cHarmonogram>();
            cHarmonogram c;
            if (harmonogram != null && harmonogram.Rows.Count > 0)
            {
                foreach (DataRow r in harmonogram.Rows)
                {
                    // Rows in state Unchanged produce no entity, so they are neither saved nor
                    // deleted.
                    if (r.RowState == DataRowState.Unchanged) continue;
                    c = new cHarmonogram(SessionId);
                    // Modified rows, or any row when ulozVsechno is set, start from the stored
                    // record loaded by the row's ID, so fields not copied below keep their
                    // database values. Other rows start from a new object.
                    if (r.RowState == DataRowState.Modified || ulozVsechno)
                    {
                        c.ServerLoad(r["ID"].ToString());
                    }
                    // Deletion is signalled by the deleteRow column rather than by row state. A
                    // marked entity is only flagged Deleted, and no fields are copied to it.
                    if (Convert.ToBoolean(r["deleteRow"]))
                    {
                        c.Deleted = true;
                    }
                    else
                    {
                        // Each kept row is bound to eProjekt_ID, the project ID resolved by the
                        // caller.
                        c.EProjekt_ID = eProjekt_ID.ToString();
                        c.EKodyHarmonogram_id = r["eKodyHarmonogram_id"].ToString();
                        c.PoradoveCislo = r["poradoveCislo"].ToString();
                        c.DatumZahajeni = r["datumZahajeni"].ToString();
                        c.DatumUkonceni = r["datumUkonceni"].ToString();
                        c.ZavaznostDatumZahajeni = r["zavaznostDatumZahajeni"].ToString();
                        c.ZavaznostDatumUkonceni = r["zavaznostDatumUkonceni"].ToString();
                    }
                    l.Add(c);

                }
            }

            // Returns an empty array when the table has no rows or only unchanged ones.
            return l.ToArray();
        }

        private cParametr[] pripravParametry(DBGuid SessionId, DBGuid eProjekt_ID, DataTable parametry, bool ulozVsechno)
        {
            List<cParametr> l = new List<cParametr>();
            cParametr c;
            if (parametry != null && parametry.Rows.Count > 0)
            {
                foreach (DataRow r in parametry.Rows)
                {
                    if (r.RowState == DataRowState.Unchanged) continue;

                    c = new cParametr(SessionId);
                    // As with harmonogram rows, a load by ID precedes overwriting only for
                    // modified rows or when ulozVsechno is set.
                    if (r.RowState == DataRowState.Modified || ulozVsechno)
                    {
                        c.ServerLoad(r["ID"].ToString());
                    }
                    if (Convert.ToBoolean(r["deleteRow"]))
                    {
                        c.Deleted = true;
                    }
                    else
                    {
                        c.EProjekt_ID = eProjekt_ID.ToString();
                        c.PoradoveCislo = r["poradoveCislo"].ToString();
                        c.Parametr = r["parametr"].ToString();
                        c.Jednotka = r["jednotka"].ToString();
                        c.Hodnota = r["hodnota"].ToString();
                        c.Zavaznost = r["zavaznost"].ToString();
                        c.MinHodnota = r["minHodnota"].ToString();
                        c.MaxHodnota = r["maxHodnota"].ToString();
                    }
                    l.Add(c);
                }
            }

            return l.ToArray();
        }

        private cCil[] pripravCile(DBGuid SessionId, DBGuid eProjekt_ID, DataTable cile, bool ulozVsechno)
        {
            List<cCil> l = new List<cCil>();
            cCil c;
            if (cile != null && cile.Rows.Count > 0)
            {
                foreach (DataRow r in cile.Rows)
                {
                    if (r.RowState == DataRowState.Unchanged) continue;

                    c = new cCil(SessionId);
                    if (r.RowState == DataRowState.Modified || ulozVsechno)
                    {
                        c.ServerLoad(r["ID"].ToString());
                    }
                    if (Convert.ToBoolean(r["deleteRow"]))
                    {
                        c.Deleted = true;
                    }
                    else
                    {
                        c.EProjekt_ID = eProjekt_ID.ToString();
                        c.PoradoveCislo = r["poradoveCislo"].ToString();
                        // An empty goal text is stored as a single space.
                        c.Cil = string.IsNullOrEmpty(r["cil"].ToString()) ? " " : r["cil"].ToString();
                    }
                    l.Add(c);
                }
            }

            return l.ToArray();
        }

        private cIndikator[] pripravIndikatory(DBGuid SessionId, DBGuid eProjekt_ID, DataTable indikatory, bool ulozVsechno)
        {
            List<cIndikator> l = new List<cIndikator>();
            cIndikator c;
            if (indikatory != null && indikatory.Rows.Count > 0)
            {
                foreach (DataRow r in indikatory.Rows)
                {
                    if (r.RowState == DataRowState.Unchanged) continue;

                    c = new cIndikator(SessionId);
                    if (r.RowState == DataRowState.Modified || ulozVsechno)
                    {
                        c.ServerLoad(r["ID"].ToString());
                    }
                    if (Convert.ToBoolean(r["deleteRow"]))
                    {
                        c.Deleted = true;
                    }
                    else
                    {
                        c.EProjekt_ID = eProjekt_ID.ToString();
                        c.PoradoveCislo = r["poradoveCislo"].ToString();
                        c.Indikator = r["indikator"].ToString();
                        c.TypIndikatoru = r["typIndikatoru"].ToString();
                        c.Jednotka = r["jednotka"].ToString();
                        c.Zdroj = r["zdroj"].ToString();
                        c.VychoziHodnota = r["vychoziHodnota"].ToString();
                        c.CilovaHodnota = r["cilovaHodnota"].ToString();
                        c.DatumCile = r["datumCile"].ToString();
                        c.Zavaznost = r["zavaznost"].ToString();
                        c.MinHodnota = r["minHodnota"].ToString();
                        c.MaxHodnota = r["maxHodnota"].ToString();
                        // The unit price is always set to zero for indicators saved here.
                        c.JednotkovaCena = 0;

                    }
                    l.Add(c);
                }
            }

            return l.ToArray();
        }

        private cPoznamka[] pripravPoznamky(DBGuid SessionId, DBGuid eProjekt_ID, DataTable poznamky, bool ulozVsechno)
        {
            List<cPoznamka> l = new List<cPoznamka>();
            cPoznamka c;
            if (poznamky != null && poznamky.Rows.Count > 0)
            {
                foreach (DataRow r in poznamky.Rows)
                {
                    if (r.RowState == DataRowState.Unchanged) continue;

                    c = new cPoznamka(SessionId);
                    // Notes follow the same rule: a load by ID happens first only for modified
                    // rows or when ulozVsechno is set.
                    if (r.RowState == DataRowState.Modified || ulozVsechno)
                    {
                        c.ServerLoad(r["ID"].ToString());
                    }
                    if (Convert.ToBoolean(r["deleteRow"]))
                    {
                        c.Deleted = true;
                    }
                    else
                    {
                        c.EProjekt_ID = eProjekt_ID.ToString();
                        c.PoradoveCislo = r["poradoveCislo"].ToString();
                        c.Poznamka = r["poznamka"].ToString();
                    }
                    l.Add(c);
                }
            }

            return l.ToArray();
        }

    }
}
