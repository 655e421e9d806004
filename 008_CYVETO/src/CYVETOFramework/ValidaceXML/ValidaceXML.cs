using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.ValidaceXML
{
    /// <summary>
    /// Runs an XSL transformation whose output is appended to a temporary error protocol file and
    /// stops it once that file exceeds 20 MB.
    /// </summary>
    public class XSLTransform
    {
        public XSLTransform()
        {
        }

        #region Uvolnění z paměti
        /// <summary>
        /// The temporary protocol file is created when the field is initialized and is removed only
        /// here, so it stays on disk until the object is collected.
        /// </summary>
        ~XSLTransform()
        {
            // Odstranění pomocného souboru, pokud existuje
            if (File.Exists(rndTmpPathForProtocolFile))
                File.Delete(rndTmpPathForProtocolFile);
        }
        #endregion

        public XSLTransform(string xml_path, string xslt_path)
        {
            this.xml_path = xml_path;
            this.xslt_path = xslt_path;
        }

        /// <summary>
        /// Runs on a worker thread; parameters are an object array of transform, XmlReader and
        /// StreamWriter in that order, and the flag is cleared on every exit so the polling loop in
        /// transformace ends.
        /// </summary>
        private void inThread(object par)
        {
            try
            {
                object[] parpole = (object[])par;
                ((System.Xml.Xsl.XslCompiledTransform)parpole[0]).Transform((XmlReader)parpole[1], null, (StreamWriter)parpole[2]);
            }
            catch (ThreadAbortException) { }
            catch (Exception ex)
            {
                // The exception is kept and raised again by transformace on the calling thread.
                chybaVlakna = ex;
                transfBezi = false;
            }
            finally
            {
                transfBezi = false;
            }
        }

        #region Velikost pro ukončení a promenne

        /// <summary>
        /// 20971520 = 20MB
        /// </summary>
        private static long velikostProUkonceni { get { return 20971520; } }
        /// <summary>
        /// Název dočasného souboru chybového protokolu
        /// </summary>
        private string rndTmpPathForProtocolFile = Path.GetTempFileName();
        /// <summary>
        /// Velikost aktuálního chybového protokolu v bajtech
        /// </summary>
        private long velikostProtokolu = 0;
        /// <summary>
        /// Určuje, zda běží transformace
        /// </summary>
        private bool transfBezi = false;
        /// <summary>
        /// Výjimka zachycená ve vlákně transformace
        /// </summary>
        private Exception chybaVlakna = null;
        /// <summary>
        /// Maximální počet vypsaných oznámení
        /// </summary>
        private int maxPocetVypsanychChyb = 5;
        /// <summary>
        /// Maximální počet oznámení vypsaných v XML protokolu
        /// </summary>
        public int MaxPocetVypsanychChyb
        {
            // -1 is the lowest value kept; anything smaller is raised to -1.
            get { return maxPocetVypsanychChyb; }
            set
            {
                maxPocetVypsanychChyb = value;
                if (maxPocetVypsanychChyb < -1)
                    maxPocetVypsanychChyb = -1;
            }
        }

        #endregion

        /// <summary>
        /// Returns true only when this run appended nothing to the protocol; once an earlier run
        /// left the file above 20 MB, nothing is run and false is returned.
        /// </summary>
        bool transformace(string xml_path, string xslt_path)
        {
            bool retval = false;
            // Pokud je velikost protokolu menší než nastavený limit, 
            //  spouštíme transformaci. V opačném případě se nespouští a čeká se, 
            //  až bude možné znovu spustit
            if (velikostProUkonceni > velikostProtokolu)
            {
                System.Xml.Xsl.XslCompiledTransform myXslTrans = new System.Xml.Xsl.XslCompiledTransform();
                myXslTrans.Load(xslt_path);
                StreamWriter sw = null;
                StreamReader sr = null;
                XmlReader xr = null;
                try
                {
                    // Dočasný soubor pro uložení chybového protokolu 
                    sw = new StreamWriter(rndTmpPathForProtocolFile, true);
                    // The writer appends, so the start position marks where this run begins, which
                    // is needed to tell whether this run wrote anything.
                    long posStart = sw.BaseStream.Position;

                    // The XML file is always read as UTF-16 whatever its own declaration says.
                    sr = new StreamReader(xml_path, System.Text.Encoding.Unicode);
                    xr = System.Xml.XmlReader.Create(sr);

                    // Transformace probíhá v samostatném vlákně
                    transfBezi = true; // První návěští, že bude spuštěna transformace
                    chybaVlakna = null;
                    Thread thread = null;
                    try
                    {
                        // Vytvoří se nová instance třídy Thread a dodáva se do ní název funkce pro vlákno
                        thread = new Thread(new ParameterizedThreadStart(inThread));
                        thread.Start(new object[] { myXslTrans, xr, sw });
                        // Cyklem se čeká do skončení vlákna transformace
                        FileInfo fi = null;
                        // Polls every 500 ms, pumping window messages so a UI thread stays
                        // responsive while the worker runs.
                        while (transfBezi)
                        {
                            try
                            {
                                Application.DoEvents();
                            }
                            catch { }

                            // The file length is read from disk, so text still buffered in the
                            // writer is not counted until it is flushed.
                            fi = new FileInfo(rndTmpPathForProtocolFile);
                            if (fi.Length > velikostProUkonceni)
                            {
                                transfBezi = false;
                                if (thread != null)
                                {
                                    thread.Abort();
                                    thread.Join();
                                }
                                sw.WriteLine();
                                sw.WriteLine();
                                // Integer division gives whole megabytes, for example 22020096
                                // bytes / 1024 / 1024 = 21 MB.
                                string msg = "Velikost chybového protokolu dosáhla " +
                                    Convert.ToInt32(fi.Length / 1024 / 1024).ToString() + "MB, XSL transformace byla předčasně ukončena.";
                                sw.WriteLine(msg);
                                // Caught by the catch just below, so the size limit does not reach
                                // the caller as an exception; the later run is blocked through
                                // velikostProtokolu instead.
                                throw new Exception(msg);
                            }
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                    catch
                    {
                        transfBezi = false;
                        if (thread != null)
                            thread.Abort();
                    }
                    finally
                    {
                        // Remembered size decides whether later runs start at all and whether
                        // GetProtokol adds the early stop note.
                        velikostProtokolu = sw.BaseStream.Length;
                        transfBezi = false;
                        sw.Flush();
                    }
                    if (chybaVlakna != null)
                        throw chybaVlakna;
                    // Pokud se pozice shoduje, soubor je prázdný
                    retval = (sw.BaseStream.Position == posStart);
                    sw.Close();
                }
                catch
                {
                    if (xr != null)
                    {
                        xr.Close();
                        xr = null;
                    }
                    if (sr != null)
                    {
                        sr.Close();
                        sr = null;
                    }
                    if (sw != null)
                    {
                        sw.Close();
                        sw = null;
                    }
                    throw;
                }
                finally
                {
                    transfBezi = false;
                    if (xr != null)
                    {
                        xr.Close();
                        xr = null;
                    }
                    if (sr != null)
                    {
                        sr.Close();
                        sr = null;
                    }
                    if (sw != null)
                    {
                        sw.Close();
                        sw = null;
                    }
                }
            }
            return retval;
        }


        #region Metody
        public bool Transform()
        {
            // Transformuju funkcí
            return transformace(xml_path, xslt_path);
        }

        public bool Transform(string xml_path, string xslt_path)
        {
            // Transformuju funkcí
            return transformace(xml_path, xslt_path);
        }

        public ArrayList Validate()
        {
            validatorr val = new validatorr();
            isValidXML = val.validate(xml_path);
            isValidXSLT = val.validate(xslt_path);
            errors = val.getErrorList();
            return errors;
        }

        public bool IsValid()
        {
            Validate();
            return isValidXML & isValidXSLT;
        }

        /// <summary>
        /// Builds the report from a header, an optional early stop note and the protocol lines,
        /// then appends the count of lines that start with Chyba:.
        /// </summary>
        public string GetProtokol(DateTime dateTimeNow, string loginName, string jmenoZamestnance)
        {
            StreamReader sr = null;
            StringBuilder ProtokolLines = null;
            try
            {
                // Dočasný soubor pro uložení chybového protokolu 
                sr = new StreamReader(rndTmpPathForProtocolFile);
                XSDValidace xv = new XSDValidace();
                ProtokolLines = xv.vratHlavickuProtokolu(ProtokolLines, xml_path, dateTimeNow, loginName, jmenoZamestnance);
                if (velikostProtokolu > velikostProUkonceni)
                    ProtokolLines.AppendLine("Velikost chybového protokolu dosáhla " + Convert.ToInt32(
                        velikostProtokolu / 1024 / 1024).ToString() + "MB, XSL transformace byla předčasně ukončena.");
                int cnt = 0;
                string line = null;
                bool write = true;
                while ((line = sr.ReadLine()) != null)
                {
                    if (write)
                        ProtokolLines.AppendLine(line);
                    if (line.StartsWith("Chyba:"))
                        cnt++;
                    // After the error limit is reached, copying stops at the next blank line, so
                    // the last counted error is still written in full; all errors are counted
                    // anyway.
                    if (cnt >= maxPocetVypsanychChyb && line.Trim() == "")
                        write = false;
                }
                xv.vlozPocetChybAUpozorneniDoProtokolu(ProtokolLines, cnt,
                    velikostProtokolu > velikostProUkonceni ? "(do předčasného ukončení)" : null,
                    0, null, maxPocetVypsanychChyb);
            }
            catch
            {
                if (sr != null)
                {
                    sr.Close();
                    sr = null;
                }
                throw;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr = null;
                }
            }
            return ProtokolLines.ToString();
        }

        public ArrayList GetErrorList()
        {
            return errors;
        }
        #endregion

        /// <summary>
        /// Cesta k XML souboru
        /// </summary>
        private string xml_path;

        /// <summary>
        /// Cesta i k XSL souboru
        /// </summary>
        private string xslt_path;

        /// <summary>
        /// Seznam všech chyb při validaci XSL transformace
        /// </summary>
        private ArrayList errors = new ArrayList();

        /// <summary>
        /// Kontrola, zda je XML soubor validní
        /// </summary>
        private bool isValidXML = false;

        /// <summary>
        /// Kontrola, zda je XSLT soubor validní
        /// </summary>
        private bool isValidXSLT = false;

    }

    /// <summary>
    /// Collects the messages of every schema validation event and every XML parse error into one
    /// list; a single failure keeps isValidated false for the rest of the instance.
    /// </summary>
    class validatorr
    {

        #region Zakladni konstruktory

        public validatorr() { }

        public validatorr(string xmlpath)
        {
            // Inicializace instance implementace XmlReader pomocí objektu XmlReaderSettings
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationEventHandler += new ValidationEventHandler(MyValidationEventHandler);

            // Vytvoření instance implementace XmlReader pomocí metody Create
            XmlReader validator = XmlReader.Create(new XmlTextReader(xmlpath) { XmlResolver = null }, settings);

            // Načtení XML dokumentu 
            try
            {
                while (validator.Read()) { }
            }
            // Ošetření z důvodu chyby, kdy v kodu chybí nějaká závorka '{' etc.
            catch (XmlException xmle)
            {
                errors.Add(xmle.Message);
                isValidated = false;
            }
            finally
            {
                validator.Close();
            }
        }
        #endregion

        public void validate() { }

        /// <summary>
        /// Errors and the invalid flag accumulate across calls on the same instance, so validating
        /// a second file returns false if the first one failed.
        /// </summary>
        public bool validate(string xmlpath)
        {
            // Inicializace instance implementace XmlReader pomocí objektu XmlReaderSettings
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationEventHandler += new ValidationEventHandler(MyValidationEventHandler);

            // Vytvoření instance implementace XmlReader pomocí metody Create
            XmlReader validator = XmlReader.Create(new XmlTextReader(xmlpath) { XmlResolver = null }, settings);

            // Načtení XML dokumentu 
            try
            {
                while (validator.Read()) { }
            }
            // Ošetření z důvodu chyby, kdy v kodu chybí nějaká závorka '{' etc.
            catch (XmlException xmle)
            {
                errors.Add(xmle.Message);
                isValidated = false;
            }
            finally
            {
                validator.Close();
            }
            return isValidated;
        }

        public bool isValid()
        {
            return isValidated;
        }

        private void MyValidationEventHandler(object sender, ValidationEventArgs args)
        {
            errors.Add(args.Message);
            isValidated = false;
        }

        public ArrayList getErrorList()
        {
            return errors;
        }

        /// <summary>
        /// Kontrola, zda je validace pozitivní, nebo ne
        /// </summary>
        private bool isValidated = true;

        /// <summary>
        /// Seznam všech chyb při validaci
        /// </summary>
        public ArrayList errors = new ArrayList();

    }
}
