using System;
using System.Collections;
using System.Data;
using System.IO;

using Microsoft.Win32;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.Prizpusobeni;

namespace CYVETO.Sestavy
{
	/// <summary>
	/// Třída pro připravení objektu reportu pro export nebo náhled 
	/// NÁHLED PROBÍHÁ POUZE U KLIENTA
	/// </summary>
	public class cPrepareReportObject
	{
		private DataSet reportDataSource = null;
        // proměnná se používá na snastavení PaperSize podle sestavy v RPT na papíře
        private string paperSize = "A4";
        // proměnná se používá pro kontrolu zobrazení data "Filtr" na sestavě
        private bool isFilterOnReport = false;

		public cPrepareReportObject()
		{
		}

		~cPrepareReportObject() {}

		/// <summary>
		/// V DefiniciSestavy musí být nastaven ReportFormat, SQL, NazevSablony(bez cesty), DataSourceTableName a SideProcessing
		/// </summary>
		/// <param name="definiceSestavy"></param>
		/// <returns></returns>
		public object ReturnReportFromDefiniceSestavy(DefiniceSestavy definiceSestavy)
		{
            return ReturnReportFromDefiniceSestavy(definiceSestavy, null);
		}



        public object ReturnReportFromDefiniceSestavy(DefiniceSestavy definiceSestavy, DataSet dataSource)
        {
            AvTrace.WriteToTrace("Begin ReturnReportFromDefiniceSestavy", this, definiceSestavy.SessionId.ToString());
            object finalReport = null;
            ReportDocument reportDefinition = new ReportDocument();
            // try před načítáním šablony (při chybě např.: na serveru se načte starší verze šablony z nstance)
            // zkusím načíst šablonu, pokud šablona je načtena, tak continue cyklu
            bool bl = false;
            int cyklus = 0;
            // Loading is tried at most 30 times. Only OutOfLicenseException is retried, after a
            // 300 ms pause; any other exception is rethrown at once. If all 30 tries fail on
            // licensing, the loop simply ends and processing goes on with the template not loaded.
            while (!bl)
            {
                try
                {
                    cyklus++;
                    if (cyklus > 30) break;

                    LoadReportDefinition(ref reportDefinition, definiceSestavy);
                    bl = true;
                }
                // pokud je proded k substatnímu vláknu, tak nastane chyba (to asi není potřeba): System.Runtime.Remoting.RemotingException
                // hodili se při testovování tisků asi 3 hodiny :-)
                // contigency callback node has been disconnected or this is a bad URI exception
                catch (Exception ex)
                {
                    if (ex is OutOfLicenseException)
                        System.Threading.Thread.Sleep(300);
                    else
                    {
                        // The walk to the innermost exception has no effect on what is thrown,
                        // because the bare throw rethrows the original exception with its stack
                        // trace.
                        while (ex.InnerException != null)
                            ex = ex.InnerException;
                        throw;
                    }
                }
            }
 
