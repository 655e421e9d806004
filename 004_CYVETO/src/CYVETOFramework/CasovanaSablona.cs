/*
 * Runs timed grid templates from a static System.Timers timer aligned to the half-hour marks of
 * the server clock. Inicializuj creates the timer and calls Synchronize, which sets an interval
 * ending near the next :00 or :30 and enables it. Each tick calls Synchronize again and rounds the
 * server time to the nearest half hour. When that rounded minute differs from the last one
 * handled, RefreshEvents queries the templates for that time. proccesRows matches each row's
 * schedule type, time and day fields against the rounded time and hands matches to launchner,
 * which executes the template and then calls a stored procedure with its id.
 */
using System;
using CYVETO.CYVETOFramework;
using System.Data;
using System.Timers;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
    public class CasovanaSablona
    {
        /// <summary>
        /// Session id passed to the error log and to cCasovac.ExecSablonaGS; it starts as null and
        /// this class does not assign it.
        /// </summary>
        private static DBGuid sid = null;
        private static Timer aTimer;
        /// <summary>
        /// Minute (0 or 30 after rounding) of the last half-hour mark handled. The initial 60
        /// matches no rounded minute, so the first tick that reaches the comparison triggers
        /// RefreshEvents.
        /// </summary>
        private static int lastMinutes = 60;
        
        public CasovanaSablona()
        {
        }

        /// <summary>
        /// Metoda ktera nasatvuje casovani
        /// </summary>
        public static void Inicializuj()
        {
            aTimer = new Timer();
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            // Created disabled; Synchronize sets an aligned interval first and only then enables
            // it, so no tick runs on an unaligned interval.
            aTimer.Enabled = false;
            try
            {
                Synchronize();
            }
            catch (Exception ex)
            {
                // Every throw in Synchronize comes before the timer is enabled, so after a failure
                // here no templates run until Synchronize succeeds later. The error goes to both
                // the error log and the trace.
                CYVETOError.ErrorLog(ex, null, Enviroment.ServerInfo.Now, "CasovanaSablona", "", "CasSablonaGS",
                    ex.GetType().ToString(), ex.Message, null, "-", "-", sid, "LanbeVanServer", "-");
                AvTrace.WriteToTrace("Problem: " + ex.ToString() + " - " + ex.Message, "CasovaniSablon", AvTrace.TraceType.Error);
            }
        }

        /// <summary>
        /// Synchroizace casu
        /// </summary>
        public static void Synchronize()
        {
            DateTime currentTime = Enviroment.ServerInfo.Now;
            // Minutes left to the next full hour, not counting the current partial minute, folded
            // into the current half hour by subtracting 30. At 10:12:20: 60-12-1 = 47, minus 30
            // gives 17.
            int minutes = 60 - currentTime.Minute - 1;
            int seconds = currentTime.Second;
            if (minutes >= 30) { minutes = minutes - 30; }
            // The current second is added, so the tick lands just before or just after the mark.
            // At 10:12:20 the interval is 17*60000+20000 = 1,040,000 ms, firing at 10:29:40. That
            // tick computes 0 minutes and 40 s, so the next one fires at 10:30:20. Both ticks
            // round to 10:30.
            int intervl = minutes * 1000 * 60 + seconds * 1000;
            // Floor of 2 seconds, reached when no whole minutes remain and the second is 0 or 1.
            // For example, at 10:29:01 the sum is 1000 ms.
            if (intervl < 2000) { intervl = 2000; }
            AvTrace.WriteToTrace("Synchronizace:" + currentTime.ToShortTimeString() +
                                 " Intreval: " + intervl + " ms", "CasovaniSablon", AvTrace.TraceType.TraceOn);

            aTimer.Interval = intervl;
            // AutoReset keeps the timer repeating with the last interval even if a later
            // Synchronize call throws.
            aTimer.AutoReset = true;
            aTimer.Enabled = true;            
        }

        /// <summary>
        /// Obsluha udaloti timeru
        /// Spusteni metody ktera vybere sablony gridu ktere se tmto casem maji sputit
        /// Probiha obergovani nad kazdou sablonou
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private static void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            try
            {
                // Recomputes the interval from the current server time on every tick, before any
                // template work.
                Synchronize();
                DateTime currentTime = zaokrCas(Enviroment.ServerInfo.Now);
                // Only the minute is compared, which is enough because consecutive marks alternate
                // between 0 and 30. The two ticks around each mark round to the same minute, so
                // templates run once per mark.
                if (currentTime.Minute != lastMinutes)
                {
                    lastMinutes = currentTime.Minute;
                    RefreshEvents();
                }
            }
            catch (Exception ex)
            {
                // Exceptions whose message contains the undefined-session text are dropped without
                // logging; all others go to ZalogujExceptionANikdyNespadni.
                if (ex.Message.IndexOf("Session ID není definováno") == -1) CYVETOError.ZalogujExceptionANikdyNespadni(ex);
            }
        }

        /// <summary>
        /// Zaokrouhleni casu na nejblizsi hodnotu (00 ci 30) 
        /// </summary>
        /// <param name="source">puvodni cas </param>
        /// <returns>zaokroulenej cas</returns>
        private static DateTime zaokrCas(DateTime source)
        {
            string minute = "00";
            int hour = 0;
            int plusDay = 0;
            DateTime dtime = source;

            // Minutes 0-15 round down to :00, 16-44 to :30 and 45-59 up to the next hour's :00.
            // For example, 10:44 becomes 10:30 and 10:45 becomes 11:00. Seconds are set to 0.
            if (source.Minute <= 15) {minute = "00";}
            if (source.Minute >= 45) { hour = 1; minute = "00"; }
            if (source.Minute > 15 && source.Minute < 45) { minute = "30"; }
            // Rolling past midnight: at 23:50 hour is 1, and 23+1 is 24, so hour becomes -23,
            // giving hour 0. AddDays(1) then moves to the next day's 00:00 and carries any month
            // or year change.
            if (source.Hour + hour == 24) {plusDay = 1; hour = -23;}
            DateTime newTime = new DateTime(source.Year, source.Month, source.Day, source.Hour + hour, int.Parse(minute), 0).AddDays(plusDay);
            
            return newTime;        
        }

        /// <summary>
        /// Metoda pro vybrani sablony a predani na osetreni v metode proccesRows
        /// </summary>
        private static void RefreshEvents()
        {
            // Reads the clock again and rounds it; this rounded value is both the query parameter
            // and the time every row is matched against.
            DateTime currentTime = zaokrCas(Enviroment.ServerInfo.Now);
            Console.WriteLine(Enviroment.ServerInfo.Now.ToLongTimeString() + " - " +currentTime.ToLongTimeString());
            AvTrace.WriteToTrace("Timer event: " + Enviroment.ServerInfo.Now.ToLongTimeString()
                       + " - " +currentTime.ToLongTimeString(), "CasovaniSablon", AvTrace.TraceType.TraceOn);
                        
            //Vybira šablony pro casovani
            System.Collections.Hashtable hTable = new System.Collections.Hashtable();
            hTable.Add("cas", currentTime);
            // Named query cGsCasovanaSablona with parameter cas set to the rounded time.
            // proccesRows still checks each returned row's schedule itself.
            DataTable dtab = cBaseDataCommunication.VratTabulkuZSQL(null, "cGsCasovanaSablona",null,null,hTable);
            // A missing or empty result ends the tick without calling proccesRows.
            if (dtab != null)
                if (dtab.Rows != null)
                    if (dtab.Rows.Count > 0)
                        proccesRows(dtab, currentTime);
        }

        /// <summary>
        /// Spusteni na zaklade id
        /// </summary>
        /// <param name="cGsSablona_id"></param>
        private static void launchner(string cGsSablona_id, DateTime launchTime)
        {
            try
            {
                // Receives the rounded half-hour time, not the raw clock reading.
                cCasovac.ExecSablonaGS(cGsSablona_id, launchTime, sid);
            }
            catch (Exception ex)
            {
                // Unwraps to the innermost exception so the log records the root cause rather than
                // its wrappers.
                while (ex.InnerException != null) { ex = ex.InnerException; }
                CYVETOError.ErrorLog(ex, null, launchTime, "cCasovac", "", "ExecSablonaGS",
                    ex.GetType().ToString(), ex.Message, null, "-", "-", sid, "LanbeVanServer", "-");
            }
            // Runs after the try/catch, so it is called whether or not ExecSablonaGS succeeded. An
            // exception here is not caught locally: it ends the remaining rows of this tick and is
            // handled in OnTimedEvent.
            cBaseDataCommunication.SpustSQLProceduru(cGsSablona_id, "dsp_cGsCasSablonaUpdPocetSpusteni", DBGuid.Null);            
        }

                
        /// <summary>
        /// Pomocna metoda 
        /// Vrati prvni den tydne nastaveny v retezci
        /// Pokud neni nastaven zadny, vraci pondeli
        /// </summary>
        /// <param name="den">retezec 1010101</param>
        /// <returns></returns>
        private static DayOfWeek getDayExlusive(string den)
        {
            // Expects seven characters, Monday first, and returns the first day marked '1';
            // "0010100" gives Wednesday. A string of another length, or with no '1', gives Monday.
            if (den.Length == 7)
            {
                if (den[0] == '1') return DayOfWeek.Monday;
                if (den[1] == '1') return DayOfWeek.Tuesday;
                if (den[2] == '1') return DayOfWeek.Wednesday;
                if (den[3] == '1') return DayOfWeek.Thursday;
                if (den[4] == '1') return DayOfWeek.Friday;
                if (den[5] == '1') return DayOfWeek.Saturday;
                if (den[6] == '1') return DayOfWeek.Sunday;
            }
            return DayOfWeek.Monday;
        }

        /// <summary>
        /// Zjisti zda nen nastavem den v mesici tj. napr 1 pondelki
        /// </summary>
        /// <param name="den">retezec s dny 1011010</param>
        /// <returns>vraci true pokud je v retezci nastaven nektery den v tydnu</returns>
        private static bool isDayExlusive(string den)
        {
            int sum =0;
            // Counts the '1' characters, and any count above zero makes the string a weekday
            // selection. Unlike getDayExlusive, it does not check the length, and an empty string
            // gives false.
            for (int i = 0; i < den.Length; i++) sum += (den[i] == '1' ? 1 : 0);                       
            if (sum == 0 ) return false;
            else return true;                        
        }

        private static DayOfWeek getPrevDey(DayOfWeek day)
        {
            // Steps one day back through the week, wrapping Monday to Sunday; getNthDayInMonth
            // uses it to walk backwards.
            switch (day)
            {
                case DayOfWeek.Monday: return DayOfWeek.Sunday;
                case DayOfWeek.Tuesday: return DayOfWeek.Monday;
                case DayOfWeek.Wednesday: return DayOfWeek.Tuesday;
                case DayOfWeek.Thursday: return DayOfWeek.Wednesday;
                case DayOfWeek.Friday: return DayOfWeek.Thursday;
                case DayOfWeek.Saturday: return DayOfWeek.Friday;
                case DayOfWeek.Sunday: return DayOfWeek.Saturday;
                default: return DayOfWeek.Monday;
            }
        }

        /// <summary>
        /// Metoda ktera vraci k jakemu poradi dne; pondeli kdyz je datetime poceni pondeli
        /// </summary>
        /// <param name="dattime">Datum aktualni</param>
        /// <returns></returns>
        private static int getNthDayInMonth(DateTime dattime)
        {
            int dayInt = dattime.Day;
            DayOfWeek currentDay = dattime.DayOfWeek;
            DayOfWeek loopDay = dattime.DayOfWeek;
            int result =0;
                // Walks from the given day down to day 1, stepping the weekday back each time and
                // counting days with the same weekday. The result equals (Day-1)/7+1. Day 15
                // matches on 15, 8 and 1, giving 3, so the 15th is always the third such weekday
                // of its month.
                for (; dayInt > 0; dayInt--)
                {
                    if (loopDay == currentDay)
                    {
                        result++;
                    }
                    loopDay = getPrevDey(loopDay);
                }
                
           
            return result;        
        }

        /// <summary>
        /// Metoda ktera zpracuje datatable obsahujici zaznamy casovanych sablon
        /// u kazde
        /// kontroluje cas a den podle jednotlivych parametru
        /// K = Kalendarni den
        /// D = Denne
        /// T = Týdenne
        /// M = Mesicne
        /// R = Rocne
        /// L = Ctvrtrocne
        /// S = Pololetne
        /// </summary>
        /// <param name="dtab">datatable ze zaznamy</param>
        /// <param name="dtime">aktualni cas spustini</param>
        private static void proccesRows(DataTable dtab, DateTime dtime)
        {
            bool isWeek = true;
            string id, cGsSablona_id;
            DateTime cas, zacatek;
            char typCasovani;
            // These values are declared outside the loop and reset to their initial defaults when
            // the column is DBNull. A null poradi1, poradi2, den or mesic never keeps the value from
            // the previous row.
            int poradi1=0, poradi2 =0, mesic = 1,konecPocet= -1, pocetSpusteni =0;
            string den = "0000000";
                        
            // dtime is the rounded half-hour time, and only the hour and minute of cas are
            // compared with it. A row whose cas minute is not 0 or 30 therefore never matches.
            foreach (DataRow dr in dtab.Rows)
            {                
                id = dr["id"].ToString();
                cGsSablona_id = dr["cGsSablona_id"].ToString();
                cas = Convert.ToDateTime(dr["cas"]);
                typCasovani = Convert.ToChar(dr["typCasovani"]);                
                if (dr["poradi1"] != System.DBNull.Value)
                    poradi1 = Convert.ToInt32(dr["poradi1"]);
                else poradi1 = 0;
                if (dr["poradi2"] != System.DBNull.Value)
                    poradi2 = Convert.ToInt32(dr["poradi2"]);                
                else poradi2 = 0;
                if (dr["den"] != System.DBNull.Value)
                    den = dr["den"].ToString();
                else den = "0000000";
                if (dr["mesic"] != System.DBNull.Value)
                    mesic = Convert.ToInt32(dr["mesic"]);
                else mesic = 1;
                // These columns, like cas, zacatek and typCasovani, must be non-null. Convert
                // throws on DBNull, and the exception ends the remaining rows of this tick.
                konecPocet = Convert.ToInt32(dr["konecPocet"]);
                pocetSpusteni = Convert.ToInt32(dr["pocetSpusteni"]);
                zacatek = Convert.ToDateTime(dr["zacatek"]);
                // A konecPocet of -1 means no limit. Otherwise the row runs only while
                // pocetSpusteni is below it; konecPocet 5 with pocetSpusteni 5 is skipped.
                if (konecPocet == -1 || konecPocet > pocetSpusteni)
                {
                    switch (typCasovani)
                    {
                        case 'K': //Kalendarni den
                            // One-off run: the date comes from zacatek and the time of day from
                            // cas.
                            if (cas.Hour == dtime.Hour && cas.Minute == dtime.Minute &&
                                zacatek.Day == dtime.Day && zacatek.Month == dtime.Month &&
                                zacatek.Year == dtime.Year)
                            {
                                launchner(cGsSablona_id, dtime);
                            }
                            break;
                        case 'D': //Denne
                            switch (poradi1)
                            {
                                // poradi1 0 runs Monday to Friday at the set time.
                                case 0: //Kazdy pracovni den
                                    if (cas.Hour == dtime.Hour && cas.Minute == dtime.Minute
                                        && dtime.DayOfWeek.ToString() != "Saturday" && dtime.DayOfWeek.ToString() != "Sunday")
                                    {
                                        launchner(cGsSablona_id, dtime);
                                    }
                                    break;                                
                                default:
                                    // Otherwise the row runs on days whose day-of-year is a
                                    // multiple of poradi1. poradi1 3 runs on days 3, 6, 9 and so
                                    // on. The count restarts each January, so the gap across the
                                    // new year can differ.
                                    if (cas.Hour == dtime.Hour && cas.Minute == dtime.Minute && dtime.DayOfYear % poradi1 == 0)
                                    {
                                        launchner(cGsSablona_id, dtime);
                                    }
                                    break;
                            }
                            break;
                        case 'T': //Tydenne
                            string dnyTydne = "";
                            // DayOfYear / 7 is integer division, so Ceiling receives a whole
                            // number: day 20 gives week 2, and days 1-6 give week 0. The row runs
                            // only in weeks divisible by poradi1, and a zero poradi1 throws.
                            int week = (int) Math.Ceiling((decimal) Convert.ToInt32(dtime.DayOfYear / 7));
                            // A den string of any length other than seven never launches a weekly
                            // row.
                            if (den.Length == 7)
                            {
                                if (den[0] == '1')
                                {
                                    dnyTydne += System.DayOfWeek.Monday.ToString();
                                }
                                if (den[1] == '1')
                                {
                                    dnyTydne += System.DayOfWeek.Tuesday.ToString();
                                }
                                if (den[2] == '1')
                                {
                                    dnyTydne += System.DayOfWeek.Wednesday.ToString();
                                }
                                if (den[3] == '1')
                                {
                                    dnyTydne += System.DayOfWeek.Thursday.ToString();
                                }
                                if (den[4] == '1')
                                {
                                    dnyTydne += System.DayOfWeek.Friday.ToString();
                                }
                                if (den[5] == '1')
                                {
                                    dnyTydne += System.DayOfWeek.Saturday.ToString();
                                }
                                if (den[6] == '1')
                                {
                                    dnyTydne += System.DayOfWeek.Sunday.ToString();
                                }
                                // Day names are concatenated and matched by substring: "0100100"
                                // builds "TuesdayFriday", which contains "Friday".
                                if (cas.Hour == dtime.Hour && cas.Minute == dtime.Minute
                                    && week % poradi1 == 0 && dnyTydne.IndexOf(dtime.DayOfWeek.ToString()) != -1)
                                {
                                    launchner(cGsSablona_id, dtime);
                                }
                            }
                            break;
                        case 'M': //Mesicne
                            // With no weekday set, this runs on day poradi2 of the month in
                            // months divisible by poradi1 (poradi1 3 gives March, June, September,
                            // December). A zero poradi1 throws.
                            if (!isDayExlusive(den))  
                            {
                                // A poradi2 beyond the month's length, such as 31 in April, never
                                // matches.
                                if (cas.Hour == dtime.Hour && cas.Minute == dtime.Minute && dtime.Day == poradi2 &&
                                    dtime.Month % poradi1 == 0)
                                {
                                    launchner(cGsSablona_id, dtime);
                                }
                            }
                            else
                                if (isWeek == true) 
                                { // Tady se ocekava pondeli 2 (nacitani v prichodu patrese na stejne misto
                                    
                                    // Only the first marked weekday counts, through
                                    // getDayExlusive. den "0100000" with poradi2 2 and poradi1 1
                                    // runs on the second Tuesday of every month.
                                    if (cas.Hour == dtime.Hour && cas.Minute == dtime.Minute
                                        && dtime.DayOfWeek.ToString() == getDayExlusive(den).ToString()
                                        && getNthDayInMonth(dtime) ==poradi2 && dtime.Month % poradi1 == 0)
                                    {
                                        launchner(cGsSablona_id, dtime);
                                    }                                
                                }
                            break;
                        case 'R': //Rocne > na rok pak zbyde den nebo pondeli2 2000.
                            if (!isDayExlusive(den))
                            {
                                // Date form: day poradi1 of month mesic. poradi1 15 with mesic 3
                                // runs on 15 March, and a null mesic becomes 1, January.
                                if (cas.Hour == dtime.Hour && cas.Minute == dtime.Minute && poradi1 == dtime.Day
                                    && mesic == dtime.Month)
                                {
                                    launchner(cGsSablona_id, dtime);
                                }
                            }
                            else
                            {
                                if (isWeek == true)
                                {
                                    // In the weekday form it runs in month mesic on the
                                    // poradi1-th occurrence of that weekday.
                                    if (cas.Hour == dtime.Hour && cas.Minute == dtime.Minute
                                        && dtime.DayOfWeek.ToString() == getDayExlusive(den).ToString()
                                        && getNthDayInMonth(dtime) == poradi1 && mesic == dtime.Month)
                                    {
                                        launchner(cGsSablona_id, dtime);
                                    }
                                }
                            }
                            break;
                        case 'L': //Ctvrtrocne
                            break;
                        case 'S': //Pololetne
                            break;
                    }
                }
            }            
        }
    }
}
