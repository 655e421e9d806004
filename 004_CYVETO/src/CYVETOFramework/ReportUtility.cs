using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Vycty nastaveni sestavy (format, vystup, orientace, kde se zpracuje) a dotaz na dostupnost tiskoveho jadra sestav.
    /// </summary>
    public class ReportUtility
    {
        public enum ReportFormats { Rpt = 0, Pdf = 1, Doc = 2, Html = 3 }
        public enum ReportOutputs { Preview = 0, PreviewForm = 1, DefaultPrinter = 2, Design = 3, SEND = 4 }
        public enum ReportPaperOrientations { Portrait = 0, Portrail = Portrait, PORTRAIT = Portrait, Landscape = 1, LANDSCAPE = Landscape }
        public enum SideProcessings { ClientActivated = 0, ServerActivated = 1, DefaultAction = 2, SELF = ClientActivated, SERVER = ServerActivated }

        /// <summary>
        /// Stahne soubor slozka\jmeno z adresare aplikacniho serveru do mistniho adresare a vrati jeho cestu.
        /// </summary>
        public static string TransferFileFromServer(string slozkaNaServeru, string mistniAdresar, string jmenoSouboru)
        {
            if (!System.IO.Directory.Exists(mistniAdresar))
                System.IO.Directory.CreateDirectory(mistniAdresar);
            return ServerFileStream.WriteFileToClient(System.IO.Path.Combine(slozkaNaServeru, jmenoSouboru),
                System.IO.Path.Combine(mistniAdresar, System.IO.Path.GetFileName(jmenoSouboru)), false, ServerFileStreamFileMode.Create);
        }

        /// <summary>
        /// Data pro obecnou sablonu: prvni tabulka zafiltrovana a serazena podle nastaveni seznamu (GeneralReport).
        /// </summary>
        public static System.Data.DataSet PrepareGeneralReport(System.Data.DataSet ds, ref CYVETO.Sestavy.DefiniceSestavy definice, ref CrystalDecisions.CrystalReports.Engine.ReportDocument report)
        {
            if (ds == null || ds.Tables.Count == 0)
                return ds;
            CYVETO.Sestavy.GeneralReport g = definice.GeneralReport;
            System.Data.DataView dv = new System.Data.DataView(ds.Tables[0]);
            if (!string.IsNullOrEmpty(g.GridDataFilter)) dv.RowFilter = g.GridDataFilter;
            if (!string.IsNullOrEmpty(g.GridDataSort)) dv.Sort = g.GridDataSort;
            System.Data.DataSet vysledek = new System.Data.DataSet(ds.DataSetName);
            System.Data.DataTable dt = dv.ToTable(ds.Tables[0].TableName);
            vysledek.Tables.Add(dt);
            for (int i = 1; i < ds.Tables.Count; i++)
                vysledek.Tables.Add(ds.Tables[i].Copy());
            return vysledek;
        }

        /// <summary>
        /// Je k dispozici jadro sestav Crystal Reports (jeho knihovna jde nacist).
        /// </summary>
        public static bool IsCrystalReports()
        {
            try
            {
                return Type.GetType("CrystalDecisions.CrystalReports.Engine.ReportDocument, CrystalDecisions") != null;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
