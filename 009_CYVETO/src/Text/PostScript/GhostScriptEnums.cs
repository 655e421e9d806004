using System;

namespace CYVETO.Text.PostScript
{
    /// <summary>Options and result of the PostScript to PDF conversion service.</summary>
    public class GhostScriptEnums
    {
        public enum PDFType
        {
            SMALL_SIZE,
            MEDIUM_SIZE,
            LARGE_SIZE
        }

        public enum QuickPDFSettings
        {
            USE_CACHE_SETTINGS,
            BEST_QUALITY,
            STANDARD_QUALITY,
            FASTEST
        }

        public enum PDFVersions
        {
            DEFAULT,
            VERSION_1_2,
            VERSION_1_3,
            VERSION_1_4
        }

        /// <summary>The PDF (base64), whether the conversion succeeded and how long it took.</summary>
        [Serializable]
        public class ReturnValue
        {
            public bool Success;
            public TimeSpan TimeSpan;
            public string Base64String = "";
            public string Message = "";
        }
    }
}
