/*
 * Printing contract that the user interface implements. ReportGrid prints an agenda's list from
 * the given DataSet with layout and title options. TiskHistorie prints the history of one object,
 * identified by its UID. The agenda and list come in as object.
 */
namespace CYVETO.Prizpusobeni
{
    /// <summary>
    /// Tisk seznamu agendy a historie objektu (implementuje uzivatelske rozhrani).
    /// </summary>
    public interface IShowReport
    {
        void ReportGrid(object avSeznamSCudly, object agenda, string sReportFileName, bool bGeneralTemplate, bool bZobrazitVsechnySloupce, bool bOrientationPortrail, bool bZobrazitMoznosti, System.Data.DataSet dataSource, bool bgrid, string ceskyVyraz, string jmenoSestavy, string titulek, string titulekPopis, System.EventHandler poTisku, string[] summaryFields);
        void TiskHistorie(object Agenda, string ProcName, string historicObjectTable, string popisObjektu, string UID, string nazevObjektu);
    }
}
