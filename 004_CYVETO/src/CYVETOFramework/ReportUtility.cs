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