            try
            {
            LoadReportData(ref reportDefinition, definiceSestavy, dataSource);

            SetFormulaFields(ref reportDefinition, definiceSestavy);

            // proměnná pro reuse datasetu a opáčko pro správnou funkčnost na hlavním threadu
            DataSet dsMemHolder;

            // The query runs with a where clause that can never match and its result is discarded;
            // any failure is swallowed, so this step never stops the report.
            if (definiceSestavy.SideProcessing.Equals(CYVETO.CYVETOFramework.ReportUtility.SideProcessings.ServerActivated))
            {
                try
                {
                    dsMemHolder = cBaseDataCommunication.VratDataSetZSQL("cModul", definiceSestavy.SessionId, "1=2", null);
                }
                catch { }
            }

            AvTrace.WriteToTrace("Begin PrevodSestavyDoCilovehoFormatu", this, definiceSestavy.SessionId.ToString());
            // Only client-side processing of an Rpt report on Crystal Reports hands back the live
            // ReportDocument for preview. Every other case is exported to a stream and the
            // document is closed.
            if (definiceSestavy.SideProcessing.Equals(CYVETO.CYVETOFramework.ReportUtility.SideProcessings.ClientActivated)
                && CYVETO.CYVETOFramework.ReportUtility.IsCrystalReports()
                && definiceSestavy.ReportFormat.Equals(CYVETO.CYVETOFramework.ReportUtility.ReportFormats.Rpt))
            {
                bl = false;
                cyklus = 0;
                while (!bl)
                {
                    try
                    {
                        cyklus++;
                        if (cyklus > 30) break;

                        // Ownership moves to the caller. Nulling the local keeps this method from
                        // touching the document again.
                        finalReport = reportDefinition;
                        reportDefinition = null;
                        bl = true;
                    }
                    // pokud je proded k substatnímu vláknu, tak nastane chyba (to asi není potřeba): System.Runtime.Remoting.RemotingException
                    // hodili se při testovování tisků asi 3 hodiny :-)
                    // contigency callback node has been disconnected or this is a bad URI exception
                    catch (Exception ex)
                    {
                        if (ex is OutOfLicenseException)
                            System.Threading.Thread.Sleep(300);
                        else
                            throw ex;
                    }
                }
                
            }
            else
            {
                // překonvertování z CR formát do pdf, html, doc, rpt
                ExportFormatType expFormat = ExportFormatType.NoFormat;
                // A report format not listed here leaves NoFormat, and that value is passed to
                // ExportToStream unchanged.
                switch (definiceSestavy.ReportFormat)
                {
                    case CYVETO.CYVETOFramework.ReportUtility.ReportFormats.Rpt:
                        expFormat = ExportFormatType.CrystalReport;
                        break;
                    case CYVETO.CYVETOFramework.ReportUtility.ReportFormats.Pdf:
                        expFormat = ExportFormatType.PortableDocFormat;
                        break;
                    case CYVETO.CYVETOFramework.ReportUtility.ReportFormats.Doc:
                        expFormat = ExportFormatType.RichText;
                        break;
                    case CYVETO.CYVETOFramework.ReportUtility.ReportFormats.Html:
                        expFormat = ExportFormatType.HTML40;
                        break;
                }

                bl = false;
                cyklus = 0;
                // The export is retried the same way as the load: up to 30 tries, only on
                // licensing errors. If every try fails, finalReport stays null and null is
                // returned.
                while (!bl)
                {
                    try
                    {
                        cyklus++;
                        if (cyklus > 30) break;

                        // Close runs only after a successful export, so a retry always exports the
                        // same still-open document.
                        finalReport = reportDefinition.ExportToStream(expFormat);
                        reportDefinition.Close();
                        reportDefinition = null;
                        bl = true;
                    }
                    // pokud je proded k substatnímu vláknu, tak nastane chyba (to asi není potřeba): System.Runtime.Remoting.RemotingException
                    // hodili se při testovování tisků asi 3 hodiny :-)
                    // contigency callback node has been disconnected or this is a bad URI exception
                    catch (Exception ex)
                    {
                        if (ex is OutOfLicenseException)
                            System.Threading.Thread.Sleep(300);
                        else
                            throw ex;
                    }
                }
            }
            }
            finally
            {
                if (reportDefinition != null)
                    reportDefinition.Close();
            }
            AvTrace.WriteToTrace("End PrevodSestavyDoCilovehoFormatu", this, definiceSestavy.SessionId.ToString());
            AvTrace.WriteToTrace("End ReturnReportFromDefiniceSestavy", this, definiceSestavy.SessionId.ToString());
            return finalReport;
        }

