using System;
using System.Data;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Udaje o pocitaci, na kterem kod bezi (server i klient): volna pamet, pamet spravovana behovym prostredim
    /// a souhrn systemovych udaju.
    /// </summary>
    public static class cServerInfoC
    {
        public static string GetMemoryRAMStatic()
        {
            return cServerInfo.getMemoryRAMStatic(Environment.MachineName);
        }

        public static string GetMemoryGCGetTotalMemoryStatic()
        {
            return (GC.GetTotalMemory(false) / (1024 * 1024)).ToString() + "MB";
        }

        /// <summary>
        /// Tabulka udaju (strana, nazev, hodnota); strana "S" je server, "C" klient.
        /// </summary>
        public static DataTable GetSystemInfo(string strana)
        {
            DataTable dt = new DataTable("SystemInfo");
            dt.Columns.Add("strana", typeof(string));
            dt.Columns.Add("nazev", typeof(string));
            dt.Columns.Add("hodnota", typeof(string));
            dt.Rows.Add(strana, "Počítač", Environment.MachineName);
            dt.Rows.Add(strana, "Operační systém", Environment.OSVersion.ToString());
            dt.Rows.Add(strana, "Počet procesorů", Environment.ProcessorCount.ToString());
            dt.Rows.Add(strana, "Verze prostředí", Environment.Version.ToString());
            dt.Rows.Add(strana, "Pracovní paměť", (Environment.WorkingSet / (1024 * 1024)).ToString() + "MB");
            dt.Rows.Add(strana, "Spravovaná paměť", GetMemoryGCGetTotalMemoryStatic());
            dt.Rows.Add(strana, "Adresář aplikace", Enviroment.GetAppPath());
            dt.Rows.Add(strana, "Čas", DateTime.Now.ToString());
            return dt;
        }
    }
}
