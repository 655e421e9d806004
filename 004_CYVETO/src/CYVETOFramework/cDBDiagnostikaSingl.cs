/*
 * Produces the database diagnostics table for a session's connection and keeps two callers from
 * regenerating the same database at once. A process-wide synchronized table records, under a
 * "computer$database" key, that a regeneration is running. A call first reads the stored
 * diagnostics and regenerates them if none came back or the newest timestamp is over a day old. It
 * can also return a notice table instead of regenerating. Concurrent callers wait on the mark, and
 * every failure ends as a message row instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Exposed in the SingltOn server mode. The two public methods marked MethodSinglAttribute only
    /// forward to the private workers.
    /// </summary>
    [ServerSideAttribute(ServerMode.SingltOn)]
    internal class cDBDiagnostikaSingl : cBaseForSingltOn
    {

        public cDBDiagnostikaSingl() { }

        [MethodSinglAttribute]
        public bool ProbihaPregenerovani(DBGuid sId)
        {
            return probihaPregenerovani(sId);
        }

        [MethodSinglAttribute]
        public System.Data.DataTable VratTabulkuDBDiagnostiky(DBGuid sId, bool pregenerovat, bool negenerAuto)
        {
            return vratTabulkuDBDiagnostiky(sId, pregenerovat, negenerAuto);
        }




        /// <summary>
        /// Static, so it is shared by every instance in the process. A key that is present means a
        /// regeneration for that computer and database is in progress. The value stored is
        /// irrelevant.
        /// </summary>
        private static Hashtable coSePravePregenerovava = Hashtable.Synchronized(new Hashtable());


        /// <summary>
        /// Only checks for a mark and does not wait. The key is built from the same connection info
        /// as in the worker below.
        /// </summary>
        private bool probihaPregenerovani(DBGuid sId)
        {

            string vCompName = "";
            string vDBExposedName = "";
            CYVETO.Sys.Obj.ConnectionStack.GetConnectionInfo(sId.ToString(), ref vCompName, ref vDBExposedName);

            return coSePravePregenerovava.ContainsKey(vCompName + "$" + vDBExposedName);
        }


        /// <summary>
        /// With pregenerovat false, it first reads the stored results and may escalate to
        /// regeneration. With pregenerovat true, it goes straight to the guarded regeneration. Any
        /// exception inside the try becomes a message in the returned table.
        /// </summary>
        private DataTable vratTabulkuDBDiagnostiky(DBGuid sId, bool pregenerovat, bool negenerAuto)
        {
            CYVETO.Sys.AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, pregenerovat = "
                                    + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null
                                    , sId.ToString());

            string chyba = null;
            DataTable tb = null;

            string vCompName = "";
            string vDBExposedName = "";
            CYVETO.Sys.Obj.ConnectionStack.GetConnectionInfo(sId.ToString(), ref vCompName, ref vDBExposedName);


            try
            {

                Hashtable parametry = new Hashtable();
                if (!pregenerovat)
                {
                    parametry.Add("pregenerovat", false);

                    //nektery x si na stejnym PC prave pregenerovava, pockej na nej... Paranoidni osetreni
                    if (coSePravePregenerovava.ContainsKey(vCompName + "$" + vDBExposedName))
                    {
                        CYVETO.Sys.AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, pred 1. zeptanim ceka, pregenerovava se"
                                                + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null
                                                , sId.ToString());

                        // Polls every 100 ms for up to about 12000 rounds, roughly 20 minutes.
                        // After that it drops the mark and throws, and the outer catch turns this
                        // into a message row.
                        int citac = 0;
                        while (coSePravePregenerovava.ContainsKey(vCompName + "$" + vDBExposedName))
                        {
                            if (citac > 12000)
                            {
                                //pro prip., ze by doslo k neosetrenemu naroku
                                coSePravePregenerovava.Remove(vCompName + "$" + vDBExposedName);

                                throw new Exception("Databáze je nejspíše zaneprázdněná, opakujte akci později.");
                            }
                            System.Threading.Thread.Sleep(100);
                            citac++;
                        }
                    }

                    // With "pregenerovat" false the query only reads the stored diagnostics.
                    tb = cBaseDataCommunication.VratTabulkuZSQL(null, "cDBAVMEdiagnostika", sId, null, parametry, false);
                    CYVETO.Sys.AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, probehl 1. dotaz"
                                        + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null
                                        , sId.ToString());

                    // A missing table forces regeneration, subject to negenerAuto below.
                    if (tb == null) pregenerovat = true;
                    else
                    {
                        // Starts one day after DateTime.MinValue. Each row with a non-empty
                        // posledniAktualizace overwrites it, so the last such row wins. If no row
                        // has one, the age check below always exceeds a day.
                        DBDateTime dbCas = (DBDateTime)DateTime.MinValue.AddDays(1);
                        foreach (DataRow dr in tb.Rows)
                            if (dr["posledniAktualizace"].ToString() != null &&
                                dr["posledniAktualizace"].ToString() != "") dbCas = (DBDateTime)dr["posledniAktualizace"].ToString();
                        // The limit is 24*60 = 1440 minutes. Data updated 25 hours ago is 1500
                        // minutes old, so it is regenerated. Data updated 23 hours ago (1380
                        // minutes) is kept.
                        if ((DateTime.Now - dbCas.ToDateTime()).TotalMinutes > 24 * 60) pregenerovat = true;
                    }

                    if (pregenerovat)
                    {
                        if (negenerAuto) CYVETO.Sys.AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, diag. neni aktualni, ale nechci automaticky pregenerovavat"
                                        + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null
                                        , sId.ToString());
                        else CYVETO.Sys.AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, diag. neni aktualni, bude se pregenerovavat "
                                        + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null
                                        , sId.ToString());
                    }
                    else CYVETO.Sys.AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, diag. je akt."
                                        + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null
                                        , sId.ToString());

                    // When stale data must not be regenerated automatically, the flag is cleared
                    // so the block below is skipped. A three-column notice table is returned
                    // instead, and because it is non-null the error fallback does not replace it.
                    if (pregenerovat && negenerAuto)
                    {
                        pregenerovat = false;
                        tb = new DataTable();
                        tb.Columns.Add("message", typeof(string));
                        tb.Columns.Add("nurSo", typeof(string));
                        tb.Columns.Add("barvime", typeof(string));
                        tb.Rows.Add("Výsledky diagnostiky databáze nejsou aktuální.", "", "5");
                        tb.Rows.Add("Diagnostiku databáze provedete klepnutím na tlačitko pod seznamem nebo novým přihlášením do aplikace.", "", "5");
                    }
                }


                if (pregenerovat)
                {

                    // Checking and adding under SyncRoot makes taking the mark one step, so only
                    // one caller runs the regeneration for a given key.
                    bool obsazeno;
                    lock (coSePravePregenerovava.SyncRoot)
                    {
                        obsazeno = coSePravePregenerovava.ContainsKey(vCompName + "$" + vDBExposedName);
                        if (!obsazeno) coSePravePregenerovava.Add(vCompName + "$" + vDBExposedName, true);
                    }
                    if (obsazeno)
                    {
                        // Another caller holds the mark. This waits with the same 20-minute limit
                        // as above, then reads what that caller produced instead of regenerating
                        // again.
                        int citac = 0;
                        while (coSePravePregenerovava.ContainsKey(vCompName + "$" + vDBExposedName))
                        {
                            if (citac > 12000)
                            {
                                //pro prip., ze by doslo k neosetrenemu naroku
                                coSePravePregenerovava.Remove(vCompName + "$" + vDBExposedName);

                                throw new Exception("Databáze je nejspíše zaneprázdněná, opakujte akci později.");
                            }
                            System.Threading.Thread.Sleep(100);
                            citac++;
                        }

                        parametry["pregenerovat"] = false;
                        tb = cBaseDataCommunication.VratTabulkuZSQL(null, "cDBAVMEdiagnostika", sId, null, parametry, false);
                        CYVETO.Sys.AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, melo se pregenerovavat, ale uz se mezitim gener., takze ted vratim akt. data"
                                        + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null
                                        , sId.ToString());

                    }
                    else
                    {
                        // The mark was taken above together with the check, as one atomic step.
                        try
                        {
                            // The indexer adds the key if it is missing, which happens when the
                            // caller passed pregenerovat true and the earlier block never added
                            // it.
                            parametry["pregenerovat"] = true;
                            tb = cBaseDataCommunication.VratTabulkuZSQL(null, "cDBAVMEdiagnostika", sId, null, parametry, false);
                            CYVETO.Sys.AvTrace.WriteToTrace("Begin VratTabulkuDBDiagnostiky, pregenerovano..."
                                                 + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null
                                                 , sId.ToString());
                            // The mark is removed on success here and on failure in the catch.
                            // Without this, later callers would wait the full timeout and then
                            // fail.
                            coSePravePregenerovava.Remove(vCompName + "$" + vDBExposedName);

                        }
                        catch (Exception)
                        {
                            coSePravePregenerovava.Remove(vCompName + "$" + vDBExposedName);
                            throw;
                        }
                    }
                }
                chyba = null;
            }
            catch (Exception ecex)
            { chyba = ecex.Message; }
 


            // Fallback for a missing table or a caught error. It has only the message and barvime
            // columns, both filled with "5" as the barvime value. The error text is shown when
            // there is one, otherwise a generic initialization message.
            if (tb == null || (chyba != null && chyba != ""))
            {
                tb = new DataTable();
                tb.Columns.Add("message", typeof(string));
                tb.Columns.Add("barvime", typeof(string));
                tb.Rows.Add("Výsledky diagnostiky databáze nejsou k dispozici.", "5");
                if (chyba == null || chyba == "")
                {
                    tb.Rows.Add("Diagnostiku databáze se na serveru SQL nepodařilo inicializovat!", "5");
                }
                else
                {
                    tb.Rows.Add(chyba, "5");
                }
            }

            // Logs the final flag. After the notice-table path it reads false even though the data
            // was stale.
            CYVETO.Sys.AvTrace.WriteToTrace("End VratTabulkuDBDiagnostiky, pregenerovat = "
                                    + pregenerovat.ToString() + ", negener. autom.: " + negenerAuto.ToString(), null
                                    , sId.ToString());
            return tb;
        }  //private DataTable vratTabulkuDBDiagnostiky(DBGuid sId, bool pregenerovat, bool negenerAuto)    


    }  //internal class cDBDiagnostikaSingl : cBaseForSingltOn
}
