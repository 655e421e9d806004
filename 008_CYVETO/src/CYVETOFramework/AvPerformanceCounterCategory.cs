using System;
using System.Diagnostics;

namespace CYVETO.CYVETOFramework
{
    #region using CYVETO
    using CYVETO.CYVETOFramework;
    #endregion

    /// <summary>
    /// Třída pro poskytování služeb pro práci s čítači výkonnosti. Při testování je třeba
    /// pustit program PerfMon.exe (v adresáři System32), zde na strance 'Data protokolu' odstranit vše, kromě 'Hardwarové
    /// rozhodující události'. Dále na této stránce vyhledat 'Protokoly čítače'. Otevřete složku 'Trasování' a odstraňte
    /// záznamy. Kategorie CYVETO_AplikacniServer by se pak měla zobrazit ve seznamu kategorií. 
    /// </summary>
    public class AvPerformanceCounterCategory
    {
        #region Konstanty

        /// <summary>
        /// Název kategorie serverových čítačů
        /// </summary>
        internal const String PerformanceCounterCategoryName = "CYVETO_AplikacniServer";


        /// <summary>
        /// Doba po které konstatntní data serverového čítače budou resetována
        /// </summary>
        internal const int NonActivityResetTime = 1800000;

        #endregion Konstanty

        #region Serverové čítače
        /// <summary>
        /// Čítač přihlášených uživatelů
        /// </summary>
        public static AvPerformanceCounter Pc_prihlasehiUzivatele;

        /// <summary>
        /// Čítač počtu všech dotazů na server
        /// </summary>
        public static AvPerformanceCounter Pc_pocetDotazu;

        /// <summary>
        /// Čítač času všech dotazů na server
        /// </summary>
        public static AvPerformanceCounter Pc_casDotazu;

        /// <summary>
        /// Čítač počtu všech transakcí
        /// </summary>
        public static AvPerformanceCounter Pc_pocetTransakci;

        /// <summary>
        /// Čítač času všech transakcí
        /// </summary>
        public static AvPerformanceCounter Pc_casTransakci;

        /// <summary>
        /// Čítač celkového počtu vrácených řádků
        /// </summary>
        public static AvPerformanceCounter Pc_pocetVracenychRadku;

        /// <summary>
        /// Čítač celkového počtu uložených řádků
        /// </summary>
        public static AvPerformanceCounter Pc_pocetUlozenychRadku;

        /// <summary>
        /// Čítač celkového počtu spuštěných sestav
        /// </summary>
        public static AvPerformanceCounter Pc_pocetSestav;

        /// <summary>
        /// Čítač počtu spuštěných RemoteInvoke
        /// </summary>
        public static AvPerformanceCounter Pc_pocetInvoke;

        /// <summary>
        /// Čítač počtu spuštěných transakcí
        /// </summary>
        public static AvPerformanceCounter Pc_pocetZahajenychTransakci;

        /// <summary>
        /// Čítač počtu skončených transakcí v commitu
        /// </summary>
        public static AvPerformanceCounter Pc_pocetCommit;

        /// <summary>
        /// Čítač počtu transakcí v rollbacku
        /// </summary>
        public static AvPerformanceCounter Pc_pocetRollback;

        #endregion Serverové čítače

        /// <summary>
        /// Konstruktor
        /// </summary>
        public AvPerformanceCounterCategory()
        {

        }

        #region Privátní proměnné

        /// <summary>
        /// Jednotky jsou serverové čítače
        /// </summary>
        private static AvPerformanceCounter[] avPerformanceCounters = new AvPerformanceCounter[12];

        #endregion Privátní proměnné

        #region Metody Get*

        /// <summary>
        /// Vrací odkaz na AvPerformanceCounter na zadaném indexu
        /// </summary>
        /// <param name="index">Index AvPerformanceCounter</param>
        /// <returns>AvPerformanceCounter</returns>
        public static AvPerformanceCounter GetAvPerformanceCounter(int index)
        {
            // Index must lie in 0..11; the array has 12 slots, filled only by
            // InicializujKategoriiServerovychCitacu, so before that call, or after it failed part
            // way, a slot can hold null.
            return avPerformanceCounters[index];
        }

        /// <summary>
        /// Vrací počet AvPerformanceCounter jednotek
        /// </summary>
        /// <returns>Počet AvPerformanceCounter jednotek</returns>
        public static int GetAvPerformanceCounterLength()
        {
            // Always 12, fixed by the array size, even when initialization failed and some slots
            // are still null.
            return avPerformanceCounters.Length;
        }

        #endregion Metody Get*