		public void LoadReportDefinition(ref ReportDocument reportDefinition, DefiniceSestavy definiceSestavy)
		{
			string dataSourceName = "SablonyRPT";
			// Server-side processing reads the template straight from the application's SablonyRPT
			// folder. The client first downloads it from the server into TempRPT and loads that
			// copy.
			if (definiceSestavy.SideProcessing.Equals(CYVETO.CYVETOFramework.ReportUtility.SideProcessings.ServerActivated))
			{
				// stažení šablony z disku
				reportDefinition.Load(CYVETO.CYVETOFramework.Enviroment.GetAppPath() + "\\" + dataSourceName + "\\" + definiceSestavy.PathRpt.ToString());
			}
			else
			{
				// nová verze - stažení šablony ze serveru
				string downloadFile = CYVETO.CYVETOFramework.ReportUtility.TransferFileFromServer(dataSourceName, CYVETO.CYVETOFramework.Enviroment.GetAppPath() + "\\TempRPT", definiceSestavy.PathRpt.ToString());
				reportDefinition.Load(downloadFile);
			}
            // nastavení PaperSize podle sestavy v RPT na papíře
            if (reportDefinition.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperA5)
                paperSize = "(A5)";
            else if (reportDefinition.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperA4)
                paperSize = "(A4)";
            else if (reportDefinition.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperA3)
                paperSize = "(A3)";
            else if (reportDefinition.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperLetter)
                paperSize = "(L)";
            else
                paperSize = "(A4)";


            // projdu FormulaFields a hledám "Filtr"
            FormulaFieldDefinitions formulaFields = reportDefinition.DataDefinition.FormulaFields;
            if (formulaFields != null)
            {
                foreach (FormulaFieldDefinition formulaField in formulaFields)
                {
                    // Formula names are compared case-insensitively, but the field object names
                    // below are compared exactly, lowercase only.
                    if (formulaField.Name.ToLower().Equals("filter_k") || formulaField.Name.ToLower().Equals("filter"))
                    {
                        isFilterOnReport = true;
                        break;
                    }
                }
            }

            // emptyField ends up true only when a filter field object exists and none of the ones
            // met so far was already suppressed in the template. The first template-suppressed
            // filter field stops the scan.
            bool emptyField = false;
            for (int i = 0; i < reportDefinition.ReportDefinition.ReportObjects.Count; i++)
            {
                if (reportDefinition.ReportDefinition.ReportObjects[i] is FieldObject)
                {
                    FieldObject fo = reportDefinition.ReportDefinition.ReportObjects[i] as FieldObject;
                    if (fo.DataSource.Name == "filter" || fo.DataSource.Name == "filter_k")
                    {
                        emptyField = true;
                        // pokud je prázdný field tak checkbox nezohledňuji, ale pokud field je na RPT suppressnut ok.
                        if (fo.ObjectFormat.EnableSuppress)
                        {
                            emptyField = false;
                            break;
                        }

                        // When ShowFilter is off, the filter field is hidden at run time.
                        // emptyField stays true, so IsFilterOnReport can still report true.
                        if (!definiceSestavy.ShowFilter)
                            fo.ObjectFormat.EnableSuppress = true;
                    }
                }
            }

            // pokud je prázdný field tak checkbox nezohledňuji, ale pokud field je na RPT suppressnut ok.
            if (isFilterOnReport && !emptyField)
                isFilterOnReport = false;
        }


        public void LoadReportData(ref ReportDocument reportDefinition, DefiniceSestavy definiceSestavy)
        {
            LoadReportData(ref reportDefinition, definiceSestavy, null);
        }

