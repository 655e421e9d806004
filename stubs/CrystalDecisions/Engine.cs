// Stand-in for the Crystal Reports engine (CrystalDecisions.CrystalReports.Engine). A report file can't be
// interpreted here: Load only checks and remembers the file, the definition collections stay empty, and an
// export writes the formulas and the data source as plain text. It lets the project's report code run.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        private string fileName;
        private object dataSource;
        private readonly DataDefinition dataDefinition = new DataDefinition();
        private readonly ReportDefinition reportDefinition = new ReportDefinition();
        private readonly Database database = new Database();
        private readonly PrintOptions printOptions = new PrintOptions();

        public string FileName { get { return fileName; } }
        /// <summary>The data set by SetDataSource (a DataSet or a DataTable).</summary>
        internal object DataSourceObject { get { return dataSource; } }
        public DataDefinition DataDefinition { get { return dataDefinition; } }
        public ReportDefinition ReportDefinition { get { return reportDefinition; } }
        public Database Database { get { return database; } }
        public PrintOptions PrintOptions { get { return printOptions; } }
        public bool IsLoaded { get { return fileName != null; } }
        public FormatEngine FormatEngine { get { return new FormatEngine(); } }

        public void Load(string filename)
        {
            if (!File.Exists(filename))
                throw new LoadSaveReportException("Soubor sestavy nebyl nalezen: " + filename);
            fileName = filename;
        }

        public void SetDataSource(DataSet ds) { dataSource = ds; }
        public void SetDataSource(DataTable dt) { dataSource = dt; }

        /// <summary>
        /// In this stub the format only appears in the first line, and the stream always holds
        /// UTF-8 text. Crystal Reports instead renders the report in the requested format.
        /// </summary>
        public Stream ExportToStream(ExportFormatType format)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Path.GetFileName(fileName ?? "") + " (" + format + ")");
            foreach (FormulaFieldDefinition f in dataDefinition.FormulaFields)
                sb.AppendLine(f.Name + " = " + f.Text);
            DataSet ds = dataSource as DataSet;
            if (ds == null && dataSource is DataTable)
                ds = ((DataTable)dataSource).DataSet;
            IEnumerable tables = ds != null ? (IEnumerable)ds.Tables : (dataSource is DataTable ? new object[] { dataSource } : new object[0]);
            foreach (DataTable t in tables)
            {
                sb.AppendLine("[" + t.TableName + "]");
                foreach (DataRow r in t.Rows)
                    sb.AppendLine(string.Join(";", Array.ConvertAll(r.ItemArray, o => Convert.ToString(o))));
            }
            return new MemoryStream(Encoding.UTF8.GetBytes(sb.ToString()));
        }

        /// <summary>
        /// The file gets the same UTF-8 text as ExportToStream in this stub, whatever the format or
        /// extension. Crystal Reports writes a rendered document instead.
        /// </summary>
        public void ExportToDisk(ExportFormatType format, string fileName)
        {
            using (Stream s = ExportToStream(format))
            using (FileStream fs = File.Create(fileName))
                s.CopyTo(fs);
        }

        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            // This stub always throws and ignores nCopies, collated and the page range. Crystal
            // Reports sends the report to the printer.
            throw new NotSupportedException("Tisk sestav Crystal Reports zde není k dispozici.");
        }

        public void Close() { fileName = null; dataSource = null; }
        public void Dispose() { Close(); }
    }

    /// <summary>The stand-in formats nothing: a loaded report has one page.</summary>
    public class FormatEngine
    {
        public int GetLastPageNumber(ReportPageRequestContext context) { return 1; }
    }

    public class OutOfLicenseException : Exception
    {
        public OutOfLicenseException(string message) : base(message) { }
    }

    public class LoadSaveReportException : Exception
    {
        public LoadSaveReportException(string message) : base(message) { }
    }

    public class PrintOptions
    {
        public PaperSize PaperSize { get; set; }
        public PrinterDuplex PrinterDuplex { get; set; }
        public PaperOrientation PaperOrientation { get; set; }
        public string PrinterName { get; set; }
    }

    public class DataDefinition
    {
        private readonly FormulaFieldDefinitions formulaFields = new FormulaFieldDefinitions();
        public FormulaFieldDefinitions FormulaFields { get { return formulaFields; } }
    }

    public class FormulaFieldDefinition
    {
        public string Name { get; set; }
        public string FormulaName { get { return "{@" + Name + "}"; } }
        public string Text { get; set; }
    }

    public class FormulaFieldDefinitions : IEnumerable
    {
        private readonly ArrayList items = new ArrayList();
        public int Count { get { return items.Count; } }
        public FormulaFieldDefinition this[int index] { get { return (FormulaFieldDefinition)items[index]; } }
        public FormulaFieldDefinition this[string name]
        {
            get
            {
                foreach (FormulaFieldDefinition f in items)
                    if (string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)) return f;
                throw new IndexOutOfRangeException(name);
            }
        }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ReportDefinition
    {
        private readonly ReportObjects reportObjects = new ReportObjects();
        public ReportObjects ReportObjects { get { return reportObjects; } }
    }

    public class ReportObject
    {
        public string Name { get; set; }
        public ObjectFormat ObjectFormat { get; } = new ObjectFormat();
    }

    public class ObjectFormat
    {
        public bool EnableSuppress { get; set; }
    }

    public class FieldDefinition
    {
        public string Name { get; set; }
    }

    public class FieldObject : ReportObject
    {
        public FieldDefinition DataSource { get; set; }
    }

    public class ReportObjects : IEnumerable
    {
        private readonly ArrayList items = new ArrayList();
        public int Count { get { return items.Count; } }
        public ReportObject this[int index] { get { return (ReportObject)items[index]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Database
    {
        private readonly Tables tables = new Tables();
        public Tables Tables { get { return tables; } }
    }

    public class Table
    {
        public string Name { get; set; }
        public string Location { get; set; }
        public DatabaseFieldDefinitions Fields { get; } = new DatabaseFieldDefinitions();
    }

    public class Tables : IEnumerable
    {
        private readonly ArrayList items = new ArrayList();
        public int Count { get { return items.Count; } }
        public Table this[int index] { get { return (Table)items[index]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class DatabaseFieldDefinition : FieldDefinition
    {
        public string TableName { get; set; }
        public FieldValueType ValueType { get; set; }
    }

    public class DatabaseFieldDefinitions : IEnumerable
    {
        private readonly ArrayList items = new ArrayList();
        public int Count { get { return items.Count; } }
        public DatabaseFieldDefinition this[int index] { get { return (DatabaseFieldDefinition)items[index]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}
