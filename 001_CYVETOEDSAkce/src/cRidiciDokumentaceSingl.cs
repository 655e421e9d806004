/*
 * Saves a cRidiciDokumentace record with its child records and brings dependent project data into
 * line with it. Both public methods do all their reading before the transaction starts. They load
 * the other documents of the same project that are flagged for evaluation and clear that flag in
 * memory. They also work out which yearly balance rows and balance rows, and in
 * OpravDatumSchvaleni also which schedule items and parameters, must take values from the
 * document. Only then do they open a transaction on the document, save the document first and then
 * everything gathered, and either commit or roll back and rethrow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Holds the two public operations. Every private helper reads through
    /// cBaseDataCommunication.VratTabulkuZSQL with the document's SessionId and returns loaded
    /// objects that have changed values but are not saved.
    /// </summary>
    [ServerSide(ServerMode.Delivery)]
    internal class cRidiciDokumentaceSingl : cIsprofinCommunicationSingle
    {
        public cRidiciDokumentaceSingl()
        {
        }

        #region Server metody

        /// <summary>
        /// Saves the document, its identification and the five child arrays, and returns the
        /// document ID read after the document's own save, so a new document returns the ID that
        /// save assigned. Each child gets ERidiciDokumentace_id from that ID before it is saved,
        /// which is why the document must be saved first. pole_Bilance also feeds the yearly
        /// balance recalculation, so the saved lines and the recalculated Dokumentace values come
        /// from the same client data.
        /// </summary>
        [MethodSingl]
        public string UlozRidiciDokumentaci(cProjekt _cProjekt, cRidiciDokumentace _cRidiciDokumentace, cRidiciDokumentaceIdentifikace _cRidiciDokumentaceIdentifikace, cRidiciDokumentaceCil[] pole_Cil, cRidiciDokumentaceIndikator[] pole_Identifikator, cRidiciDokumentaceParametr[] pole_Parametr, cRidiciDokumentaceTerminy[] pole_Termin, cRidiciDokumentaceBilance[] pole_Bilance)
        {
            string _result = "";
            // Runs before the document is saved, so for a new document whose ID is still null
            // every other flagged document of the project is collected for clearing.
            ArrayList list_cRidiciDokumentace = zmenaDatumuSchvaleni(_cRidiciDokumentace);
            List<cBilanceRoky> listCBilanceRoky = new List<cBilanceRoky>();

            List<cBilance> listCBilance = new List<cBilance>();
            // Corrections are worked out before BeginTransaction against the stored state and only
            // queued in these two lists. They are written near the end of the transaction, after
            // all child records.
            updateBilanceRoky(listCBilanceRoky, listCBilance, _cRidiciDokumentace, pole_Bilance);

            // The transaction belongs to the document object; the same object commits it or rolls
            // it back below.
            _cRidiciDokumentace.BeginTransaction();

            try
            {
                //Ulozeni ridici dokumentace
                _cRidiciDokumentace.ServerSave();

                // The project is optional; a null project is simply not saved.
                if (_cProjekt != null)
                    _cProjekt.ServerSave();

                if (list_cRidiciDokumentace != null)
                {
                    // Saves the project's other documents with PlatnyProVyhodnoceni cleared, so
                    // after commit this document is the only flagged one whenever it claimed the
                    // flag.
                    foreach (cRidiciDokumentace _cRidiciDokumentaceShejdir in list_cRidiciDokumentace)
                    {
                        if (_cRidiciDokumentaceShejdir != null)
                            _cRidiciDokumentaceShejdir.ServerSave();
                    }
                }

                //ulozeni identifikace
                _result = _cRidiciDokumentace.ID;
                // Links the identification to the ID the document has after its save.
                _cRidiciDokumentaceIdentifikace.ERidiciDokumentace_id = _cRidiciDokumentace.ID;
                _cRidiciDokumentaceIdentifikace.ServerSave();

                //ulozeni cilu
                foreach (cRidiciDokumentaceCil _cRidiciDokumentaceCil in pole_Cil)
                {
                    // Every child is stamped with the document ID before saving. A null array
                    // makes the foreach throw, and the catch then rolls back everything saved so
                    // far.
                    _cRidiciDokumentaceCil.ERidiciDokumentace_id = _cRidiciDokumentace.ID;
                    _cRidiciDokumentaceCil.ServerSave();
                }

                //ulozeni indikatoru
                foreach (cRidiciDokumentaceIndikator _cRidiciDokumentaceIndikator in pole_Identifikator)
                {
                    _cRidiciDokumentaceIndikator.ERidiciDokumentace_id = _cRidiciDokumentace.ID;
                    _cRidiciDokumentaceIndikator.ServerSave();
                }

                //Ulozeni parametru
                foreach (cRidiciDokumentaceParametr _cRidiciDokumentaceParametr in pole_Parametr)
                {
                    _cRidiciDokumentaceParametr.ERidiciDokumentace_id = _cRidiciDokumentace.ID;
                    _cRidiciDokumentaceParametr.ServerSave();
                }

                //Ulozeni terminu
                foreach (cRidiciDokumentaceTerminy _cRidiciDokumentaceTerminy in pole_Termin)
                {
                    _cRidiciDokumentaceTerminy.ERidiciDokumentace_id = _cRidiciDokumentace.ID;
                    _cRidiciDokumentaceTerminy.ServerSave();
                }

                //ulozeni bilance
                foreach (cRidiciDokumentaceBilance _cRidiciDokumentaceBilance in pole_Bilance)
                {
                    _cRidiciDokumentaceBilance.ERidiciDokumentace_id = _cRidiciDokumentace.ID;
                    _cRidiciDokumentaceBilance.ServerSave();
                }

                //ulozeni roku
                foreach (cBilanceRoky cBilanceRoky in listCBilanceRoky)
                {
                    // Yearly balance rows queued by updateBilanceRoky, with Dokumentace already
                    // set to the recalculated sum, or to 0 for a document of type N2.
                    cBilanceRoky.ServerSave();
                }

                //ulozeni bilance
                foreach (cBilance cBilance in listCBilance)
                {
                    // Balance rows whose Zavaznost, MinHodnota and MaxHodnota were taken over from
                    // the document's balance lines.
                    cBilance.ServerSave();
                }

                // Commit
                _cRidiciDokumentace.CommitTransaction();
            }
            catch (Exception)
            {
                // Rollback
                _cRidiciDokumentace.RollbackTransaction();

                // A bare throw keeps the original exception and its stack trace after the
                // rollback.
                throw;
            }

            // Holds the ID of the saved document, assigned inside the try block.
            return _result;
        }

        /// <summary>
        /// Re-applies an already stored document to its project without touching the document's
        /// children. The balance input comes from the document's stored balance lines because null
        /// is passed to updateBilanceRoky. Schedule items take end dates from the stored terms, and
        /// project parameters take the stored document parameters. The document needs an ID here,
        /// since the term and parameter queries call ID.ToString().
        /// </summary>
        [MethodSingl]
        public void OpravDatumSchvaleni(cRidiciDokumentace _cRidiciDokumentace, cProjekt _cProjekt)
        {
            ArrayList list_cRidiciDokumentace = zmenaDatumuSchvaleni(_cRidiciDokumentace);
            List<cBilanceRoky> listCBilanceRoky = new List<cBilanceRoky>();
            List<cBilance> listCBilance = new List<cBilance>();

            // With null, updateBilanceRoky reads the stored balance lines of this document instead
            // of client data.
            updateBilanceRoky(listCBilanceRoky, listCBilance, _cRidiciDokumentace, null);
            // Both helpers load current project objects and set new values on them in memory only.
            // Nothing is written until the transaction below, so a failure in either helper leaves
            // the database untouched.
            cHarmonogram[] listHarmonogram = updateRidiciDokumentaceTerminy(_cRidiciDokumentace);
            List<cParametr> listParametr = updateParametry(_cRidiciDokumentace);

            _cRidiciDokumentace.BeginTransaction();

            try
            {
                //ulozeni ridici dokumentace
                _cRidiciDokumentace.ServerSave();

                if (_cProjekt != null)
                    _cProjekt.ServerSave();

                // Schedule items updated from the document's terms, one per stored term row.
                foreach (cHarmonogram _cHarmonogram in listHarmonogram)
                {
                    _cHarmonogram.ServerSave();
                }

                if (list_cRidiciDokumentace != null)
                {
                    // Clears the evaluation flag on the project's other documents, as on the save
                    // path.
                    foreach (cRidiciDokumentace _cRidiciDokumentaceShejdir in list_cRidiciDokumentace)
                    {
                        if (_cRidiciDokumentaceShejdir != null)
                            _cRidiciDokumentaceShejdir.ServerSave();
                    }
                }

                //ulozeni roku
                foreach (cBilanceRoky cBilanceRoky in listCBilanceRoky)
                {
                    // Yearly rows whose Dokumentace no longer matched the stored document sums, or
                    // that were reset for N2.
                    cBilanceRoky.ServerSave();
                }

                //ulozeni bilance
                foreach (cBilance cBilance in listCBilance)
                {
                    // Balance rows whose severity or limits are taken from the document.
                    cBilance.ServerSave();
                }

                //ulozeni parametru
                foreach (cParametr _cParametr in listParametr)
                {
                    // Project parameters whose severity or limits differ from the document's
                    // parameters.
                    _cParametr.ServerSave();
                }

                // Commit
                _cRidiciDokumentace.CommitTransaction();
            }
            catch (Exception)
            {
                // Rollback
                _cRidiciDokumentace.RollbackTransaction();

                // Rethrows after rollback so the caller sees the original failure.
                throw;
            }
        }

        /// <summary>
        /// Returns the other documents of the same project that are stored with
        /// platnyProVyhodnoceni = 1. Each one is loaded with PlatnyProVyhodnoceni set to false but
        /// is not saved. When the given document is not flagged, the result is an empty list rather
        /// than null, so other documents are cleared only when this one claims the flag.
        /// </summary>
        private ArrayList zmenaDatumuSchvaleni(cRidiciDokumentace _cRidiciDokumentace)
        {
            ArrayList list_cRidiciDokumentace = new ArrayList();

            if (_cRidiciDokumentace.PlatnyProVyhodnoceni.ToBoolean())
            {
                Hashtable hash = new Hashtable();
                hash.Add("eProjekt_id", _cRidiciDokumentace.EProjekt_id.ToString());
                hash.Add("platnyProVyhodnoceni", 1);

                // The project ID and the flag value go in as named query parameters rather than
                // into a filter string.
                DataTable tblRD = cBaseDataCommunication.VratTabulkuZSQL("_eRidiciDokumentace", _cRidiciDokumentace.SessionId, null, hash);

                foreach (DataRow dr in tblRD.Rows)
                {
                    // Skips the document itself by comparing IDs. A null ID, as for a document not
                    // yet saved, never equals a row ID, so every flagged row is taken.
                    if (_cRidiciDokumentace.ID == null || _cRidiciDokumentace.ID != dr["id"].ToString())
                    {
                        cRidiciDokumentace rd = new cRidiciDokumentace(_cRidiciDokumentace.SessionId);
                        rd.ServerLoad(dr["id"].ToString());
                        rd.PlatnyProVyhodnoceni = false;
                        list_cRidiciDokumentace.Add(rd);
                    }
                }
            }

            return list_cRidiciDokumentace;
        }

        /// <summary>
        /// For each stored term row of the document, finds the project's schedule item whose row
        /// code equals the term's KodHarmonogram. It then copies Dokonceni and DokonceniZavaznost
        /// into that item. The array has one slot per term row and is filled in row order, so it
        /// holds no null entries when the loop finishes.
        /// </summary>
        private cHarmonogram[] updateRidiciDokumentaceTerminy(cRidiciDokumentace cRidiciDokumentace)
        {
            // Doubling single quotes keeps the ID inside the SQL string literal of the filter.
            DataTable tblHarmonogram = cBaseDataCommunication.VratTabulkuZSQL("_eRidiciDokumentaceTerminy", cRidiciDokumentace.SessionId, "eRidiciDokumentace_id='" + cRidiciDokumentace.ID.ToString().Replace("'", "''") + "'");
            int i = 0;
            cHarmonogram[] result = new cHarmonogram[tblHarmonogram.Rows.Count];

            foreach (DataRow dr in tblHarmonogram.Rows)
            {
                Hashtable pHash = new Hashtable();
                pHash.Add("eProjekt_ID", cRidiciDokumentace.EProjekt_id.ToString());
                // The filter compares column kodRadku of alias K with the term's KodHarmonogram,
                // while the project ID goes in as a parameter.
                DataTable tbl_eHarmonogramGrid = cBaseDataCommunication.VratTabulkuZSQL("_eHarmonogramGrid", cRidiciDokumentace.SessionId, "K." + "kodRadku" + "='" + dr["KodHarmonogram"].ToString().Replace("'", "''") + "'", pHash);

                cHarmonogram _cHarmonogram = new cHarmonogram(cRidiciDokumentace.SessionId);
                // Only the first matching grid row is used. A term with no match makes Rows[0]
                // throw, and since this runs before BeginTransaction nothing gets saved.
                _cHarmonogram.ServerLoad(tbl_eHarmonogramGrid.Rows[0]["id"].ToString());
                _cHarmonogram.DatumUkonceni = dr["Dokonceni"].ToString();
                _cHarmonogram.ZavaznostDatumUkonceni = dr["DokonceniZavaznost"].ToString();
                result[i++] = _cHarmonogram;
            }
            return result;
        }

        /// <summary>
        /// Pairs each project parameter with the document parameter that has the same name and
        /// sequence number. It returns loaded project parameters whose Zavaznost, MinHodnota and
        /// MaxHodnota should take the document's values. A project parameter without a partner is
        /// left out.
        /// </summary>
        private List<cParametr> updateParametry(cRidiciDokumentace _cRidiciDokumentace)
        {
            List<cParametr> _result = new List<cParametr>();

            decimal minHodnotaProj = 0;
            decimal maxHodnotaProj = 0;
            decimal minHodnotaRD = 0;
            decimal maxHodnotaRD = 0;
            int poradoveCislo = 0;

            DataView dv_tableRD = new DataView(cBaseDataCommunication.VratTabulkuZSQL("_eRidiciDokumentaceParametr",
                                _cRidiciDokumentace.SessionId,
                                string.Format(" eRidiciDokumentace_id = '{0}' ", _cRidiciDokumentace.ID.ToString().Replace("'", "''"))));
            // FindRows searches by this sort order, so the key array below must hold the parameter
            // name first and the sequence number second.
            dv_tableRD.Sort = "parametrNazev, poradoveCislo";

            Hashtable pHash = new Hashtable();
            pHash.Add("eProjekt_ID", _cRidiciDokumentace.EProjekt_id.ToString());
            DataTable tab_eParametr = cBaseDataCommunication.VratTabulkuZSQL("_eParametr",
                                    _cRidiciDokumentace.SessionId,
                                    null, pHash);

            DataRowView[] dr;

            foreach (DataRow dr_tableProj in tab_eParametr.Rows)
            {
                // A project parameter with a missing or non-integer poradoveCislo aborts the whole
                // operation before anything is saved.
                if (!int.TryParse(dr_tableProj["poradoveCislo"].ToString(), out poradoveCislo))
                {
                    throw new Exception("Pořadové číslo není vyplněno nebo není typu integer.");
                }

                // Looks up the document rows whose parametrNazev and poradoveCislo match this
                // project parameter's name and sequence number.
                dr = dv_tableRD.FindRows(new object[] { dr_tableProj["parametr"].ToString(), poradoveCislo });
                if (dr.Length > 0)
                {
                    minHodnotaRD = 0;
                    maxHodnotaRD = 0;
                    minHodnotaProj = 0;
                    maxHodnotaProj = 0;

                    // TryParse yields 0 for an empty or unparsable value, so a missing limit
                    // compares as 0 on both sides.
                    decimal.TryParse(dr_tableProj["minHodnota"].ToString(), out minHodnotaProj);
                    decimal.TryParse(dr_tableProj["maxHodnota"].ToString(), out maxHodnotaProj);
                    decimal.TryParse(dr[0]["minHodnota"].ToString(), out minHodnotaRD);
                    decimal.TryParse(dr[0]["maxHodnota"].ToString(), out maxHodnotaRD);

                    // A pair is taken over when the severities differ, or when both are "int" and
                    // either limit differs. Example: project int 5..10 against document int 5..12
                    // becomes 5..12. Two rows with the same severity other than "int" are skipped
                    // whatever their limits.
                    if (dr_tableProj["zavaznost"].ToString() != dr[0]["zavaznost"].ToString() ||
                        ((dr_tableProj["zavaznost"].ToString() == "int" &&
                        (minHodnotaRD != minHodnotaProj || maxHodnotaRD != maxHodnotaProj))))
                    {
                        cParametr resultParametr = new cParametr(_cRidiciDokumentace.SessionId);
                        resultParametr.ServerLoad(dr_tableProj["id"].ToString());
                        // Only the first matching document row is used if the name and number
                        // occur more than once.
                        resultParametr.Zavaznost = dr[0]["zavaznost"].ToString();
                        resultParametr.MinHodnota = minHodnotaRD;
                        resultParametr.MaxHodnota = maxHodnotaRD;

                        _result.Add(resultParametr);
                    }
                }
            }

            return _result;
        }

        /// <summary>
        /// metoda zjistíc zda je bilance roky v pořádku, pokud není, je přidána do listu pro přepočítání
        /// </summary>
        private void updateBilanceRoky(List<cBilanceRoky> _list_cBilanceRoky, List<cBilance> _list_cBilance, cRidiciDokumentace _cRidiciDokumentace, cRidiciDokumentaceBilance[] _poleRidiciDokumentace)
        {
            //pokud je RD typu N2, vynuluje se hodnota dokumentace u všech bilancí roky projektu
            if (_cRidiciDokumentace.TypRD.ToUpper() == "N2")
            {
                // This branch ignores the balance input. Rows already at 0 are neither reloaded
                // nor queued.
                DataTable tblBilanceRoky = getTableBilanceRoky(_cRidiciDokumentace);

                //projdu všechny výskyty záznamů bilance roky
                foreach (DataRow dr in tblBilanceRoky.Rows)
                {
                    //vytáhnu hodnotu Dokumentace
                    decimal dokumentace = Convert.ToDecimal(dr["dokumentace"]);

                    //jestliže je různá od 0
                    if (dokumentace != 0)
                    {
                        // Loads the full yearly row so that its save writes Dokumentace = 0 and
                        // keeps its other values.
                        cBilanceRoky _cBilanceRoky = new cBilanceRoky(_cRidiciDokumentace.SessionId);
                        _cBilanceRoky.ServerLoad(dr["id"].ToString());
                        _cBilanceRoky.Dokumentace = 0;

                        _list_cBilanceRoky.Add(_cBilanceRoky);
                    }
                }
            }
            else
            {
                //pokud je RD platná pro vyhodnocení (střídavě RD, ostatní RD nepřepočítávám)
                if (_cRidiciDokumentace.PlatnyProVyhodnoceni.ToBoolean())
                {
                    //vytvorim hash mapu s castkami kodu radku
                    Dictionary<string, decimal> dic_castkaRKoduradku0 = new Dictionary<string, decimal>();
                    // There are six accumulators for year offsets 0 to 5 from the base year:
                    // offset 0 pairs with castkaR, 1 with castkaR1, and so on up to castkaR5. Each
                    // maps the composite row key to the summed amount for that year.
                    Dictionary<string, decimal> dic_castkaRKoduradku1 = new Dictionary<string, decimal>();
                    Dictionary<string, decimal> dic_castkaRKoduradku2 = new Dictionary<string, decimal>();
                    Dictionary<string, decimal> dic_castkaRKoduradku3 = new Dictionary<string, decimal>();
                    Dictionary<string, decimal> dic_castkaRKoduradku4 = new Dictionary<string, decimal>();
                    Dictionary<string, decimal> dic_castkaRKoduradku5 = new Dictionary<string, decimal>();

                    // For each eBilance_id, holds the severity and limits of the first balance
                    // line seen; later lines of the same balance do not change them.
                    Dictionary<string, string> dic_zavaznostBilance = new Dictionary<string, string>();
                    Dictionary<string, decimal> dic_minBilance = new Dictionary<string, decimal>();
                    Dictionary<string, decimal> dic_maxBilance = new Dictionary<string, decimal>();

                    decimal minHodnota = 0;
                    decimal maxHodnota = 0;

                    decimal castka = 0;
                    decimal castka1 = 0;
                    decimal castka2 = 0;
                    decimal castka3 = 0;
                    decimal castka4 = 0;
                    decimal castka5 = 0;

                    if (_poleRidiciDokumentace == null)
                    {   //pokud nejsou z klienta dodány hodnoty,
                        //tak musím pro každý výskyt bilance roky zkontrolovat a projít všechny bilance RD
                        DataTable tblRDBilance = cBaseDataCommunication.VratTabulkuZSQL("_eRidiciDokumentaceBilance", _cRidiciDokumentace.SessionId, string.Format(" eRidiciDokumentace_id = '{0}' ", (_cRidiciDokumentace.ID ?? string.Empty).Replace("'", "''")));

                        // Each stored line of this document contributes, and empty or unparsable
                        // amounts and limits count as 0 through TryParse. The variables are reset
                        // for every row.
                        foreach (DataRow dr in tblRDBilance.Rows)
                        {
                            minHodnota = 0;
                            maxHodnota = 0;

                            castka = 0;
                            castka1 = 0;
                            castka2 = 0;
                            castka3 = 0;
                            castka4 = 0;
                            castka5 = 0;

                            decimal.TryParse(dr["minHodnota"].ToString(), out minHodnota);
                            decimal.TryParse(dr["maxHodnota"].ToString(), out maxHodnota);

                            decimal.TryParse(dr["castkaR"].ToString(), out castka);
                            decimal.TryParse(dr["castkaR1"].ToString(), out castka1);
                            decimal.TryParse(dr["castkaR2"].ToString(), out castka2);
                            decimal.TryParse(dr["castkaR3"].ToString(), out castka3);
                            decimal.TryParse(dr["castkaR4"].ToString(), out castka4);
                            decimal.TryParse(dr["castkaR5"].ToString(), out castka5);

                            //naplnim hashtable hodnotami castkaR.
                            nactiCastkuRKodyRadku(dr["kodRadku"].ToString(),
                                                    dic_castkaRKoduradku0, dic_castkaRKoduradku1,
                                                    dic_castkaRKoduradku2, dic_castkaRKoduradku3,
                                                    dic_castkaRKoduradku4, dic_castkaRKoduradku5,
                                                    dr["eKodyRadku_id"].ToString(), dr["rpd"].ToString(),
                                                    dr["spolufinancovani"].ToString(),
                                                    castka, castka1, castka2, castka3, castka4, castka5,
                                                    dic_zavaznostBilance, dr["eBilance_id"].ToString(), dr["zavaznost"].ToString(),
                                                    dic_minBilance, dic_maxBilance,
                                                    minHodnota, maxHodnota);
                        }
                    }
                    else
                    {
                        //data jsou z klienta dodána, tj. chci proverit pouze RD kterou ukládám
                        foreach (cRidiciDokumentaceBilance _cRidiciDokumentaceBilance in _poleRidiciDokumentace)
                        {
                            minHodnota = 0;
                            maxHodnota = 0;

                            // Null limits count as 0. The six amounts, by contrast, are converted
                            // directly with ToDecimal.
                            if (!_cRidiciDokumentaceBilance.MinHodnota.IsNull)
                            {
                                minHodnota = _cRidiciDokumentaceBilance.MinHodnota.ToDecimal();
                            }

                            if (!_cRidiciDokumentaceBilance.MaxHodnota.IsNull)
                            {
                                maxHodnota = _cRidiciDokumentaceBilance.MaxHodnota.ToDecimal();
                            }

                            //naplnim hashtable hodnotami castkaR.
                            nactiCastkuRKodyRadku(_cRidiciDokumentaceBilance.KodRadku.ToString(),
                                                    dic_castkaRKoduradku0, dic_castkaRKoduradku1,
                                                    dic_castkaRKoduradku2, dic_castkaRKoduradku3,
                                                    dic_castkaRKoduradku4, dic_castkaRKoduradku5,
                                                    _cRidiciDokumentaceBilance.EKodyRadku_id.ToString(), _cRidiciDokumentaceBilance.Rpd.ToString(),
                                                    _cRidiciDokumentaceBilance.Spolufinancovani.ToString(),
                                                    _cRidiciDokumentaceBilance.CastkaR.ToDecimal(),
                                                    _cRidiciDokumentaceBilance.CastkaR1.ToDecimal(),
                                                    _cRidiciDokumentaceBilance.CastkaR2.ToDecimal(),
                                                    _cRidiciDokumentaceBilance.CastkaR3.ToDecimal(),
                                                    _cRidiciDokumentaceBilance.CastkaR4.ToDecimal(),
                                                    _cRidiciDokumentaceBilance.CastkaR5.ToDecimal(),
                                                    dic_zavaznostBilance, _cRidiciDokumentaceBilance.EBilance_id.ToString(), _cRidiciDokumentaceBilance.Zavaznost.ToString(),
                                                    dic_minBilance, dic_maxBilance,
                                                    minHodnota, maxHodnota);
                        }
                    }

                    //acquiring and comparing
                    DataTable tblBilanceRoky = getTableBilanceRoky(_cRidiciDokumentace);
                    // Base year for the offsets. A yearly row for year base+2 is compared with the
                    // castkaR2 sums, while rows outside base..base+5 fall through the switch with
                    // a null dictionary and stay unchanged.
                    int zakladRokuProjektu = cIsprofinMain.VratRok(_cRidiciDokumentace.SessionId);
                    int rokZeVstupu = 0;
                    int rokKRoznoti = 0;
                    string column = "";

                    //vytáhnu všechny výskyty bilance roku náležící, danému projektu
                    foreach (DataRow dr in tblBilanceRoky.Rows)
                    {
                        // This key is built from kodPolozky where the accumulation used rpd. A
                        // yearly row therefore matches a document line only when both produce the
                        // same key.
                        column = RDLUtils.VytvoreniKliceProUnikatnostRadkuRidiciDokumentace(dr["eKodyRadku_id"].ToString(), dr["kodPolozky"].ToString(), dr["spolufinancovani"].ToString());

                        rokZeVstupu = Convert.ToInt32(dr["rok"]);
                        rokKRoznoti = rokZeVstupu - zakladRokuProjektu;

                        Dictionary<string, decimal> dic_castkaRKoduradku = null;
                        switch (rokKRoznoti)
                        {
                            case 0:
                                dic_castkaRKoduradku = dic_castkaRKoduradku0;
                                break;
                            case 1:
                                dic_castkaRKoduradku = dic_castkaRKoduradku1;
                                break;
                            case 2:
                                dic_castkaRKoduradku = dic_castkaRKoduradku2;
                                break;
                            case 3:
                                dic_castkaRKoduradku = dic_castkaRKoduradku3;
                                break;
                            case 4:
                                dic_castkaRKoduradku = dic_castkaRKoduradku4;
                                break;
                            case 5:
                                dic_castkaRKoduradku = dic_castkaRKoduradku5;
                                break;
                        }

                        if (dic_castkaRKoduradku != null)
                        {
                            // Passes the composite key, not a row id, as the last argument.
                            opravBilanceRoky(ref _list_cBilanceRoky, _cRidiciDokumentace, dic_castkaRKoduradku, dr, column);
                        }
                    }

                    //v hashmape ziskam zavaznost bilance radku, u bilancí u kterých nesouhlasí zavažnost převezmu hodnoty do cBilance k přepočtu
                    DataTable tblBilance = getTableBilance(_cRidiciDokumentace);

                    // Only balances that occur in the document's lines are considered. A balance
                    // is queued when its severity differs, or when the document severity is "int",
                    // in which case it is queued even if the limits already match.
                    foreach (DataRow dr in tblBilance.Rows)
                    {
                        string eBilance_id = dr["id"].ToString();
                        if (dic_zavaznostBilance.ContainsKey(eBilance_id))
                        {
                            string zavaznostD = dic_zavaznostBilance[eBilance_id];
                            string zavaznostT = dr["zavaznost"].ToString();
                            if (zavaznostD != zavaznostT || zavaznostD == "int")
                            {
                                cBilance _cBilance = new cBilance(_cRidiciDokumentace.SessionId);
                                _cBilance.ServerLoad(eBilance_id);
                                _cBilance.Zavaznost = zavaznostD;
                                // The min and max dictionaries were filled in the same call as
                                // dic_zavaznostBilance for the same key, so these lookups find an
                                // entry.
                                _cBilance.MinHodnota = dic_minBilance[eBilance_id];
                                _cBilance.MaxHodnota = dic_maxBilance[eBilance_id];

                                _list_cBilance.Add(_cBilance);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues one yearly row when the sums hold its key and the stored Dokumentace differs from
        /// the sum. Example: stored 100 against a sum of 150 queues the row with 150. A key missing
        /// from the sums leaves the row unchanged rather than zeroing it.
        /// </summary>
        private void opravBilanceRoky(ref List<cBilanceRoky> _list_cBilanceRoky, cRidiciDokumentace _cRidiciDokumentace, Dictionary<string, decimal> _dic_castkaRxKoduradku, DataRow dr, string _eKodyRadku_id)
        {
            if (_dic_castkaRxKoduradku.ContainsKey(_eKodyRadku_id))
            {
                decimal dokumentace = Convert.ToDecimal(dr["dokumentace"]);
                decimal castkaRKodyRadku = _dic_castkaRxKoduradku[_eKodyRadku_id];

                if (dokumentace != castkaRKodyRadku)
                {
                    cBilanceRoky _cBilanceRoky = new cBilanceRoky(_cRidiciDokumentace.SessionId);
                    _cBilanceRoky.ServerLoad(dr["id"].ToString());
                    _cBilanceRoky.Dokumentace = castkaRKodyRadku;
                    _list_cBilanceRoky.Add(_cBilanceRoky);
                }
            }
        }

        /// <summary>
        /// Yearly balance rows of the project, used by both branches of updateBilanceRoky. The
        /// project ID goes in as a named parameter.
        /// </summary>
        private DataTable getTableBilanceRoky(cRidiciDokumentace _cRidiciDokumentace)
        {
            Hashtable hash = new Hashtable();
            hash.Add("eProjekt_ID", _cRidiciDokumentace.EProjekt_id.ToString());
            DataTable result = cBaseDataCommunication.VratTabulkuZSQL("_eBilanceRokyRidiciDokumentace", _cRidiciDokumentace.SessionId, null, hash);
            return result;
        }

        private DataTable getTableBilance(cRidiciDokumentace _cRidiciDokumentace)
        {
            // Filters by eProjekt_ID in a string literal with quotes doubled.
            DataTable result = cBaseDataCommunication.VratTabulkuZSQL("_eBilance", _cRidiciDokumentace.SessionId, string.Format(" eProjekt_ID = '{0}' ", _cRidiciDokumentace.EProjekt_id.ToString().Replace("'", "''")));
            return result;
        }

        /// <summary>
        /// Adds one balance line to the accumulators. Lines whose kodRadku contains S in either
        /// case are skipped entirely, including their severity and limits.
        /// </summary>
        private void nactiCastkuRKodyRadku(string _kodRadku, Dictionary<string, decimal> _dic_castkaRKoduradku, Dictionary<string,
                decimal> _dic_castkaR1Koduradku, Dictionary<string, decimal> _dic_castkaR2Koduradku, Dictionary<string, decimal> _dic_castkaR3Koduradku,
             Dictionary<string, decimal> _dic_castkaR4Koduradku, Dictionary<string, decimal> _dic_castkaR5Koduradku, string _eKodyRadku_id, string _rpd,
             string _spolufinancovani, decimal _castka, decimal _castka1, decimal _castka2, decimal _castka3, decimal _castka4, decimal _castka5,
             Dictionary<string, string> _dic_zavaznostBilance, string _eBilance_id, string _zavaznost,
             Dictionary<string, decimal> _dic_minBilance, Dictionary<string, decimal> _dic_maxBilance, decimal _min, decimal _max)
        {
            if (!_kodRadku.ToUpper().Contains("S"))
            {
                // Lines are grouped by eKodyRadku_id, rpd and spolufinancovani. Two lines with the
                // same key and castkaR of 100 and 50 leave 150 for that key in the offset-0
                // dictionary.
                string column = RDLUtils.VytvoreniKliceProUnikatnostRadkuRidiciDokumentace(_eKodyRadku_id, _rpd, _spolufinancovani);

                if (_dic_castkaRKoduradku.ContainsKey(column))
                {
                    _dic_castkaRKoduradku[column] = _dic_castkaRKoduradku[column] + _castka;
                }
                else
                {
                    _dic_castkaRKoduradku.Add(column, _castka);
                }

                // The five later years are summed the same way, each into its own dictionary under
                // the same key.
                if (_dic_castkaR1Koduradku.ContainsKey(column))
                {
                    _dic_castkaR1Koduradku[column] = _dic_castkaR1Koduradku[column] + _castka1;
                }
                else
                {
                    _dic_castkaR1Koduradku.Add(column, _castka1);
                }

                if (_dic_castkaR2Koduradku.ContainsKey(column))
                {
                    _dic_castkaR2Koduradku[column] = _dic_castkaR2Koduradku[column] + _castka2;
                }
                else
                {
                    _dic_castkaR2Koduradku.Add(column, _castka2);
                }

                if (_dic_castkaR3Koduradku.ContainsKey(column))
                {
                    _dic_castkaR3Koduradku[column] = _dic_castkaR3Koduradku[column] + _castka3;
                }
                else
                {
                    _dic_castkaR3Koduradku.Add(column, _castka3);
                }

                if (_dic_castkaR4Koduradku.ContainsKey(column))
                {
                    _dic_castkaR4Koduradku[column] = _dic_castkaR4Koduradku[column] + _castka4;
                }
                else
                {
                    _dic_castkaR4Koduradku.Add(column, _castka4);
                }

                if (_dic_castkaR5Koduradku.ContainsKey(column))
                {
                    _dic_castkaR5Koduradku[column] = _dic_castkaR5Koduradku[column] + _castka5;
                }
                else
                {
                    _dic_castkaR5Koduradku.Add(column, _castka5);
                }

                //do hashtable si napovím zavaznost
                if (!_dic_zavaznostBilance.ContainsKey(_eBilance_id))
                {
                    _dic_zavaznostBilance.Add(_eBilance_id, _zavaznost);
                }

                // Kept in step with the severity entry above, so all three dictionaries always
                // share the same keys.
                if (!_dic_minBilance.ContainsKey(_eBilance_id))
                {
                    _dic_minBilance.Add(_eBilance_id, _min);
                }

                if (!_dic_maxBilance.ContainsKey(_eBilance_id))
                {
                    _dic_maxBilance.Add(_eBilance_id, _max);
                }
            }
        }

        #endregion Server metody
    }
}
