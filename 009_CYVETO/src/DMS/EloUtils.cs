/*
 * Gives desktop users access to documents in the ELO document store: fetching a record by its DMS
 * ID, saving its file to disk, opening it in the program the shell associates with its extension,
 * and electronically signing and time-stamping it. GetDocumentOrShowError is the shared entry
 * point: it fetches the container and its active document and tells the user about a missing
 * record or missing file data, so callers only check its return value. The signing path saves the
 * document to a temporary file through SaveEloDocToFile and signs or converts that file in
 * PodepsatAOrazitkovatDokument, which also rewrites the signature and time-stamp fields on the
 * cDokumentDMS. It then checks the result back into ELO and can file the document into the
 * electronic dispatch. Long steps are wrapped in a wait window that a finally block closes.
 */
namespace CYVETO.DMS
{
    using CYVETOFramework.Security;
    using CYVETOFramework;
    using System;
    using System.Data.SqlClient;
    using WinControls.Custom;
    using WinControls.Basic;
    using CYVETO.Text.PrinterSupport;

    public class EloUtils
    {
        /// <summary>
        /// Result of the sign-or-stamp operation; every flag stays false and DokumentDMS stays null
        /// when the user declines or the temporary copy cannot be saved, so callers can test
        /// Podepsano and Orazitkovano directly.
        /// </summary>
        public class PodepsatNeboOrazitkovatDokumentZElaBack
        {
            /// <summary>
            /// Podepsáno
            /// </summary>
            public bool Podepsano = false;
            /// <summary>
            /// Orazítkován
            /// </summary>
            public bool Orazitkovano = false;
            /// <summary>
            /// Zařazen do elektronické výpravny
            /// </summary>
            public bool Zarazeno = false;
            /// <summary>
            /// Upravený dokument
            /// </summary>
            public cDokumentDMS DokumentDMS = null;
        }

        #region Zobrazeni, ulozeni

        /// <summary>
        /// Shortcut that asks the user for a target through a save dialog and writes both the
        /// template and the signed file.
        /// </summary>
        public static EloDocument.SaveDocFileAsBack SaveEloDocToFile(cDokumentDMS bo)
        {
            return SaveEloDocToFile(bo, null, false, EloDocument.UlozitDokumentEnum.TemplateAPodepsany);
        }

        /// <summary>
        /// Returns null when the record has no file data or the user cancels the dialog; any error
        /// has then already been shown by GetDocumentOrShowError. When destFileName is given, no
        /// dialog appears; with pridejOriginalFileNameKCeste it is treated as a folder and the
        /// stored file name is appended, e.g. folder Out plus a.pdf gives Out\a.pdf.
        /// </summary>
        public static EloDocument.SaveDocFileAsBack SaveEloDocToFile(cDokumentDMS bo, string destFileName, bool pridejOriginalFileNameKCeste, EloDocument.UlozitDokumentEnum coUlozit)
        {
            EloDocumentContainer doc;
            EloDocument eloDoc;
            EloDocument.SaveDocFileAsBack srchRet = null;

            if (GetDocumentOrShowError(bo.DmsID, out doc, out eloDoc))
            {
                // Starts as Cancel so nothing is saved unless the dialog returns OK or a path was
                // supplied.
                System.Windows.Forms.DialogResult res =  System.Windows.Forms.DialogResult.Cancel;
                if(String.IsNullOrEmpty(destFileName)) 
                {
                    string fileExt = System.IO.Path.GetExtension(doc.Filename);
                    System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
                    dlg.RestoreDirectory = true;
                    dlg.AddExtension = true;
                    // The filter is built from the stored extension, e.g. ".pdf" gives ".pdf
                    // soubor |*.pdf", so only files of the same type are offered.
                    dlg.Filter = fileExt + " soubor |*" + fileExt;
                    dlg.FileName = doc.Filename;
                    res = dlg.ShowDialog();
                    if (res == System.Windows.Forms.DialogResult.OK) destFileName = dlg.FileName;
                }
                else
                {
                    if (pridejOriginalFileNameKCeste) destFileName = System.IO.Path.Combine(destFileName, doc.Filename);
                    res = System.Windows.Forms.DialogResult.OK;
                }

                if(res == System.Windows.Forms.DialogResult.OK) {
                    // The wait window covers only the download and write; the finally closes it
                    // even if SaveDocFileAs throws.
                    string wndKey = CekaciOkno.NahodOkno("Probíhá stahování a ukládání dokumentů...");
                    try
                    {
                        srchRet = eloDoc.SaveDocFileAs(destFileName, coUlozit);
                    }
                    finally
                    {
                        CekaciOkno.ShodOkno(wndKey);
                    }
                }
            }
            return srchRet;
        }

