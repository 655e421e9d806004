/*
 * Converts a base64 PostScript document to PDF by running GhostScript as a child process on
 * temporary files. Argumenty turns the enum options and passwords into command-line switches.
 * ConvertFromPSToPDF writes the input, appends the output and input file names to those switches
 * and waits for the process. It returns the PDF as base64 together with the process output and
 * elapsed time. Any exception becomes a failed ReturnValue, and both temporary files are deleted
 * in every case.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using CYVETO.CYVETOFramework;

namespace CYVETO.Text.PostScript
{
    /// <summary>
    /// Server service that converts a PostScript file to PDF with GhostScript (pdfwrite). The
    /// program is named by the parameter "GhostScriptPath" (else "gs" on the path).
    /// </summary>
    public class GhostScriptSingl : cBaseForSingl
    {
        /// <summary>The GhostScript arguments for the options (output and input files excluded).</summary>
        public static string Argumenty(GhostScriptEnums.PDFType pdfType, GhostScriptEnums.QuickPDFSettings quickPDFSettings,
            GhostScriptEnums.PDFVersions pdfVersion, string ownerPassword, string userPassword)
        {
            // Batch, no-pause and safer mode with the pdfwrite device form the fixed base. Each
            // switch below is appended with a leading space.
            StringBuilder args = new StringBuilder("-dBATCH -dNOPAUSE -dSAFER -sDEVICE=pdfwrite");
            // Each size maps to one PDFSETTINGS preset; a value outside the enum adds nothing.
            switch (pdfType)
            {
                case GhostScriptEnums.PDFType.SMALL_SIZE: args.Append(" -dPDFSETTINGS=/ebook"); break;
                case GhostScriptEnums.PDFType.MEDIUM_SIZE: args.Append(" -dPDFSETTINGS=/printer"); break;
                case GhostScriptEnums.PDFType.LARGE_SIZE: args.Append(" -dPDFSETTINGS=/prepress"); break;
            }
            // USE_CACHE_SETTINGS and STANDARD_QUALITY add no switch here.
            switch (quickPDFSettings)
            {
                case GhostScriptEnums.QuickPDFSettings.BEST_QUALITY: args.Append(" -dDownsampleColorImages=false -dDownsampleGrayImages=false"); break;
                case GhostScriptEnums.QuickPDFSettings.FASTEST: args.Append(" -dFastWebView=true -dDetectDuplicateImages=false"); break;
            }
            // DEFAULT adds no compatibility level; for example, VERSION_1_3 appends
            // -dCompatibilityLevel=1.3.
            switch (pdfVersion)
            {
                case GhostScriptEnums.PDFVersions.VERSION_1_2: args.Append(" -dCompatibilityLevel=1.2"); break;
                case GhostScriptEnums.PDFVersions.VERSION_1_3: args.Append(" -dCompatibilityLevel=1.3"); break;
                case GhostScriptEnums.PDFVersions.VERSION_1_4: args.Append(" -dCompatibilityLevel=1.4"); break;
            }
            // Encryption switches are added when either password is non-empty. A null or empty
            // partner password is then inserted as an empty quoted string.
            if (!string.IsNullOrEmpty(ownerPassword) || !string.IsNullOrEmpty(userPassword))
                args.Append(" -dEncryptionR=3 -dKeyLength=128 -sOwnerPassword=\"" + ownerPassword + "\" -sUserPassword=\"" + userPassword + "\"");
            return args.ToString();
        }

        public GhostScriptEnums.ReturnValue ConvertFromPSToPDF(string fileB64, GhostScriptEnums.PDFType pdfType,
            GhostScriptEnums.QuickPDFSettings quickPDFSettings, GhostScriptEnums.PDFVersions pdfVersion,
            string ownerPassword, string userPassword, string sessionId)
        {
            GhostScriptEnums.ReturnValue ret = new GhostScriptEnums.ReturnValue();
            // A missing or empty GhostScriptPath parameter falls back to plain gs, looked up on
            // the PATH.
            string gs = cParametry.DejHodnotu("GhostScriptPath", sessionId);
            if (string.IsNullOrEmpty(gs))
                gs = "gs";
            // A new GUID in N format names the input in the temp folder, and the PDF takes the
            // same name with .pdf, so concurrent calls get separate files.
            string ps = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ps");
            string pdf = Path.ChangeExtension(ps, ".pdf");
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                // Invalid base64 throws FormatException here, and the catch turns it into Success
                // false with the exception's message.
                File.WriteAllBytes(ps, Convert.FromBase64String(fileB64));
                ProcessStartInfo psi = new ProcessStartInfo(gs, Argumenty(pdfType, quickPDFSettings, pdfVersion, ownerPassword, userPassword)
                    + " -sOutputFile=\"" + pdf + "\" \"" + ps + "\"");
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                using (Process p = Process.Start(psi))
                {
                    // Standard output is read to the end before standard error. Both are joined
                    // into Message whether or not the conversion succeeds.
                    string vystup = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    // Success needs both exit code 0 and an output file that exists.
                    ret.Success = p.ExitCode == 0 && File.Exists(pdf);
                    ret.Message = vystup;
                }
                // The PDF is read into Base64String before finally deletes it.
                if (ret.Success)
                    ret.Base64String = Convert.ToBase64String(File.ReadAllBytes(pdf));
            }
            catch (Exception ex)
            {
                ret.Success = false;
                ret.Message = ex.Message;
            }
            finally
            {
                // Runs after both success and failure; the Exists checks skip any file that was
                // never created.
                if (File.Exists(ps)) File.Delete(ps);
                if (File.Exists(pdf)) File.Delete(pdf);
                // The elapsed time covers writing, conversion and reading, and it is set even
                // after an exception.
                ret.TimeSpan = sw.Elapsed;
            }
            return ret;
        }
    }
}