        /// <summary>
        /// Metoda předává DataSetu do ReportDocumentu. DefiniceSestavy je generický nástroj pro všechny sestavy a proto je potřeba si hlídat jejich vlastnosti
        /// je potřeba třeba kontrolovat Count tabulek DataSetu ( pokud bude == 1 tak předávat tabulku, jinak DataSet )
        /// a dále je potřeba zjistit zda jsou všechny pojmenovány správně.
        /// +
        /// Do sestavy je potřeba převádět tip datumu (u CR reportu)
        /// </summary>
        /// <param name="reportDefinition"></param>
        /// <param name="reportName"></param>
        public void LoadReportData(ref ReportDocument reportDefinition, DefiniceSestavy definiceSestavy, DataSet dataSource)
        {
            AvTrace.WriteToTrace("Begin LoadReportData", this, definiceSestavy.SessionId.ToString());

            DataSet ds = null;

            // Aplikačně závislá úprava
            if (dataSource == null && ( CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.Broker || CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.CDB ) )
                if (!definiceSestavy.AddpProNacteniDatSestavy.Contains("AppIdentifier"))
                    definiceSestavy.AddpProNacteniDatSestavy.Add("AppIdentifier", CYVETOAplication.Instance.ApplicationIdentifier.ToString());

            if (dataSource == null)
                ds = cBaseDataCommunication.VratDataSetZSQL(null, definiceSestavy.IDProc.ToString(), definiceSestavy.SessionId, definiceSestavy.WhereProNacteniDatSestavy, definiceSestavy.AddpProNacteniDatSestavy, false);
            else
                ds = dataSource;

            // Pokud je potřeba nějakým způsobem upravit nebo doplnit data - používá se pokud chceme použít obecnou šablonu
            DefiniceSestavy.AfterLoadDatasource(definiceSestavy, ds);

            // The loaded data is kept in ReportDataSource only for client processing; on the
            // server the property is set to null.
            if (definiceSestavy.SideProcessing.Equals(CYVETO.CYVETOFramework.ReportUtility.SideProcessings.ClientActivated))
                reportDataSource = ds;
            else
                reportDataSource = null;

            try
            {
                // For developer users, the data schema is written out as an .xsd named after the
                // template. This is written to C:\ and, when access is denied, to D:\Temp. Any
                // other failure here is ignored and does not affect the report.
                if (AvTrace.UserType == AvTrace.UserTypeEnum.Developer) ds.WriteXmlSchema("C:\\" + Path.GetFileNameWithoutExtension(definiceSestavy.PathRpt.ToString()) + ".xsd");
            }
            catch (UnauthorizedAccessException)
            {
                try
                {
                    ds.WriteXmlSchema("D:\\Temp\\" + Path.GetFileNameWithoutExtension(definiceSestavy.PathRpt.ToString()) + ".xsd");
                }
                catch { }
            }
            catch (Exception)
            {
            }
            

            // přejmenování DataTable v DataSetu předávaného z procedury, pokud existují tabulky v definici v sestavě stejného jména, by mohl nastat problém, proto se tato funkce nejdříve spustí
            renameTableName(ref ds, reportDefinition);

            try
            {
                if (AvTrace.UserType == AvTrace.UserTypeEnum.Developer) ds.WriteXmlSchema("C:\\" + Path.GetFileNameWithoutExtension(definiceSestavy.PathRpt.ToString()) + ".xsd");
            }
            catch (Exception)
            {
            }

            // Generální šablona
            if (definiceSestavy.GeneralTemplate)
                ds = ReportUtility.PrepareGeneralReport(ds, ref definiceSestavy, ref reportDefinition);

            bool emptyDataSource = emptyData(ds);

            // nastavení Datasource
            // DataSet předáváme pouze v případě, že ve svém DataSetu má uživatel více než 1 DataTable.
            // - toto se používá např. v logických připomínkách sestavy kdy se spojují 2 a více tabulek
            if (!definiceSestavy.ShowEmptyReport && emptyDataSource)
            {
                string cislosestavy = definiceSestavy.CisloSestavy.IsNull ? "" : definiceSestavy.CisloSestavy.ToString();
                throw new CYVETOFramework.Exceptions.EmptyReport("Sestava " + cislosestavy + " neobsahuje žádná data.");
            }

            // Uživatel by měl použít jméno tabulky stejné jako název tabulky v DataSetu
            // + jméno sloupce stejné jako název sloupce v DataSetu.
            // Kontrola je tedy nastavena na sloupce s datovým typem.
            if (!definiceSestavy.GeneralTemplate)
                checkDatabaseField(ref ds, reportDefinition, definiceSestavy);

            //vím, že toto se nedělá tímto způsobem, ale dělá se to pomocí metody
            //AssignDataSet
            //a dá se tam tabulka i DataSet.
            //Bohužel metoda druhý parametr běhěm životnosti vždy nastavuje na null.
            if (ds.Tables.Count == 1)
                reportDefinition.SetDataSource(ds.Tables[0]);
            else
                reportDefinition.SetDataSource(ds);

            AvTrace.WriteToTrace("End LoadReportData", this, definiceSestavy.SessionId.ToString());
        }

        /// <summary>
        /// Same binding as LoadReportData for data the caller already holds, but with no empty
        /// check and no general-template handling.
        /// </summary>
        public void SetDataToReport(ref ReportDocument reportDefinition, ref DataSet dataSource, DefiniceSestavy definiceSestavy)
        {
            renameTableName(ref dataSource, reportDefinition);
            checkDatabaseField(ref dataSource, reportDefinition, definiceSestavy);
            if (dataSource.Tables.Count == 1)
                reportDefinition.SetDataSource(dataSource.Tables[0]);
            else
                reportDefinition.SetDataSource(dataSource);
        }
		
