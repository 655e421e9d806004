using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.Text.PostScript
{
    /// <summary>
    /// Static gateway: the call goes through CallProcedure when AvTrace.OnlyOneProxy is set, or
    /// runs on a new local GhostScriptSingl.
    /// </summary>
    public class GhostScriptSingl_Proxy
    {
        public static GhostScriptEnums.ReturnValue ConvertFromPSToPDF(string fileB64, GhostScriptEnums.PDFType pdfType,
            GhostScriptEnums.QuickPDFSettings quickPDFSettings, GhostScriptEnums.PDFVersions pdfVersion,
            string ownerPassword, string userPassword, string sessionId)
        {
            if (AvTrace.OnlyOneProxy)
                return (GhostScriptEnums.ReturnValue)CallProcedure.Invoke(typeof(GhostScriptSingl), "ConvertFromPSToPDF",
                    new object[] { fileB64, pdfType, quickPDFSettings, pdfVersion, ownerPassword, userPassword, sessionId });
            return new GhostScriptSingl().ConvertFromPSToPDF(fileB64, pdfType, quickPDFSettings, pdfVersion, ownerPassword, userPassword, sessionId);
        }
    }
}