        /// <summary>
        /// Loads the record by its ID under the current session and opens it through the overload
        /// below.
        /// </summary>
        public static void ShowEloDoc(string cDokumentDMS_id)
        {
            cDokumentDMS bo = new cDokumentDMS(Session.Current.ID);
            bo = (cDokumentDMS) bo.ClientLoad(cDokumentDMS_id);
            ShowEloDoc(bo);
        }

        public static void ShowEloDoc(cDokumentDMS bo)
        {
            string wndKey = CekaciOkno.NahodOkno("Probíhá načítání dokumentu z DMS databáze...");
            try
            {
                EloDocumentContainer doc;
                EloDocument eloDoc;

                if (GetDocumentOrShowError(bo.DmsID, out doc, out eloDoc))
                {
                    System.Diagnostics.Process process;
                    // GetTempFileName creates a unique empty file; deleting it and creating a
                    // folder of the same name yields a private folder, so the copy can keep its
                    // stored file name and extension for the associated program without clashing
                    // with other copies.
                    string dir = System.IO.Path.GetTempFileName();
                    System.IO.File.Delete(dir);
                    System.IO.Directory.CreateDirectory(dir);
                    string tempPath = System.IO.Path.Combine(dir, doc.Filename);
                    eloDoc.SaveDocFileAs(tempPath);

                    try
                    {
                        // Opens the file through the shell association; Start can return null when
                        // no new process is started, and then no exit event is available.
                        process = System.Diagnostics.Process.Start(tempPath);
                        if (process != null)
                        {
                            process.EnableRaisingEvents = true;
                            // Removes the temporary file once the viewer exits, and its folder
                            // only if nothing else is left in it; errors such as a still-locked
                            // file are ignored.
                            process.Exited += delegate(object sender, System.EventArgs ignored)
                                                  {
                                                      try
                                                      {
                                                          System.IO.File.Delete(tempPath);
                                                          if (System.IO.Directory.GetFileSystemEntries(dir).Length == 0)
                                                          {
                                                              System.IO.Directory.Delete(dir);
                                                          }
                                                      }
                                                      catch
                                                      { }
                                                  };
                        }
                        else
                        {
                            // Without a process handle the copy is removed at once; any failure
                            // here is ignored.
                            try
                            {
                                System.IO.File.Delete(tempPath);
                                if (System.IO.Directory.GetFileSystemEntries(dir).Length == 0)
                                {
                                    System.IO.Directory.Delete(dir);
                                }
                            }
                            catch
                            { }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Start failures, e.g. no program registered for the extension, are shown
                        // with the operating system's message and the temporary path.
                        AvMessageBox.Show("Nepodařilo se spustit proces - soubor " + Environment.NewLine
                                                + "'" + tempPath + "'" + Environment.NewLine +
                                                "Následuje chybové hlášení operačního systému:" + Environment.NewLine +
                                                ex.Message, "Chyba");
                    }
                }
            }
            finally
            {
                CekaciOkno.ShodOkno(wndKey);
            }
        }

        /// <summary>
        /// Returns true only when the record exists and has an active document; in both failure
        /// cases the user has already seen a message and doc is null. doc is set first so the out
        /// parameter is assigned on every path, and an exception from the proxy propagates after
        /// the wait window is closed.
        /// </summary>
        public static bool GetDocumentOrShowError(DBGuid dmsID, out EloDocumentContainer cont, out EloDocument doc)
        {
            doc = null;
            string wndKey = CekaciOkno.NahodOkno("Navazování spojení s DMS databází");
            try
            {
                cont = (EloDocumentContainer)EloClientSingle_Proxy.GetDocumentById(Session.Current.ID, dmsID);
            }
            finally
            {
                CekaciOkno.ShodOkno(wndKey);
            }
            // The wait window is already closed here, before any message box appears.
            if (cont == null)
            {
                AvMessageBox.Show("Nenalezen odpovídající záznam v DMS databázi", "Chyba");
            }
            else
            {
                doc = cont.GetActiveDocument();
                if(doc == null)
                {
                    AvMessageBox.Show("Objekt dokumentu neobsahuje souborová data. Dokument dosud nebyl naskenován?", "Chyba");
                }
            }
            return (doc != null);
        }
        #endregion

        #region El podpis

        /// <summary>
        /// Resolves the DMS record and its container from the form parameter and delegates to the
        /// overload below.
        /// </summary>
        public static PodepsatNeboOrazitkovatDokumentZElaBack PodepsatNeboOrazitkovatDokumentZEla(
            EloDocFrmParametr edfp, bool orazitkovatVzdy, bool zaraditDoElVypravny)
        {
            cDokumentDMS cdoc;
            BaseDocContainer cont;
            EloUtilsServer.CDocContZEdfp(edfp, out cdoc, out cont);
            return PodepsatNeboOrazitkovatDokumentZEla(cdoc, cont, orazitkovatVzdy, zaraditDoElVypravny);
        }

        /// <summary>
        /// Decides from the flags and the record's current state whether to sign, and asks the user
        /// when the record is already signed or stamped. With consent it runs save, sign, check-in
        /// and optional filing, then returns what was achieved.
        /// </summary>
        public static PodepsatNeboOrazitkovatDokumentZElaBack PodepsatNeboOrazitkovatDokumentZEla(cDokumentDMS cdoc, BaseDocContainer cont, 
            bool orazitkovatVzdy, bool zaraditDoElVypravny)
        {
            PodepsatNeboOrazitkovatDokumentZElaBack ret = new PodepsatNeboOrazitkovatDokumentZElaBack();
            bool podepsatOrazitkovat = false;
            // Without orazitkovatVzdy, the record is signed if it is unsigned, or after the user
            // confirms re-signing. With it, an unsigned record needs consent to sign and stamp, a
            // signed but unstamped record is processed without asking, and a stamped one only
            // after confirmation. Declining any question leaves podepsatOrazitkovat false and
            // returns an empty result.
            if ((DBBool)!orazitkovatVzdy && (!cdoc.ElektronickyPodpis || (DBBool)(System.Windows.Forms.DialogResult.Yes == AvMessageBox.Show("Dokument je již elektronicky podepsán, přejete si dokument podepsat znovu?", "Info", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))))
            {
                podepsatOrazitkovat = true;
            }
            else if (orazitkovatVzdy)
            {
                if (!cdoc.ElektronickyPodpis)
                {
                    if (System.Windows.Forms.DialogResult.Yes == AvMessageBox.Show("Dokument není elektronicky podepsán, přejete si dokument podepsat a orazítkovat?", "Info", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                    {
                        podepsatOrazitkovat = true;
                    }
                }
                else if (!cdoc.CasoveRazitko || (DBBool)(System.Windows.Forms.DialogResult.Yes == AvMessageBox.Show("Dokument je již časovým razítkem opatřen, přejete si dokument podepsat a orazítkovat znovu?", "Info", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question)))
                {
                    podepsatOrazitkovat = true;
                }
            }
            if (podepsatOrazitkovat)
            {
                string tempDir = null;
                try
                {
                    // Despite its name, tempDir is a file path: the EloTemp folder under the temp
                    // path plus a new GUID and the container file's extension, e.g. <guid>.pdf.
                    // The cast requires cont to be an EloDocumentContainer, otherwise
                    // InvalidCastException is thrown.
                    tempDir = System.IO.Path.Combine(System.IO.Path.Combine(Enviroment.GetTempPath(), "EloTemp"), System.Guid.NewGuid() + System.IO.Path.GetExtension(((EloDocumentContainer)cont).Filename));
                    if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(tempDir))) System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(tempDir));
                    EloDocument.SaveDocFileAsBack eloDocTempDir = SaveEloDocToFile(cdoc, tempDir, false, EloDocument.UlozitDokumentEnum.TemplateAPodepsany);
                    // A null result means the record or its file data was missing and an error was
                    // shown; the empty result is returned and the finally still cleans up.
                    if (eloDocTempDir == null) return ret;
                    string tempFile = null;
                    // Prefers the original file for signing and falls back to the signed file when
                    // no original name is reported.
                    if (String.IsNullOrEmpty(eloDocTempDir.OriginalFileName))
                    {
                        tempFile = eloDocTempDir.SignedFileName;
                    }
                    else
                    {
                        tempFile = eloDocTempDir.OriginalFileName;
                    }
                    string soubor = tempFile;
                    // The signing call is an argument, so it runs first and updates the signature
                    // and stamp fields on cdoc before the check-in; the flags copied into ret
                    // below therefore reflect the new signing result.
                    EloUtilsServer.CheckinFileToELO(cdoc, cont, ((EloDocumentContainer)cont).Name, tempFile, PodepsatAOrazitkovatDokument(cdoc, ref soubor, orazitkovatVzdy), false, Session.Current.ID);
                    ret.DokumentDMS = cdoc;
                    ret.Podepsano = cdoc.ElektronickyPodpis.IsTrue;
                    ret.Orazitkovano = cdoc.CasoveRazitko.IsTrue;
                    // A filing failure is reported to the user but does not undo the signing;
                    // Zarazeno then stays false.
                    if (zaraditDoElVypravny)
                    {
                        try
                        {
                            CYVETO.LanbeVan.SpisovaSluzba.cSsElektronickaVypravnaSingl_Proxy.NastavitVypravitNevypravitDokument(
                                true, cdoc.ID, null, Session.Current.ID);
                            ret.Zarazeno = true;
                        }
                        catch (Exception ex)
                        {
                            CYVETOErrors.UserErrors(ex);
                        }
                    }
                }
                finally
                {
                    // Deletes every file in EloTemp named after the GUID with any extension, e.g.
                    // <guid>.pdf or <guid>.doc, whether the work succeeded, returned early or
                    // threw.
                    if (!String.IsNullOrEmpty(tempDir))
                    {
                        string[] zbyle = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(tempDir), System.IO.Path.GetFileNameWithoutExtension(tempDir) + ".*");
                        if (zbyle != null && zbyle.Length > 0)
                        {
                            foreach (string soubor in zbyle)
                            {
                                System.IO.File.Delete(soubor);
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the path of a new file in EloTemp holding the signed or converted data, or null
        /// when no data came back. The record's signature and stamp fields are cleared first and
        /// set again only from a result with data, so a null result leaves them cleared.
        /// </summary>
        public static string PodepsatAOrazitkovatDokument(cDokumentDMS cdoc, ref string fileName, bool orazitkovatVzdy)
        {
            string signedFile = null;
            string wndKey = CekaciOkno.NahodOkno("Probíhá elektronické podepsání dokumentu...");
            try
            {
                cdoc.VymazPriznakElPodpisuARazitka();
                Cryptography el = new Cryptography();
                string jmenoObjektu = String.Empty;
                if (cdoc.Jmeno.Value != null)
                    jmenoObjektu = cdoc.Jmeno.ToString();
                // Client parameters are loaded anew on each call; KonvertujGhostScript selects PDF
                // conversion instead of signing.
                LanbeVan.SpisovaSluzba.cParamClient par = new CYVETO.LanbeVan.SpisovaSluzba.cParamClient(Session.Current.ID);
                par.Reset();
                par = (LanbeVan.SpisovaSluzba.cParamClient)par.ClientLoad(null);
                SignedData signed = new SignedData();
                if(par.KonvertujGhostScript.ToBoolean()) {
                    // The conversion path produces an unsigned PDF; because WasSigned is false,
                    // the attributes below end up unsigned and unstamped despite the dates filled
                    // here.
                    signed = new SignedData();
                    signed.Buffer = PrinterSupportCore.ConvertAnythingPrintable(fileName);
                    signed.Format = SignedDataFormat.PDF;
                    signed.StampObtained = DateTime.Now;
                    signed.StampReceived = DateTime.Now;
                    signed.StampRequestSent = DateTime.Now;
                    signed.WasSigned = false;
                } else {
                    signed = el.SignData(fileName, jmenoObjektu, System.IO.File.ReadAllBytes(fileName), (Session.Current.ID).ToString(), orazitkovatVzdy);
                }
                if (signed.Buffer != null)
                {
                    signedFile = System.IO.Path.Combine(System.IO.Path.Combine(Enviroment.GetTempPath(), "EloTemp"), System.Guid.NewGuid().ToString());
                    // The extension follows the output format: PDF gives .pdf; a signature gives
                    // .sign, or .sig when the input already ends in .sign in any case (a.pdf
                    // becomes <guid>.sign, a.sign becomes <guid>.sig); any other format keeps the
                    // input's extension.
                    switch (signed.Format)
                    {
                        case SignedDataFormat.PDF:
                            signedFile += ".pdf";
                            break;
                        case SignedDataFormat.SIGNATURE:
                            signedFile += ".sig";
                            if (System.IO.Path.GetExtension(fileName).ToLower() != ".sign") signedFile += "n";
                            break;
                        default:
                            signedFile += System.IO.Path.GetExtension(fileName);
                            break;
                    }
                    if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(signedFile))) System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(signedFile));
                    System.IO.File.WriteAllBytes(signedFile, signed.Buffer);

                    #region Set atributes
                    cdoc.ElektronickyPodpis = signed.WasSigned;
                    // Each date is stored only for a signed result with a date other than
                    // DateTime.MinValue; otherwise it is set to a database null.
                    cdoc.DatumOdeslaniZadostiOcasoveRazitko = (signed.WasSigned && signed.StampRequestSent != DateTime.MinValue) ? (DBDateTime)signed.StampRequestSent : (DBDateTime)(string)null;
                    cdoc.DatumDoruceniZadostiOcasoveRazitko = (signed.WasSigned && signed.StampObtained != DateTime.MinValue) ? (DBDateTime)signed.StampObtained : (DBDateTime)(string)null;
                    cdoc.DatumObdrzeniCasovehoRazitka = (signed.WasSigned && signed.StampReceived != DateTime.MinValue) ? (DBDateTime)signed.StampReceived : (DBDateTime)(string)null;
                    // The stamp flag depends only on whether a receipt date was stored.
                    cdoc.CasoveRazitko = !cdoc.DatumObdrzeniCasovehoRazitka.IsNull;
                    #endregion
                }
            }
            finally
            {
                CekaciOkno.ShodOkno(wndKey);
            }
            return signedFile;
        }

        public static void CheckSign(EloDocFrmParametr edfp)
        {
            if (edfp != null)
            {
                string signedFile = null;
                try
                {
                }
                finally
                {
                    if (!string.IsNullOrEmpty(signedFile))
                    {
                        string[] zbyle = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(signedFile), System.IO.Path.GetFileNameWithoutExtension(signedFile) + ".*");
                        if (zbyle != null && zbyle.Length > 0)
                        {
                            foreach (string soubor in zbyle)
                            {
                                System.IO.File.Delete(soubor);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