		public void SetFormulaFields(ref ReportDocument reportDefinition, DefiniceSestavy definiceSestavy)
		{
            Hashtable formulaFields = definiceSestavy.FormulaFields;
            if (formulaFields != null)
            {
                FormulaFieldDefinitions mFormulaFields = reportDefinition.DataDefinition.FormulaFields;
                // Only keys that exist as formulas in the template are written; unknown keys and
                // null values are skipped silently.
                if (formulaFields.Count > 0)
                {
                    IDictionaryEnumerator enumerator = formulaFields.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        if (existFormulaField(ref reportDefinition, enumerator.Key.ToString()))
                        {
                            if (enumerator.Value != null)
                            {
                                // odstranění problému s špatným převodem desetínného čísla - zprostředkování do ToNumber Double
                                if (enumerator.Value.ToString().IndexOf("toNumber") > -1)
                                    mFormulaFields[enumerator.Key.ToString()].Text = replaceChars(enumerator.Value.ToString());
                                else
                                {
                                    string fieldText = enumerator.Value.ToString();
                                    // Délka formuFieldu nesmí překročit 65535 - pokud je delší tak ho zkrátím
                                    // Canonical exception: Nepodařilo se provést export - The length of a name cannot exceed 65535.
                                    if (fieldText.Length > 65500)
                                        fieldText = fieldText.Substring(0, 65500) + "...";

                                    mFormulaFields[enumerator.Key.ToString()].Text = "\"" + replaceChars(fieldText) + "\"";
                                }
                            }
                        }
                    }
                }

            }
		}

		// vyhledání chyby projdu response.write, která zobrazí všechny znaky ve sneumím UTF-8 + zkouším QueryString UTF-8
		// řešení je v replaceChars
		private string replaceChars(string expression)
		{
            if (expression == null) return "";

            string str = null;
            str = expression.Replace('\r', ' ');
            str = str.Replace('\n', ' ');
            // Line breaks become spaces, and each quote is split out as chr(34). This lets the
            // text sit inside a double-quoted formula literal: a"b becomes a"+chr(34)+"b.
            str = str.Replace("\"", "\"+chr(34)+\"");

            return str;
		}

		private bool existFormulaField(ref ReportDocument reportDefinition, string sFormulaName)
		{
			FormulaFieldDefinitions _FormulaFieldDef = reportDefinition.DataDefinition.FormulaFields; 
			for(int j=0;j<_FormulaFieldDef.Count;j++)
			{
				// FormulaName has the form {@Name}; the comparison ignores case.
				if(_FormulaFieldDef[j].FormulaName.ToUpper() == "{@" + sFormulaName.ToUpper() + "}")
					return true;
			}
			return false;
		}
		
		
		
		// nastavení názvů tabulek v prvky DataSet stejného názvu jako tabulky v situ.mdb
		private void renameTableName(ref DataSet dsReport, ReportDocument reportDefinition)
		{
            Hashtable renamedTables = new Hashtable();
			if (reportDefinition != null && reportDefinition.Database.Tables.Count > 0)
			{
				//každou vnořenou tabulku v DataSetu porovnám s dsem v definici ( pokud má stejný počet polí )
				foreach (Table table in reportDefinition.Database.Tables)
				{
					string name = table.Location;
                    // pokud mám v DataSetu už tabulku stejného jména jako je tabulka v původním šabloně, tak ji nejdříve přejmenuji.
                    // a teprve poté nastavím tabulku jménem stejnou jako tabulka v originální šabloně.
					if (dsReport.Tables[name] != null && mohlaByToBytOna(dsReport.Tables[name], table))
					{
                        renamedTables.Add(name, name);
                        continue;
                    }

					for (int j = 0; j < dsReport.Tables.Count; j++)
                        if (renamedTables[dsReport.Tables[j].TableName] == null)
                            if (dsReport.Tables.Count == 1 || mohlaByToBytOna(dsReport.Tables[j], table))
                            {
                                // When a different table already holds the target name, it is
                                // first moved to Table_n, with n starting at j and counted up
                                // until the name is free. This keeps two tables from sharing the
                                // name.
                                if (dsReport.Tables.Contains(name))
                                {
                                    int count = j;
                                    while (dsReport.Tables.Contains("Table_" + count.ToString()))
                                        count++;
                                    dsReport.Tables[name].TableName = "Table_" + count.ToString();
                                }
                                dsReport.Tables[j].TableName = name;
                                renamedTables.Add(name, name);
                                break;
                            }
				}
			}
		}
         
