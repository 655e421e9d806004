/*
 * Runs the server's scheduled tasks in a fixed order, and by reflection lists the task keys that
 * DLLs in a folder declare. SpustScheduler calls five virtual task methods one after another, each
 * in its own try/catch, so one failing task does not stop the rest. Their error messages are
 * collected and thrown together at the end as one Exception. Each task method finds a class by
 * assembly and type name through nactiTypUlohy and passes it with a method name to
 * CallProcedure.Invoke. VratAttributyScheduleru runs on its own: it loads the DLLs in a folder and
 * collects the keys of SchedulerMethod attributes on non-public instance methods.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using CYVETO.Sys;
using System.Data.SqlClient;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Sys.Data;
using System.Security.Cryptography.X509Certificates;
using CYVETO.CYVETOFramework.Security;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Obsahuje metody a prvky pro spouštění naplánovaných úloh serveru.
    /// Metoda "SpustScheduler" je vstupním bodem a volá jednotlivé virtuální metody úloh,
    /// které lze v odvozených třídách přepsat.
    /// </summary>
    public class cSchedulerSingl
    {
        /// <summary>
        /// Konstruktor třídy.
        /// </summary>
        public cSchedulerSingl()
        {

        }
        
        /// <summary>
        /// Call from Server !    
        /// Spustí naplánované úlohy a chyby jednotlivých úloh shromáždí do jedné výjimky.
        /// </summary>
        [MethodSingl]
        public virtual void SpustScheduler()
        {
            // Stays null while every task succeeds, and it is the only thing checked at the end to
            // decide whether to throw.
            string celkovaChybaMsg = null;

            try
            {
                // All trace output goes through writeToTraceNoError, so a broken trace can neither
                // abort the run nor add to the error text.
                writeToTraceNoError("BEGIN: base.cSchedulerSingl.SpustScheduler()");


                #region ImportyZamestnancu
                try
                {
                    // The task order is fixed: employee imports, the two general ledger imports,
                    // the mail delivery check and then the deferred EDS transfers. A failing task
                    // only records its message, and the run goes on to the next task.
                    spustImportyZamestnancu();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustImportyZamestnancu()");
                }
                catch (Exception exc)
                {
                    // Appending to a null string in C# treats it as empty, so the first message
                    // gets no leading line break. For example, failure A in the first task and
                    // failure B in the third give "spustImportyZamestnancu():
                    // A\r\nspustImportyHlavniKnihyUT(): B".
                    if (celkovaChybaMsg != null)
                        celkovaChybaMsg += "\r\n";

                    celkovaChybaMsg += "spustImportyZamestnancu(): " + exc.Message;

                    writeToTraceNoError("ERROR: base.cSchedulerSingl.SpustScheduler().spustImportyZamestnancu(): " + exc.Message);
                }
                #endregion


                #region importHlavniKnihy
                try
                {
                    spustImportyHlavniKnihy();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustImportyHlavniKnihy()");
                }
                catch (Exception exc)
                {
                    if (celkovaChybaMsg != null)
                        celkovaChybaMsg += "\r\n";

                    celkovaChybaMsg += "spustImportyHlavniKnihy(): " + exc.Message;

                    writeToTraceNoError("ERROR: base.cSchedulerSingl.SpustScheduler().spustImportyHlavniKnihy(): " + exc.Message);
                }
                #endregion


                #region importHlavniKnihyUT
                try
                {
                    spustImportyHlavniKnihyUT();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustImportyHlavniKnihyUT()");
                }
                catch (Exception exc)
                {
                    if (celkovaChybaMsg != null)
                        celkovaChybaMsg += "\r\n";

                    celkovaChybaMsg += "spustImportyHlavniKnihyUT(): " + exc.Message;

                    writeToTraceNoError("ERROR: base.cSchedulerSingl.SpustScheduler().spustImportyHlavniKnihyUT(): " + exc.Message);
                }
                #endregion


                #region kontrolaDoruceniVypravenychMailu
                try
                {
                    spustKontroluDoruceniVypravenychMailu();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustKontroluDoruceniVypravenychMailu()");
                }
                catch (Exception exc)
                {
                    if (celkovaChybaMsg != null)
                        celkovaChybaMsg += "\r\n";

                    celkovaChybaMsg += "spustKontroluDoruceniVypravenychMailu(): " + exc.Message;

                    writeToTraceNoError("ERROR: base.cSchedulerSingl.SpustScheduler().spustKontroluDoruceniVypravenychMailu(): " + exc.Message);
                }
                #endregion

                #region spustEdsOdlozenePrenosy
                try
                {
                    spustEdsOdlozenePrenosy();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustEdsOdlozenePrenosy()");
                }
                catch (Exception exc)
                {
                    // Uses the same joining and trace format as the inline blocks above, done
                    // through writeExceptionToTrace. That method returns the extended message, so
                    // its result must be assigned back to celkovaChybaMsg.
                    celkovaChybaMsg = writeExceptionToTrace(celkovaChybaMsg, "spustEdsOdlozenePrenosy", exc.Message);
                }
                #endregion

                writeToTraceNoError("END: base.cSchedulerSingl.SpustScheduler()");
            }
            catch (Exception exc)
            {
                // Catches anything that escapes the per-task blocks and adds it to the same
                // message with the prefix base.SpustScheduler().
                if (celkovaChybaMsg != null)
                    celkovaChybaMsg += "\r\n";

                celkovaChybaMsg += "base.SpustScheduler(): " + exc.Message;

                writeToTraceNoError("ERROR: base.cSchedulerSingl.SpustScheduler(): " + exc.Message);
            }



            // Only the combined message text reaches the caller. The original exception objects
            // are not passed on, so their types and stack traces are lost.
            if (celkovaChybaMsg != null)
                throw new Exception(celkovaChybaMsg);
        }
        
        /// <summary>
        /// Returns errMsg with one more entry "procName(): message". A line break is added first
        /// only when errMsg already holds text, and a matching ERROR line is written to the trace.
        /// </summary>
        private string writeExceptionToTrace(string errMsg, string procName, string exceptionMessage)
        {
            if (errMsg != null)
                errMsg += "\r\n";

            errMsg += procName + "(): " + exceptionMessage;


            writeToTraceNoError("ERROR: base.cSchedulerSingl.SpustScheduler()." + procName + "(): " + exceptionMessage);


            return errMsg;
        }

        /// <summary>
        /// Slouží pro zápis řádku do tracu bez vyhození chyby 
        /// (aby se jí do tracu lépe vkládali hlášky v případě invalidního tracu apod.)
        /// </summary>
        /// <param name="text"></param>
        protected void writeToTraceNoError(string text)
        {
            // Any exception from AvTrace is swallowed, so a tracing failure never interrupts or
            // changes the scheduler run.
            try
            {
                AvTrace.WriteToTrace(text, this, null);
            }
            catch { }
        }


        #region spustImportyZamestnancu

        /// <summary>
        /// Metoda spustí importy zaměstnanců. Použije se metoda 
        /// CYVETO.LanbeVan.RegistrZamestnancu.cImport.SpustAutomatickeImporty
        /// </summary>
        [SchedulerMethod("AutomatickyImportRZ", "Importy zamestnanců")]
        protected virtual void spustImportyZamestnancu()
        {
            // Every task here passes null as the parameter array. A derived scheduler can override
            // this method to replace or skip the task.
            SpustMedotuZAssembly("baRegistrZamestnancu",
                "CYVETO.LanbeVan.RegistrZamestnancu.cImport",
                "SpustAutomatickeImporty", null);
        }

        #endregion

        #region spustImportyHlavniKnihy

        /// <summary>
        /// Metoda spustí importy hlavní knihy. Použije se metoda 
        /// CYVETO.LanbeVan.PodvojneUcetnictvi.cUcKnihaImportSingl.SpustAutomatickyImport
        /// </summary>
        [SchedulerMethod("ImportPU_HK", "Importy hlavní knihy")]
        protected virtual void spustImportyHlavniKnihy()
        {
            SpustMedotuZAssembly("baPodvojneUcetnictvi",
                "CYVETO.LanbeVan.PodvojneUcetnictvi.cUcKnihaImportSingl",
                "SpustAutomatickyImport", null);
        }

        #endregion

        #region spustImportyHlavniKnihyUT

        /// <summary>
        /// Metoda spustí importy hlavní knihy. Použije se metoda 
        /// CYVETO.LanbeVan.UTPodvojneUcetnictvi.cUTKnihaImportSingl.SpustAutomatickyImportUT
        /// </summary>
        [SchedulerMethod("ImportUT_HK", "Importy hlavní knihy (UT)")]
        protected virtual void spustImportyHlavniKnihyUT()
        {
            SpustMedotuZAssembly("baUTPodvojneUcetnictvi",
                "CYVETO.LanbeVan.UTPodvojneUcetnictvi.cUTKnihaImportSingl",
                "SpustAutomatickyImportUT", null);
        }
        #endregion

        #region kontrolaDoruceniVypravenychMailu

        /// <summary>
        /// Metoda spustí kontrolu doručení vypravených mailů. (v rámci Spisové služby) 
        /// Použije se metoda 
        /// CYVETO.LanbeVan.SpisovaSluzba.cSsElektronickaVypravnaSingl.ZkontrolujDoruceniVypravenychMailu
        /// </summary>
        [SchedulerMethod("kontrolaDoruceniVypravenychMailu", "Kontrola doručení vypravených mailů")]
        protected virtual void spustKontroluDoruceniVypravenychMailu()
        {
            SpustMedotuZAssembly("baSpisovaSluzba",
                "CYVETO.LanbeVan.SpisovaSluzba.cSsElektronickaVypravnaSingl",
                "ZkontrolujDoruceniVypravenychMailu", null);
        }
        #endregion



        #region spustEDSExport


        /// <summary>
        /// Spuštění odložených přenosů EDS.
        /// </summary>
        [SchedulerMethod("spustEdsOdlozenePrenosy", "Spustí odložené přenosy EDS.")]
        protected virtual void spustEdsOdlozenePrenosy()
        {
            SpustMedotuZAssembly("baEDS",
               "CYVETO.EDS.Nastroje.Prenos.cPrenosSingle",
               "ExecuteNightBatch", null);
        }

        #endregion

        /// <summary>
        /// Spuštění metody
        /// </summary>
        /// <param name="assembly">Jméno assembly</param>
        /// <param name="trida">Jmeno tridy vcetne namespace</param>
        /// <param name="metoda">Jméno metody ke spuštění</param>
        /// <param name="parms">Prámetry služby</param>
        public static void SpustMedotuZAssembly(string assembly, string trida, string metoda, object[] parms)
        {
            // Loads the assembly by display name (or finds the class among the loaded assemblies); if no class is found,
            // CallProcedure receives a null type.
            CallProcedure.Invoke(nactiTypUlohy(assembly, trida), metoda, parms);
        }

        /// <summary>
        /// Trida ulohy: z modulu daneho jmena, a kdyz modul jako samostatna knihovna neni, z nactenych sestav
        /// (tridy modulu prelozene primo v programu).
        /// </summary>
        private static Type nactiTypUlohy(string assembly, string trida)
        {
            // Assembly.Load resolves the assembly by display name. If the assembly loads but lacks
            // the class, GetType returns null, and that null is returned.
            try
            {
                return Assembly.Load(assembly).GetType(trida);
            }
            catch (System.IO.FileNotFoundException)
            {
                // When no separate assembly file exists, the class may be compiled into an
                // assembly that is already loaded in the domain. The first such assembly that has
                // the type is used.
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type t = a.GetType(trida);
                    if (t != null) return t;
                }
                // Rethrows the original FileNotFoundException when no loaded assembly holds the
                // class. Other load errors are not caught here.
                throw;
            }
        }



        /// <summary>
        /// Vrací atributy scheduleru z assemblí.
        /// </summary>
        /// <param name="cesta"></param>
        /// <param name="chyba">
        /// Pokud metoda přejede soubor (není assembly, ale stále to haze chybu) nehodí chybu, 
        /// zapise ji do výstupního parametru
        /// </param>
        /// <returns></returns>
        public static List<string> VratAttributyScheduleru(
            string cesta,
            ref string chyba)
        {
            // The method returns null, not an empty list, when no key is found, so callers must
            // check for null.
            List<string> vysledek = null;


            // Only files directly in the folder are scanned, not those in subfolders.
            string[] soubory = Directory.GetFiles(cesta);


            foreach (string soubor in soubory)
            {
                // These names are compared against the file name with exact case. The extension
                // check below, by contrast, lowercases the extension first.
                List<string> nepouzitSoubory = new List<string>(new string[] { 
                        "caCYVETOInterni.dll", "caCYVETOInterni2008.dll", "SSWSQLAddin.dll", "InstallUtilLib.dll", "MSExcel.dll"
                    });

                FileInfo fileInfo = new FileInfo(soubor);



                if (fileInfo.Extension.ToLower() == ".dll" && !nepouzitSoubory.Contains(fileInfo.Name))
                {
                    try
                    {
                        // LoadFile loads from the exact path. An error here, or in GetTypes, goes
                        // to the catch below, and only this file is skipped.
                        Assembly asm = Assembly.LoadFile(soubor);

                        Type[] types = asm.GetTypes();


                        foreach (Type type in types)
                        {

                            // Only non-public instance methods declared on the type itself are
                            // examined, which matches the protected virtual task methods. Public
                            // or static methods that carry the attribute are not reported.
                            MethodInfo[] mInfo = type.GetMethods(
                                BindingFlags.NonPublic
                                | BindingFlags.Instance
                                | BindingFlags.DeclaredOnly);

                            foreach (MethodInfo mI in mInfo)
                            {
                                // Passing true also asks for inherited attributes. Keys found more
                                // than once, in one file or across files, are all added, because
                                // duplicates are not removed.
                                var atributy = mI.GetCustomAttributes(true);
                                foreach (System.Attribute atribut in atributy)
                                {
                                    SchedulerMethodAttribute sma = atribut as SchedulerMethodAttribute;


                                    if (sma != null)
                                    {
                                        if (vysledek == null)
                                            vysledek = new List<string>();

                                        vysledek.Add(sma.Klic);

                                    }

                                }

                            }


                        }

                    }

                    catch (Exception ex)
                    {
                        // Errors from several files are joined by Environment.NewLine, each as
                        // "FileName name chyba: message.". Scanning continues with the next file,
                        // and keys already added from a file that failed partway stay in the
                        // result.
                        if (!string.IsNullOrEmpty(chyba))
                            chyba += Environment.NewLine;


                        chyba += string.Format("FileName {0} chyba: {1}.", fileInfo.Name, ex.Message);
                    }

                }
            }
            return vysledek;
        }


    }


}
