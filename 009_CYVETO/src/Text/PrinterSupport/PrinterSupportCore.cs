/*
 * Turns a file into PDF bytes, optionally password-protected, signed with one or more certificates
 * and gzip-compressed, and returns them from ConvertAnythingPrintable. For input that is not
 * already a PDF, it checks that a PostScript printer exists and installs it if needed; the
 * printer's local port is named by the TempPSFile path. It then prints the file to that printer
 * through the shell PrintTo verb and sends the Base64 PostScript to GhostScriptSingl_Proxy twice:
 * once for a preview PDF and once with the options chosen in PreviewWindow. PDF input skips
 * printing and is used as read. The static temp paths, printer names and PodpisRect are shared
 * state: ConvertAnythingPrintable rewrites the paths before printing, AddPostScriptPort,
 * AddPostScriptPrinter and PrintFile read them, and PodpisRect carries the last signature
 * rectangle into the next call.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Org.BouncyCastle.X509;
using CYVETO.LanbeVan.SpisovaSluzba;
using CYVETO.CYVETOFramework;
using CYVETO.Text.PostScript;
using CYVETO.Text.UI;
using iTextSharp.text;
using iTextSharp.text.pdf;
using InfoWindow = CYVETO.Text.UI.InfoWindow;

namespace CYVETO.Text.PrinterSupport
{
    /// <summary>
    /// Core class / method for printer support
    /// </summary>
    public static class PrinterSupportCore
    {
        /// <summary>
        /// Path of the PostScript print output. AddPostScriptPort and AddPostScriptPrinter use this
        /// string as the local port name, so a job printed to the printer is written into this
        /// file. ConvertAnythingPrintable replaces all three paths before printing, so these
        /// initial values apply only if the other methods run first.
        /// </summary>
        public static string TempPSFile = @"C:\temp\tempPDF.ps";
        public static string TempPDFFile = @"C:\temp\tempPDF.pdf";
        public static string TempZIPFile = @"C:\temp\tempPDF.zip";

        /// <summary>
        /// The printer name is wrapped in quotes so it stays one argument when appended to the
        /// printui command lines and to the PrintTo arguments; SimpleName holds the same name
        /// without quotes.
        /// </summary>
        public static string DefaultName = "\"CYVETO PS Printer\"";
        public static string SimpleName = "CYVETO PS Printer";

        /// <summary>
        /// Driver model names for the /m switch of the install command, quoted and padded with
        /// spaces so they can be concatenated directly. ConvertAnythingPrintable overwrites the
        /// Vista, 7 and 2000 entries from loaded parameters, while the XP entry keeps this value.
        /// </summary>
        public static string DefaultPSPrinterVista = " \"HP Color LaserJet 2800 Series PS\" ";
        public static string DefaultPSPrinter7 = " \"HP Color LaserJet 2800 Series PS\" ";

        public static string DefaultPSPrinterXP = " \"HP LaserJet 3200 Series PS\" ";
        public static string DefaultPSPrinter2000 = " \"HP LaserJet 3200 Series PS\" ";

        /// <summary>
        /// AddPostScriptPrinter picks this model from GetOSInfo. While it stays empty, the printer
        /// installation is skipped and AddPostScriptPrinter returns false.
        /// </summary>
        public static string DefaultPSPrinter = "";

        /// <summary>
        /// Visible signature box in PDF units, given as X and Y of the lower-left corner, then
        /// Width and Height. It is prefilled into the preview window and read back from it, so each
        /// call starts with the rectangle entered the previous time.
        /// </summary>
        public static System.Drawing.Rectangle PodpisRect = new System.Drawing.Rectangle(0, 0, 200, 200);

        /// <summary>
        /// These forms are created once and reused by showing and hiding them, so per-use state
        /// such as the password boxes is reset before each dialog.
        /// </summary>
        public static InfoWindow WindowInfo = new InfoWindow();

        public static CertificateStoreForm CertificateWindow = new CertificateStoreForm();

        public static PDFPasswordWindow PdfPasswordWindow = new PDFPasswordWindow();

        /// <summary>
        /// Add GhostScript port
        /// </summary>
        /// <returns>It returns false if an error occurred.</returns>
        public static bool AddPostScriptPort()
        {

            WindowInfo.SetMessage("Ověřování GhostScript portu...");

            bool result = false;

            string psFile = TempPSFile;

            // Unicode copy of the port name in unmanaged memory, used as the input buffer for the
            // AddPort call.
            IntPtr hGlobal = Marshal.StringToHGlobalUni(psFile);

            IntPtr hPrinter;
            // Opening the ",XcvMonitor Local Port" name with server-admin access gives a handle to
            // the Local Port monitor's Xcv interface, which accepts AddPort commands.
            PrinterDefaults pd = new PrinterDefaults { DesiredAccess = PrinterAccess.ServerAdmin };

            NativePrintUI.OpenPrinter(",XcvMonitor Local Port", out hPrinter, ref pd);

            WindowInfo.SetMessage("Otevírání XcvMonitoru...");

            // OpenPrinter's return value is not inspected; success here is judged only by the last
            // Win32 error being zero.
            Win32Exception ex = new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            if (ex.NativeErrorCode == 0)
                result = true;

            if (result)
            {
                uint cbOutputNeeded;
                uint dwStatus;
                // Buffer length in bytes is two bytes per UTF-16 character plus a two-byte
                // terminator; for the initial 18-character path this is 2*18+2 = 38.
                uint cbInputData = (uint)(2 * psFile.Length + 2);

                WindowInfo.SetMessage("Vytváření GhostScript portu...");

                NativePrintUI.XcvDataW(hPrinter, "AddPort", hGlobal, cbInputData, IntPtr.Zero, 0, out cbOutputNeeded, out dwStatus);

                ex = new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());

                // The outcome is taken from dwStatus. Both zero and 183 set result to true, so
                // running this on a machine where the port is already present still reports
                // success.
                if (dwStatus == 0 || dwStatus == 183) //zrovna pridan || uz existuje
                {
                    WindowInfo.SetMessage("GhostScript port úspěšně vytvořen.");
                    Thread.Sleep(1000);
                    result = true;
                }
                else
                {
                    WindowInfo.SetMessage("GhostScript port nebyl úspěšně vytvořen (" + (dwStatus).ToString() + ")");
                    Thread.Sleep(1000);
                    result = false;
                }
            }

            // Releases the Xcv handle whether or not the AddPort step ran.
            NativePrintUI.ClosePrinter(hPrinter);
            return result;
        }


        /// <summary>
        /// Add new printer using previously created port
        /// </summary>
        /// <returns>It returns false if an error occurred.</returns>
        public static bool AddPostScriptPrinter()
        {
            //impersonifikace uzivatele
            WindowsImpersonationContext impersonationContext;
            // Impersonates the current Windows identity for the duration of the install; the Undo
            // at the end restores the previous context.
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            impersonationContext = identity.Impersonate();
            IntPtr token = identity.Token;

            bool result = false;

            // Maps the OS label to a driver model. Labels other than XP, 2000, Vista and 7,
            // including the empty string for unrecognised versions, leave DefaultPSPrinter as it
            // was, which is empty unless an earlier call set it.
            string processorArchitecture = GetOSInfo();
            switch (processorArchitecture)
            {
                case "XP":
                    DefaultPSPrinter = DefaultPSPrinterXP;
                    break;
                case "2000":
                    DefaultPSPrinter = DefaultPSPrinter2000;
                    break;
                case "Vista":
                    DefaultPSPrinter = DefaultPSPrinterVista;
                    break;
                case "7":
                    DefaultPSPrinter = DefaultPSPrinter7;
                    break;
            }

            // The port must exist before a printer can be installed on it, so this runs first;
            // installation is attempted whatever it returns.
            AddPostScriptPort();
            WindowInfo.SetMessage("Přidávání GhostScript tiskárny...");

            string windir = Environment.GetEnvironmentVariable("windir");

            // printui install command: /if installs a printer from ntprint.inf in the Windows inf
            // folder, /r names the port (the temp PS path), /b the printer name and /m the driver
            // model, and /q suppresses messages. DefaultName carries its own quotes, so the name
            // follows /b directly.
            string parameters = "/if /f " + windir + "\\inf\\ntprint.inf /r \"" + TempPSFile + "\" /Y /q /z /b" + DefaultName + " /m " + DefaultPSPrinter;
            if (string.Empty != DefaultPSPrinter)
            {
                // PrintUIEntryW returns nothing, so the last Win32 error after the call is the
                // only success signal.
                NativePrintUI.PrintUIEntryW(IntPtr.Zero, IntPtr.Zero, parameters, 0);

                Win32Exception ex = new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                if (ex.NativeErrorCode == 0)
                {
                    result = true;
                    WindowInfo.SetMessage("Přidání GhostScript tiskárny bylo úspěšné.");
                }
                else
                {
                    result = false;
                    WindowInfo.SetMessage("Přidání GhostScript tiskárny nebylo úspěšné.");
                }
            }

            //revert identity 
            token = IntPtr.Zero;
            //undo impersonifikace
            impersonationContext.Undo();

            return result;
        }

        /// <summary>
        /// Remove CYVETO PS Printer
        /// </summary>
        /// <returns>It returns false if an error occurred.</returns>
        public static bool RemovePostScriptPrinter()
        {
            bool result = false;

            // /dl deletes the local printer named by /n, without messages because of /q.
            string parameters = "/dl /q /n " + DefaultName;
            NativePrintUI.PrintUIEntryW(IntPtr.Zero, IntPtr.Zero, parameters, 0);

            Win32Exception ex = new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            if (ex.NativeErrorCode == 0)
                result = true;

            return result;
        }

        /// <summary>
        /// Check if the CYVETO PS Printer already exishs
        /// </summary>
        /// <returns>It returns false if an error occurred.</returns>
        public static bool QueuePostScriptPrinter()
        {
            bool result = false;

            // Sets the printer's comment with /Xs. This can only succeed when a printer named
            // DefaultName exists, so a zero last error doubles as the existence check that
            // PrintFile relies on.
            string parameters = "/Xs /q /n " + DefaultName + " comment \" PostScript \" ";
            NativePrintUI.PrintUIEntryW(IntPtr.Zero, IntPtr.Zero, parameters, 0);
            Win32Exception ex = new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            if (ex.NativeErrorCode == 0)
                result = true;

            return result;
        }

        /// <summary>
        /// Print the given file into a PS file
        /// </summary>
        /// <param name="fileName">The path of the document</param>
        /// <param name="psFileName">The path of the target PS file</param>
        /// <returns>It returns false if any error occured.</returns>
        public static bool PrintFile(string fileName, string psFileName)
        {
            try
            {
                // File.Delete ignores a missing file. Clearing stale output matters because the
                // wait loop below treats the appearance of TempPSFile as the end of the new job.
                System.IO.File.Delete(TempPDFFile);
                System.IO.File.Delete(TempPSFile);
                System.IO.File.Delete(TempZIPFile);
            }
            finally { }

            WindowInfo.TopMost = true;
            WindowInfo.StartPosition = FormStartPosition.CenterScreen;
            WindowInfo.Show();

            bool preSucceeded = true;

            WindowInfo.SetMessage("Ověřování GhostScript tiskárny...");
            // The printer is installed only when the existence check fails. If it is still missing
            // afterwards, the print step below cannot produce TempPSFile and PrintFile returns
            // false.
            if (!PrinterSupportCore.QueuePostScriptPrinter())
            {
                PrinterSupportCore.AddPostScriptPrinter();
            }

            WindowInfo.SetMessage("Vytváření PostScript souboru...");

            try
            {
                //proces na tisk                
                Process printFile = new Process();
                // Starting the document with the PrintTo verb and the quoted printer name makes
                // the application associated with the file type print it to that printer, whose
                // port writes to TempPSFile.
                printFile.StartInfo.FileName = fileName;
                printFile.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                printFile.StartInfo.Verb = "PrintTo";
                printFile.StartInfo.Arguments = DefaultName;
                printFile.StartInfo.CreateNoWindow = true;

                //tiskac s vypnutym dialogem
                PrinterSettings psettings = new PrinterSettings();
                psettings.PrintFileName = TempPSFile;
                psettings.PrintToFile = true;
                printFile.Start();
                // Polls once a second until the PS file exists and can be opened exclusively; t
                // counts elapsed milliseconds. After the 61st sleep t is 61000, which is over
                // 60000, so a TimeoutException ends the wait. Any exception in this block,
                // including a failure to start the process, is caught and turns into false.
                long t = 0;
                while (!File.Exists(TempPSFile) || !IsFileReady(TempPSFile))
                {
                    System.Threading.Thread.Sleep(1000);
                    t += 1000;
                    if (t > 60000)
                    {
                        throw new TimeoutException();
                    }
                }
            }
            catch
            {
                preSucceeded = false;
            }
            finally
            {
                // The info window is hidden in every case, after a one-second pause.
                if (preSucceeded)
                {
                    WindowInfo.SetMessage("Vytváření PostScript souboru úspěšně dokončeno.");
                }
                System.Threading.Thread.Sleep(1000);
                WindowInfo.Hide();
            }

            return preSucceeded;
        }

        /// <summary>
        /// Converting file into PDF file
        /// </summary>
        /// <param name="Path">The path of the origin document</param>
        /// <returns>It returns the byte array witch body of the converted file</returns>
        public static byte[] ConvertAnythingPrintable(string Path)
        {
            PreviewWindow previewWindow = new PreviewWindow();
            PreviewWindow.HoldMe = true;
            byte[] body = null;

            // Loads parameters for the current session; the loaded object replaces the one just
            // created and supplies the driver model names below.
            CYVETO.LanbeVan.SpisovaSluzba.cParamClient multiConverterParams = new CYVETO.LanbeVan.SpisovaSluzba.cParamClient(CYVETO.CYVETOFramework.Session.Current.ID);
            multiConverterParams.Reset();
            multiConverterParams = (CYVETO.LanbeVan.SpisovaSluzba.cParamClient)multiConverterParams.ClientLoad((string)null);

            previewWindow.StartPosition = FormStartPosition.CenterScreen;
            previewWindow.TopMost = true;

            // Moves the three temp files under Enviroment.AdresarKterySeNemaze. This must happen
            // before PrintFile, because the port name, the wait loop and the output reads all use
            // these static paths.
            TempZIPFile = System.IO.Path.GetFullPath(System.IO.Path.Combine(Enviroment.AdresarKterySeNemaze, "tmps.zip"));
            TempPSFile = System.IO.Path.GetFullPath(System.IO.Path.Combine(Enviroment.AdresarKterySeNemaze, "tmps.ps"));
            TempPDFFile = System.IO.Path.GetFullPath(System.IO.Path.Combine(Enviroment.AdresarKterySeNemaze, "tmps.pdf"));

            // Vista and 7 both take Win7PS; the XP model is not reassigned here.
            DefaultPSPrinter2000 = "\"" + multiConverterParams.Windows2000PS.ToString() + "\"";
            DefaultPSPrinter7 = "\"" + multiConverterParams.Win7PS.ToString() + "\"";
            DefaultPSPrinterVista = "\"" + multiConverterParams.Win7PS.ToString() + "\"";

            //check PDF file => no print
            bool isNotPdf = true;
            // Reads the first four bytes and compares them with the standard PDF file header. A
            // file shorter than four bytes leaves zeros in the buffer and is treated as not a PDF.
            FileStream stream = System.IO.File.OpenRead(Path);
            using (stream)
            {
                byte[] b = new byte[4];
                stream.Read(b, 0, 4);

                if (b[0] == 0x25 && b[1] == 0x50 && b[2] == 0x44 && b[3] == 0x46) isNotPdf = false;

                stream.Close();
            }

            if (isNotPdf)
            {
                //printing
                if (!PrintFile(Path, TempPSFile))
                    return null;

                // Size in MB for the status text; for example, 3,145,728 bytes / 1,048,576 gives
                // 3.
                FileInfo fileInfo = new FileInfo(TempPSFile);
                double fileSizeMB = fileInfo.Length / 1048576.0;
                // The whole PS file goes to the conversion service as Base64, and the same string
                // is reused for the second conversion.
                string fileB64 = Convert.ToBase64String(System.IO.File.ReadAllBytes(TempPSFile));

                WindowInfo.Show();
                WindowInfo.SetMessage("Odesílání souboru na server, velikost " + fileSizeMB + " MB.");
                // The first conversion uses fixed settings (medium size, cached settings, default
                // version, no passwords) and only produces the preview PDF written to TempPDFFile.
                GhostScriptEnums.ReturnValue viewerResult = GhostScriptSingl_Proxy.ConvertFromPSToPDF(fileB64, GhostScriptEnums.PDFType.MEDIUM_SIZE, GhostScriptEnums.QuickPDFSettings.USE_CACHE_SETTINGS, GhostScriptEnums.PDFVersions.DEFAULT, string.Empty, string.Empty, CYVETO.CYVETOFramework.Session.Current.ID.ToString());

                string result = "úspěšně";
                if (!viewerResult.Success)
                    result = "neúspěšně";

                WindowInfo.SetMessage("Konverze dokumentu byla " + result + " dokončena za " + viewerResult.TimeSpan.TotalSeconds + " s.");

                System.IO.File.WriteAllBytes(TempPDFFile, Convert.FromBase64String(viewerResult.Base64String));

                Thread.Sleep(2000);

                WindowInfo.SetMessage("Generování náhledů...");

                // Prefills the rectangle boxes from PodpisRect: box 1 is X, 4 is Y, 2 is Width and
                // 3 is Height, the same order in which they are parsed back later.
                previewWindow.MaskedTextBox1.Text = PodpisRect.X.ToString();
                previewWindow.MaskedTextBox4.Text = PodpisRect.Y.ToString();
                previewWindow.MaskedTextBox2.Text = PodpisRect.Width.ToString();
                previewWindow.MaskedTextBox3.Text = PodpisRect.Height.ToString();

                previewWindow.Visible = true;
                previewWindow.Show();
                WindowInfo.Hide();

                //preview PDF file
                previewWindow.LoadPDF(TempPDFFile);

                //convert back to postscript file
                WindowInfo.Show();
                WindowInfo.SetMessage("Odesílání požadavku na server, velikost " + fileSizeMB + " MB.");
                Thread.Sleep(2000);

                // Defaults for the final conversion when no radio button in a group is checked. If
                // several are checked, the last matching if wins; for example, radioButton4
                // overrides radioButton6.
                GhostScriptEnums.PDFType pdfType = GhostScriptEnums.PDFType.MEDIUM_SIZE;
                GhostScriptEnums.QuickPDFSettings quickPDFSettings = GhostScriptEnums.QuickPDFSettings.USE_CACHE_SETTINGS;
                GhostScriptEnums.PDFVersions pdfVersion = GhostScriptEnums.PDFVersions.VERSION_1_4;

                // The preview PDF is deleted; only the final conversion result is kept, in memory.
                File.Delete(TempPDFFile);

                if (previewWindow.radioButton5.Checked) { pdfType = GhostScriptEnums.PDFType.MEDIUM_SIZE; }
                if (previewWindow.radioButton6.Checked) { pdfType = GhostScriptEnums.PDFType.SMALL_SIZE; }
                if (previewWindow.radioButton4.Checked) { pdfType = GhostScriptEnums.PDFType.LARGE_SIZE; }

                if (previewWindow.radioButton8.Checked) { quickPDFSettings = GhostScriptEnums.QuickPDFSettings.BEST_QUALITY; }
                if (previewWindow.radioButton9.Checked) { quickPDFSettings = GhostScriptEnums.QuickPDFSettings.STANDARD_QUALITY; }
                if (previewWindow.radioButton7.Checked) { quickPDFSettings = GhostScriptEnums.QuickPDFSettings.FASTEST; }
                if (previewWindow.radioButton11.Checked) { quickPDFSettings = GhostScriptEnums.QuickPDFSettings.USE_CACHE_SETTINGS; }

                if (previewWindow.radioButton1.Checked) { pdfVersion = GhostScriptEnums.PDFVersions.VERSION_1_3; }
                if (previewWindow.radioButton2.Checked) { pdfVersion = GhostScriptEnums.PDFVersions.VERSION_1_2; }
                if (previewWindow.radioButton3.Checked) { pdfVersion = GhostScriptEnums.PDFVersions.VERSION_1_4; }

                //no password by default
                string originalP = string.Empty;
                string userP = string.Empty;

                //hide control and info windows
                WindowInfo.Hide();

                // The shared dialog is cleared and reset before use. Cancelling leaves both
                // passwords empty, so the PDF is produced without password protection.
                if (previewWindow.checkBox4.Checked)
                {
                    PdfPasswordWindow.textBox1.Text = string.Empty;
                    PdfPasswordWindow.textBox2.Text = string.Empty;
                    PdfPasswordWindow.WasOK = false;
                    PdfPasswordWindow.ShowDialog();
                    if (PdfPasswordWindow.WasOK)
                    {
                        originalP = PdfPasswordWindow.textBox1.Text;
                        userP = PdfPasswordWindow.textBox2.Text;
                    }
                    else
                    {
                        WindowInfo.Show();
                        WindowInfo.SetMessage("Zabezpečení heslem bylo zrušeno.");
                        Thread.Sleep(2000);
                        WindowInfo.Hide();
                    }
                }

                // Second conversion of the same PostScript with the chosen options; its decoded
                // bytes become body.
                viewerResult = GhostScriptSingl_Proxy.ConvertFromPSToPDF(fileB64, pdfType, quickPDFSettings, pdfVersion, originalP, userP, CYVETO.CYVETOFramework.Session.Current.ID.ToString());

                result = "úspěšně";
                if (!viewerResult.Success)
                    result = "neúspěšně";

                WindowInfo.Show();
                WindowInfo.SetMessage("Konverze dokumentu byla " + result + " dokončena za " + viewerResult.TimeSpan.TotalSeconds + " s.");

                body = Convert.FromBase64String(viewerResult.Base64String);
                Thread.Sleep(2000);
                WindowInfo.Hide();
            }
            else
            {
                WindowInfo.SetMessage("Generování náhledů...");

                previewWindow.MaskedTextBox1.Text = PodpisRect.X.ToString();
                previewWindow.MaskedTextBox4.Text = PodpisRect.Y.ToString();
                previewWindow.MaskedTextBox2.Text = PodpisRect.Width.ToString();
                previewWindow.MaskedTextBox3.Text = PodpisRect.Height.ToString();

                previewWindow.Visible = true;
                previewWindow.Show();
                WindowInfo.Hide();

                // PDF input is only previewed and returned byte for byte, with no conversion.
                previewWindow.LoadPDF(Path, true);

                body = System.IO.File.ReadAllBytes(Path);
            }

            // Reads the rectangle back in X, Y, Width, Height order and keeps it for the next
            // call; int.Parse throws FormatException if a box is empty or not numeric.
            PodpisRect = new System.Drawing.Rectangle(int.Parse(previewWindow.MaskedTextBox1.Text), int.Parse(previewWindow.MaskedTextBox4.Text), int.Parse(previewWindow.MaskedTextBox2.Text), int.Parse(previewWindow.MaskedTextBox3.Text));

            if (previewWindow.checkBox1.Checked)
            {
                WindowInfo.Text = "Vyberte certifiká pro podepsání dokumentu";
                CertificateWindow.ShowDialog();

                if (CertificateWindow.SelectedCertificates != null && CertificateWindow.SelectedCertificates.Length > 0)
                {
                    int signatureIndex = 0;
                    // Each selected certificate adds one signature in turn. Every pass reads the
                    // current body and replaces it with the signed result, so later signatures
                    // cover earlier ones, and the field names run SIGNATURE1, SIGNATURE2 and so
                    // on.
                    foreach (X509Certificate2 certificate in CertificateWindow.SelectedCertificates)
                    {
                        signatureIndex++;
                        Org.BouncyCastle.X509.X509CertificateParser cp = new Org.BouncyCastle.X509.X509CertificateParser();
                        Org.BouncyCastle.X509.X509Certificate[] chain1 = new Org.BouncyCastle.X509.X509Certificate[] { cp.ReadCertificate(certificate.RawData) };
                        PdfReader reader = new PdfReader(body);
                        using (MemoryStream signatureStream = new MemoryStream())
                        {
                            // Podepisovani
                            PdfStamper stamper = PdfStamper.CreateSignature(reader, signatureStream, '4', null, true);

                            // Aparatura podpisu
                            PdfSignatureAppearance appearance = stamper.SignatureAppearance;

                            // The signature goes on the last page: page 1 for a one-page document,
                            // otherwise NumberOfPages.
                            int pageNumber = 1;
                            if (reader.NumberOfPages > 1)
                            {
                                pageNumber = reader.NumberOfPages;
                            }
                            string subjectName = certificate.SubjectName.Name;

                            // Helvetica with the Cp1250 encoding lets Central European characters
                            // appear in the signature text; the font is not embedded.
                            BaseFont bf = BaseFont.CreateFont("Helvetica", @"Cp1250", false);
                            iTextSharp.text.Font font = new iTextSharp.text.Font(bf, 10, iTextSharp.text.Font.NORMAL);
                            appearance.Layer2Font = font;
                            appearance.Layer2Text = ConvertMulti.GetLayer2Text(DateTime.Now.ToShortDateString(), ConvertMulti.GetCN(subjectName), ConvertMulti.GetTitle(subjectName));
                            // The box spans from (X, Y) to (X+Width, Y+Height). With the default
                            // 0,0,200,200 it is a 200 by 200 box at the page's lower-left corner,
                            // where PDF coordinates start.
                            appearance.SetVisibleSignature(new iTextSharp.text.Rectangle(PodpisRect.X, PodpisRect.Y, PodpisRect.X + PodpisRect.Size.Width, PodpisRect.Y + PodpisRect.Size.Height), pageNumber, "SIGNATURE" + signatureIndex);
                            // Only the certificate chain is given, with no private key, so iText
                            // does not sign; the signature bytes are built with SignedCms below
                            // and inserted afterwards.
                            appearance.SetCrypto(null, chain1, null, null);
                            // Reason and Location are null, so the conditional copies into the
                            // dictionary below add nothing.
                            appearance.Reason = null;
                            appearance.Location = null;
                            appearance.Render = PdfSignatureAppearance.SignatureRender.Description;


                            // Dictionary
                            PdfSignature dic = new PdfSignature(PdfName.AdobePpkms, PdfName.AdbePkcs7Sha1);

                            dic.Name = certificate.GetNameInfo(X509NameType.SimpleName, false);
                            dic.Date = new PdfDate(DateTime.Now);

                            if (appearance.Reason != null)
                                dic.Reason = appearance.Reason;
                            if (appearance.Location != null)
                                dic.Location = appearance.Location;

                            appearance.CryptoDictionary = dic;

                            // Space reserved for the signature: csize bytes written as hex take
                            // two characters each plus the two angle brackets, so 6000*2+2 =
                            // 12002. PreClose lays out the file around this gap.
                            int csize = 6000;
                            System.util.NullValueDictionary<PdfName, int> exc = new System.util.NullValueDictionary<PdfName, int>();
                            exc[PdfName.Contents] = csize * 2 + 2;
                            appearance.PreClose(exc);

                            HashAlgorithm sha1 = new SHA1CryptoServiceProvider();
                            // RangeStream yields the document bytes outside the reserved Contents
                            // gap. They are hashed in 8192-byte chunks, and the empty final block
                            // completes the digest.
                            Stream s = appearance.RangeStream;
                            using (s)
                            {
                                int read = 0;
                                byte[] buff = new byte[8192];
                                while ((read = s.Read(buff, 0, 8192)) > 0)
                                {
                                    sha1.TransformBlock(buff, 0, read, buff, 0);
                                }
                                sha1.TransformFinalBlock(buff, 0, 0);

                                byte[] pk = null;

                                // outc is zero-filled to the reserved size; a pk longer than 6000
                                // bytes would make Array.Copy throw ArgumentException.
                                byte[] outc = new byte[csize];

                                ContentInfo contentInfo = new ContentInfo(sha1.Hash);

                                // CmsSigner uses the certificate's private key from the store, and
                                // EndCertOnly embeds just the signer certificate, not its chain.
                                CmsSigner cmsSigner = new CmsSigner(certificate);

                                cmsSigner.IncludeOption = X509IncludeOption.EndCertOnly;

                                // When checkBox3 is set, the certificate window is shown again,
                                // but neither outcome sets pk, so the signature is then computed
                                // by the fallback below.
                                if (previewWindow.checkBox3.Checked)
                                {
                                    CertificateWindow.ShowDialog();
                                    if (CertificateWindow.SelectedCertificates != null && CertificateWindow.SelectedCertificates.Length > 0)
                                    {
                                    }
                                    else
                                    {
                                        WindowInfo.Text = "Vyberte certifikát pro časové razítko";
                                        WindowInfo.Show();
                                        WindowInfo.SetMessage("Razítkování dokumentu bylo zrušeno.");
                                        Thread.Sleep(2000);
                                        WindowInfo.Hide();
                                    }
                                }
                                else
                                {
                                    WindowInfo.Visible = true;
                                    WindowInfo.SetMessage("Probíhá výpočet kontrolního součtu.");

                                    // Passing false for detached keeps the digest inside the
                                    // SignedData; silent false lets the system show UI such as a
                                    // key PIN prompt.
                                    SignedCms signedCms = new SignedCms(contentInfo, false);

                                    signedCms.ComputeSignature(cmsSigner, false);
                                    pk = signedCms.Encode();

                                    Thread.Sleep(1000);
                                }

                                // Ensures a signature is produced whichever branch ran above.
                                if (pk == null)
                                {
                                    SignedCms signedCms = new SignedCms(contentInfo, false);
                                    signedCms.ComputeSignature(cmsSigner, false);
                                    pk = signedCms.Encode();
                                }

                                PdfDictionary dic2 = new PdfDictionary();
                                // Contents is written as hex so its length matches the 12002
                                // characters reserved by PreClose; Close fills the gap and
                                // finishes the document into signatureStream.
                                Array.Copy(pk, 0, outc, 0, pk.Length);
                                dic2.Put(PdfName.Contents, new PdfString(outc).SetHexWriting(true));

                                appearance.Close(dic2);

                                WindowInfo.SetMessage("Podepisování dokončeno.");
                                Thread.Sleep(2000);
                                // body becomes the signed PDF, which is the input for the next
                                // certificate or for the compression step.
                                body = signatureStream.ToArray();
                                WindowInfo.Visible = false;
                            }
                        }
                    }
                }
                else
                {
                    WindowInfo.Show();
                    WindowInfo.SetMessage("Podepsání dokumentu bylo zrušeno.");
                    Thread.Sleep(2000);
                    WindowInfo.Hide();
                }
            }

            // komprimace 
            if (previewWindow.checkBox2.Checked)
            {
                // Copies body byte by byte into a GZip stream. compressed.ToArray runs only after
                // the GZipStream is disposed, which flushes the final block, and
                // MemoryStream.ToArray still works once the stream is closed.
                using (MemoryStream ms = new MemoryStream(body))
                {
                    using (MemoryStream compressed = new MemoryStream())
                    {
                        using (System.IO.Compression.GZipStream zipStream = new System.IO.Compression.GZipStream(compressed, System.IO.Compression.CompressionMode.Compress))
                        {
                            try
                            {
                                int b = ms.ReadByte();
                                while (b != -1)
                                {
                                    zipStream.WriteByte((byte)b);
                                    b = ms.ReadByte();
                                }
                            }
                            catch
                            {
                                DialogResult result = MessageBox.Show("Komprimace nebyla dokončena, soubor nebude zkomprimován.", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        body = compressed.ToArray();
                    }
                }
            }

            // Returns a PDF, or its gzip form when checkBox2 was checked; it is null when printing
            // a non-PDF input failed.
            return body;
        }

        private static bool IsFileReady(string path)
        {
            try
            {
                // Opening with FileShare.None fails with IOException while another process still
                // holds the file open, so true means the writer has finished with it.
                using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    return true;
                }
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Get information about OS
        /// </summary>
        /// <returns></returns>
        private static string GetOSInfo()
        {
            //Get Operating system information.
            OperatingSystem os = Environment.OSVersion;

            //Get version information about the os.
            Version vs = os.Version;

            //Variable to hold our return value

            string operatingSystem = "";

            // Pre-NT Windows yields "95", "98", "98SE" or "Me", and none of these match the cases
            // in AddPostScriptPrinter.
            if (os.Platform == PlatformID.Win32Windows)
            {

                //This is a pre-NT version of Windows

                switch (vs.Minor)
                {
                    case 0:
                        operatingSystem = "95";
                        break;
                    case 10:
                        if (vs.Revision.ToString() == "2222A")
                            operatingSystem = "98SE";
                        else
                            operatingSystem = "98";
                        break;
                    case 90:
                        operatingSystem = "Me";
                        break;
                    default:
                        break;
                }
            }
            else if (os.Platform == PlatformID.Win32NT)
            {
                // NT versions: 5.0 gives "2000" and any other 5.x gives "XP"; 6.0 gives "Vista"
                // and every other 6.x gives "7"; other major versions return an empty string.
                switch (vs.Major)
                {
                    case 3:
                        operatingSystem = "NT 3.51";
                        break;
                    case 4:
                        operatingSystem = "NT 4.0";
                        break;
                    case 5:
                        if (vs.Minor == 0)
                            operatingSystem = "2000";
                        else
                            operatingSystem = "XP";
                        break;
                    case 6:
                        if (vs.Minor == 0)
                            operatingSystem = "Vista";
                        else
                            operatingSystem = "7";
                        break;
                    default:
                        break;
                }
            }
            return operatingSystem;
        }
    }
}