        /// <summary>
        /// Returns true when the DataTable contains every field of the Crystal table. Extra columns
        /// are allowed, and a Crystal table with no fields always matches.
        /// </summary>
        private bool mohlaByToBytOna(DataTable tabulkaNase, Table tabulkaCR)
        {
            bool isThere = true;
            foreach (DatabaseFieldDefinition fieldCR in tabulkaCR.Fields)
            {
                if (!tabulkaNase.Columns.Contains(fieldCR.Name))
                {
                    isThere = false;
                    break;
                }
            }
            return isThere;
        }

        /// <summary>
        /// Metoda kontroluje pole a datové typy mezi vstupními daty a povinnými daty v sestavě (kontroluje na chybějící pole nebo datové typy).
        /// Kontroluje se kvůli pádu sestavy na serveru.
        /// </summary>
        /// <param name="dsReport">vstupní data</param>
        /// <param name="reportDefinition">definice Reportu v sestavě</param>
        /// <param name="definiceSestavy">obecné vlastnosti definice sestavy (Nazev sestavy)</param>
        private void checkDatabaseField(ref DataSet dsReport, ReportDocument reportDefinition, DefiniceSestavy definiceSestavy)
        {
            string nonExistFiledsMSG = null;
            string incorrDatatypeFiledsMSG = null;
            
            // každou vnořenou tabulku v DataSetu porovnám s dsem v definici ( pokud má stejný počet polí ) + i jejich datové typy a zdali v DS jsou a jsou správné
            foreach (Table table in reportDefinition.Database.Tables)
            {
                string nazevTabulky = table.Location;
                // hledání aspoň podle názvu je lepší než nic - kontrola počtu polí v tabulkách - není asi potřeba protože se to kontroluje pomocí Name a tudíž nemusí stejný počet polí v tabulkách
                if (dsReport.Tables[nazevTabulky] == null)
                    throw new CYVETOFramework.Exceptions.OnlyInformationException(string.Format("Nepovedlo se najít odpovídající tabulku v datovém zdroji pro sestavu. Tabulka ve zdroji = {0}. To může být způsobeno chybějícím sloupcem v tabulce."
                         , nazevTabulky));

                // kontrola polí v Reportu, jestli jsou v DS
                foreach (DatabaseFieldDefinition fieldReport in table.Fields)
                {
                    if (!dsReport.Tables[nazevTabulky].Columns.Contains(fieldReport.Name))
                    {
                        if (nonExistFiledsMSG != null)
                            nonExistFiledsMSG = nonExistFiledsMSG + Environment.NewLine;

                        nonExistFiledsMSG = nonExistFiledsMSG + fieldReport.TableName + "." + fieldReport.Name + "[" + fieldReport.ValueType.ToString() + "]";
                        continue;
                    }
                    else
                    {
                        string allFieldsStat = fieldReport.TableName + "." + fieldReport.Name + "[" + fieldReport.ValueType.ToString() + "]-" + definiceSestavy.IDProc.ToString() + "." + fieldReport.Name + "[" + dsReport.Tables[nazevTabulky].Columns[fieldReport.Name].DataType.ToString() + "]";
                        #region Porovnání datových typů tabulek
                        // pokud NUMBERicek v SQL nebo v Cystalu null může nastat problém u cyttalu, ve kterém se NaN přeštluje na všechno ( tak 0.0 ), 
                        // ISNULL není vytřeba pokud se sloupce převádějí na datový typ.
                        #endregion
                        switch (fieldReport.ValueType.ToString())
                        {
                            // The accepted .NET types for each Crystal field type are listed here.
                            // A field type not listed is never checked.
                            case "Int32sField":
                                if (!dsReport.Tables[nazevTabulky].Columns[fieldReport.Name].DataType.ToString().Equals("System.Int32") && !dsReport.Tables[nazevTabulky].Columns[fieldReport.Name].DataType.ToString().Equals("System.Int64") && !dsReport.Tables[nazevTabulky].Columns[fieldReport.Name].DataType.ToString().Equals("System.Decimal")) 
                                    incorrDatatypeFiledsMSG += incorrDatatypeFiledsMSG != null ? Environment.NewLine + allFieldsStat : allFieldsStat;
                                continue;
                            case "BooleanField":
                                if (!dsReport.Tables[nazevTabulky].Columns[fieldReport.Name].DataType.ToString().Equals("System.Boolean") && !dsReport.Tables[nazevTabulky].Columns[fieldReport.Name].DataType.ToString().Equals("System.Int32") && !dsReport.Tables[nazevTabulky].Columns[fieldReport.Name].DataType.ToString().Equals("System.Int16"))
                                    incorrDatatypeFiledsMSG += incorrDatatypeFiledsMSG != null ? Environment.NewLine + allFieldsStat : allFieldsStat;
                                continue;
                            case "NumberField":
                                if (!dsReport.Tables[nazevTabulky].Columns[fieldReport.Name].DataType.ToString().Equals("System.Decimal") && !dsReport.Tables[nazevTabulky].Columns[fieldReport.Name].DataType.ToString().Equals("System.Double") && !dsReport.Tables[nazevTabulky].Columns[fieldReport.Name].DataType.ToString().Equals("System.Int64"))
                                    incorrDatatypeFiledsMSG += incorrDatatypeFiledsMSG != null ? Environment.NewLine + allFieldsStat : allFieldsStat;
                                continue;
                            case "DateTimeField":
                                if (!dsReport.Tables[nazevTabulky].Columns[fieldReport.Name].DataType.ToString().Equals("System.DateTime"))
                                    incorrDatatypeFiledsMSG += incorrDatatypeFiledsMSG != null ? Environment.NewLine + allFieldsStat : allFieldsStat;
                                continue;
                            default:
                                continue;
                        }
                    }
                }
            }

            if (nonExistFiledsMSG != null || incorrDatatypeFiledsMSG != null )
            {
                string msg = "Sestava " + definiceSestavy.PathRpt.ToString() + " má nekompatibilní datový zdroj : " + Environment.NewLine + Environment.NewLine;

                if (nonExistFiledsMSG != null)
                {
                    msg = msg + "Pole nenalezeno v datovém zdroji :" + Environment.NewLine + Environment.NewLine + nonExistFiledsMSG;
                    if (incorrDatatypeFiledsMSG != null)
                        msg = msg + Environment.NewLine + Environment.NewLine;
                }

                if (incorrDatatypeFiledsMSG != null)
                    msg = msg + "Nesprávný datový typ :" + Environment.NewLine + Environment.NewLine + incorrDatatypeFiledsMSG;

                throw new CYVETOFramework.Exceptions.OnlyInformationException(msg);
            }
        }
        
        /// <summary>
        /// Zjištění zda je DataSet prázdný
        /// </summary>
        /// <param name="dataSource">vstupní data</param>
        /// <returns>false pokud není žádný záznam v tabulkách</returns>
        private bool emptyData(DataSet dataSource) 
        {
            bool emptyDataSource = true;
            if (dataSource != null) 
            {
                foreach (DataTable tb in dataSource.Tables)
                {
                    if (tb.Rows.Count > 0) 
                    {
                        emptyDataSource = false;
                        break;
                    }
                }
            }
            
            return emptyDataSource;
        }



        public DataSet ReportDataSource
        {
            get { return reportDataSource; }
            set { reportDataSource = value; }
        }

        public string PaperSize
        {
            get { return paperSize; }
            private set { paperSize = value; }
        }

        public bool IsFilterOnReport
        {
            get { return isFilterOnReport; }
            private set { isFilterOnReport = value; }
        }
	}
}
