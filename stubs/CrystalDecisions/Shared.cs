// Stand-in for Crystal Reports (CrystalDecisions.Shared): the enums the project sets and reads.
namespace CrystalDecisions.Shared
{
    public class ReportPageRequestContext { }

    public enum PaperSize { DefaultPaperSize = 0, PaperLetter = 1, PaperA3 = 8, PaperA4 = 9, PaperA5 = 11 }

    public enum PrinterDuplex { Default = 0, Simplex = 1, Vertical = 2, Horizontal = 3 }

    public enum PaperOrientation { DefaultPaperOrientation = 0, Portrait = 1, Landscape = 2 }

    /// <summary>
    /// Crystal's enum has further members, such as ExcelRecord.
    /// </summary>
    public enum ExportFormatType { NoFormat = 0, CrystalReport = 1, RichText = 2, WordForWindows = 3, Excel = 4, PortableDocFormat = 5, HTML32 = 6, HTML40 = 7 }

    public enum FieldValueType { UnknownField = 0, StringField = 1, NumberField = 2, CurrencyField = 3, BooleanField = 4, DateField = 5, DateTimeField = 6 }
}