        /// <summary>
        /// Inicializuje čítače výkonnosti pro CYVETO aplikační server
        /// </summary>
        /// <param name="nazevInstance">Název instance serveru</param>
        public static void InicializujKategoriiServerovychCitacu(String nazevInstance)
        {
            // Any exception here is swallowed, so a failure leaves the static counters and array
            // slots that were not reached yet null or pointing at older instances; callers should
            // expect null counters.
            try
            {
                // The order of additions below only defines the counters of a newly created
                // category; the array indices assigned later follow a different order, with
                // RemoteCall in slot 11.
                CounterCreationDataCollection ccdc = new CounterCreationDataCollection();

                // Nejprve odstraním všechny čítače pod touto kategorii
                OdstranKategoriiServerovychCitacu();

                // Přihlášení uživatelé
                CounterCreationData prihlaseniUzivatele =
                    new CounterCreationData("PrihlaseniUzivatele", "Počet přihlášených uživatelů",
                    PerformanceCounterType.NumberOfItems64);
                // Every counter uses NumberOfItems64, a raw 64-bit value, so times and totals are
                // stored as plain sums rather than rates or averages.
                ccdc.Add(prihlaseniUzivatele);

                // Počet dotazů na server
                CounterCreationData pocetDotazuNaServer =
                    new CounterCreationData("PocetDotazu", "Počet dotazů na SQLServer",
                    PerformanceCounterType.NumberOfItems64);
                ccdc.Add(pocetDotazuNaServer);

                // Čas všech dotazů na server (v milisekundách)
                CounterCreationData casDotazuNaServer =
                    new CounterCreationData("CasDotazu", "Celkový čas dotazů na SQLServer v milisekundách",
                    PerformanceCounterType.NumberOfItems64);
                // The value is a sum of milliseconds, so the average query time must be derived by
                // dividing it by PocetDotazu.
                ccdc.Add(casDotazuNaServer);

                // Celkový počet transakcí na server
                CounterCreationData pocetTransakciNaServer =
                    new CounterCreationData("PocetUkoncenychTransakci", "Celkový počet ukončených transakcí na SQLServeru",
                    PerformanceCounterType.NumberOfItems64);
                ccdc.Add(pocetTransakciNaServer);

                // Celkový čas transakcí na server
                CounterCreationData casTransakciNaServer =
                    new CounterCreationData("CasTransakci", "Celkový čas transakcí na SQLServeru",
                    PerformanceCounterType.NumberOfItems64);
                ccdc.Add(casTransakciNaServer);

                // Celkový počet vrácených řádků
                CounterCreationData pocetVracenychRadku =
                    new CounterCreationData("PocetVracenychRadku", "Celkový počet vrácených řádků z SQLServeru",
                    PerformanceCounterType.NumberOfItems64);
                ccdc.Add(pocetVracenychRadku);

                // Celkový počet uložených řádků
                CounterCreationData pocetUlozenychRadku =
                    new CounterCreationData("PocetUlozenychRadku", "Celkový počet uložených řádků na SQLServeru",
                    PerformanceCounterType.NumberOfItems64);
                ccdc.Add(pocetUlozenychRadku);

                // Celkový počet sestav
                CounterCreationData pocetSestav =
                    new CounterCreationData("PocetSestav", "Celkový počet sestav",
                    PerformanceCounterType.NumberOfItems64);
                ccdc.Add(pocetSestav);

                // Počet remoteInvoke metod
                CounterCreationData pocetInvoke =
                    new CounterCreationData("RemoteCall", "Celkový počet vzdálených volání",
                    PerformanceCounterType.NumberOfItems64);
                ccdc.Add(pocetInvoke);

                // Počet zahajených transakcí
                CounterCreationData pocetZahajenychTransakci =
                    new CounterCreationData("PocetZahajenychTransakci", "Celkový počet zahajených transakcí na SQLServeru",
                    PerformanceCounterType.NumberOfItems64);
                ccdc.Add(pocetZahajenychTransakci);

                // Počet ukončených transakcí na SQL serveru v commitu
                CounterCreationData pocetCommit =
                    new CounterCreationData("PocetCommit", "Celkový počet transakcí na SQLServeru ukončených výsledekem commit",
                    PerformanceCounterType.NumberOfItems64);
                ccdc.Add(pocetCommit);

                // Počet ukončených transakcí na SQL serveru v rollbacku
                CounterCreationData pocetRollback =
                    new CounterCreationData("PocetRollback", "Celkový počet transakcí na SQLServeru ukončených výsledekem rollback",
                    PerformanceCounterType.NumberOfItems64);
                ccdc.Add(pocetRollback);



                // Vytáření kategorie čítačů
                if (!PerformanceCounterCategory.Exists(PerformanceCounterCategoryName))
                    PerformanceCounterCategory.Create(PerformanceCounterCategoryName, "Čítače CYVETO Aplikačního serveru",
                        PerformanceCounterCategoryType.MultiInstance, ccdc);

                // Instance name is passed through so several server instances can report side by
                // side in a MultiInstance category.
                Pc_prihlasehiUzivatele = new AvPerformanceCounter(prihlaseniUzivatele.CounterName, nazevInstance);
                avPerformanceCounters[0] = Pc_prihlasehiUzivatele;

                // Counts get the 1800000 ms (30 minute) inactivity reset; the user counter and the
                // two time counters are created without it.
                Pc_pocetDotazu = new AvPerformanceCounter(pocetDotazuNaServer.CounterName, nazevInstance, NonActivityResetTime);
                avPerformanceCounters[1] = Pc_pocetDotazu;

                // Created without the reset time, so this running sum is not cleared after
                // inactivity while the matching PocetDotazu count is, and a ratio of the two can
                // drift after a quiet period.
                Pc_casDotazu = new AvPerformanceCounter(casDotazuNaServer.CounterName, nazevInstance);
                avPerformanceCounters[2] = Pc_casDotazu;

                Pc_pocetTransakci = new AvPerformanceCounter(pocetTransakciNaServer.CounterName, nazevInstance, NonActivityResetTime);
                avPerformanceCounters[3] = Pc_pocetTransakci;

                Pc_casTransakci = new AvPerformanceCounter(casTransakciNaServer.CounterName, nazevInstance);
                avPerformanceCounters[4] = Pc_casTransakci;

                Pc_pocetVracenychRadku = new AvPerformanceCounter(pocetVracenychRadku.CounterName, nazevInstance, NonActivityResetTime);
                avPerformanceCounters[5] = Pc_pocetVracenychRadku;

                Pc_pocetUlozenychRadku = new AvPerformanceCounter(pocetUlozenychRadku.CounterName, nazevInstance, NonActivityResetTime);
                avPerformanceCounters[6] = Pc_pocetUlozenychRadku;

                Pc_pocetSestav = new AvPerformanceCounter(pocetSestav.CounterName, nazevInstance, NonActivityResetTime);
                avPerformanceCounters[7] = Pc_pocetSestav;

                Pc_pocetZahajenychTransakci = new AvPerformanceCounter(pocetZahajenychTransakci.CounterName, nazevInstance, NonActivityResetTime);
                avPerformanceCounters[8] = Pc_pocetZahajenychTransakci;

                Pc_pocetCommit = new AvPerformanceCounter(pocetCommit.CounterName, nazevInstance, NonActivityResetTime);
                avPerformanceCounters[9] = Pc_pocetCommit;

                Pc_pocetRollback = new AvPerformanceCounter(pocetRollback.CounterName, nazevInstance, NonActivityResetTime);
                avPerformanceCounters[10] = Pc_pocetRollback;

                // Stored in the last slot although it was added ninth to the collection; code
                // iterating the array by index must use these slot numbers.
                Pc_pocetInvoke = new AvPerformanceCounter(pocetInvoke.CounterName, nazevInstance, NonActivityResetTime);
                avPerformanceCounters[11] = Pc_pocetInvoke;
            }
            catch
            {
                // Při jakékoliv chybě artefakty neinicializuji
            }
        }

        /// <summary>
        /// Odstraní kategorii a čítače pro CYVETO aplikační server
        /// </summary>
        public static void OdstranKategoriiServerovychCitacu()
        {
            // Failures are only written to the event log as a warning, so initialization continues
            // and then tries to reuse the existing category.
            try
            {
                // Pokud kategorie čítačů existuje, kontroluje se zda nemá jiný počet čítačů
                if (PerformanceCounterCategory.Exists(PerformanceCounterCategoryName))
                {
                    // Kategorie serverových čítačů
                    PerformanceCounterCategory pcc = new PerformanceCounterCategory(PerformanceCounterCategoryName);

                    // Pokud byl přidán nebo odstaněn čítač, je nutné prvět odstranit původní kategorii
                    if (pcc.ReadCategory().Count < avPerformanceCounters.Length)
                        PerformanceCounterCategory.Delete(PerformanceCounterCategoryName);
                }
            }
            catch (Exception exc)
            {
                // Zápis chyby do eventlogu, ale necháme běžet aplikaci dál
                EventLog.WriteEntry(exc.Message, "Application", EventLogEntryType.Warning);
            }
        }
    }


}
