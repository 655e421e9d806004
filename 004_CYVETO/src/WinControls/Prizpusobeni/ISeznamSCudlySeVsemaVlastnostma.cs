using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CYVETO.XAMLControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.Prizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;
using CYVETO.XAMLControls.Interfaces;

namespace CYVETO.WinControls.Prizpusobeni
{
    /// <summary>
    /// Full contract for a configurable data list used by business agendas, joining the button,
    /// menu and agenda grid roles so one object covers filtering, sorting, grouping, mapping,
    /// aggregates, selection, refresh and saved settings.
    /// </summary>
    public interface ISeznamSCudlySeVsemaVlastnostma : ISeznamSCudly, ISeznamProMenu, IDataGridProAgendu
    {
        /// <summary>
        /// Tataz udalost je v ISeznamSCudly i IDataGridProAgendu; zde je jednou.
        /// </summary>
        new event CYVETO.WinControls.Interfaces.SynchronizeDelegate SynchronizeEvent;

        /// <summary>
        /// Filter types are kept per column name, either as a Type or as an object, so each column
        /// is looked up by its name in one of the two maps.
        /// </summary>
        Dictionary<string, Type> TypesForFilterTypeMapping { get; }
        Dictionary<string, Object> ObjectsForFilterTypeMapping { get; }
        void SetFilterTypeMapping(String _nazevSloupecku, Type _typ);
        void SetFilterTypeMapping(String _nazevSloupecku, object _object);

        string[] LongDateTimeColumns { get; set; }
        string[] CheckBoxColumns { get; set; }

        string SqlPanelText { get; set; }
        bool FilterEnabled { get; set; }
        bool GroupingEnabled { get; set; }
        bool FilterTabPageVisible { get; set; }
        string[] InvisibleColumns { get; set; }

        /// <summary>
        /// Reports whether a requery has already run; it is read-only here and is set only by the
        /// implementation.
        /// </summary>
        bool UzProbehlRequery { get; }
        string LoadKeyValue { get; set; }
        bool SortEnabled { get; set; }
        string NazevNadrizAgendy { get; }
        string[,] PolozkyProGridReport { get; set; }
        string IdParentSQLColumnName { get; set; }
        bool NahoditWorkingOkno { get; set; }
        string FilterExpression { get; set; }
        string HlavickaIdParamertName { get; set; }
        string IdSqlColumnMaping { get; set; }
        bool GroupPanelShow { get; set; }

        CYVETOFramework.AvSeznamMenu.Item ItemForDoubleClick { get; set; }



        void ZrusZebru();
        string GuidForXML { get; set; }

        string PrefixForGuidForXML { get; set; }

        string GuidProText { get; set; }

        string NazevProcProNaplneniTmpHist { get; set; }
        /// <summary>
        /// The primary table's full name is split into this prefix plus the identifier held in
        /// PrimaryTableName.
        /// </summary>
        string PrimaryTablePrefix { get; set; }//prefix před guidem
        string PrimaryTableName { get; set; }//guid bez prefixu

        void StopniTimerOdeberEvent();
        /// <summary>
        /// A second refresh is exposed separately so that summaries can be recomputed after the
        /// first refresh has completed.
        /// </summary>
        void DruhyRefreshKvuliSumamPodruhe();
        void ShowSelectedRow();
        void FiltrujSe(string filter);
        bool VratFilterProPodSeznam(string guidProFrmWorking);
        Type[] GetRealFilterTypeMapping();
        /// <summary>
        /// Mapping getters return two-dimensional string arrays, so callers read each row as a
        /// column name paired with its mapped value.
        /// </summary>
        string[,] GetFilterTypeMapping();
        string[,] GetSQLColumnMapping();
        string[,] GetFilterColumnMapping();
        string[,] GetColumnMapping();
        void SmazNastaveniZXml();
        DataTable GetFilteredRows();
        void ReadOptionFromXML();
        /// <summary>
        /// The uid overloads read or save settings under an explicit key instead of the default
        /// one, so a save and a later read must use the same uid to match.
        /// </summary>
        void ReadOptionFromXML(string uid);
        void SaveOptionToXML();
        void SaveOptionToXML(string uid);
        void SetDataTable(DataTable sourceTable);
        void SetDataTable(DataTable sourceTable, bool createColumns);
        void SetDataTable(DataView sourceView, bool createColumns);
        void UpravSloupce();
        /// <summary>
        /// The dataSetNames and publicNames arrays are paired by index and should have the same
        /// length; guidsProPravo adds a third value for each of those positions.
        /// </summary>
        void ColumnMapping(string[] dataSetNames, string[] publicNames);
        void ColumnMapping(string[] dataSetNames, string[] publicNames, string[] guidsProPravo);
        void SetColumnNumericFormat(string nazevSloupce, int pocetDesetin);
        void SetColumnsNumericFormat(string[] nazvySloupcu, int pocetDesetin);
        string GetSort();
        string[,] GetGridColumns();
        string[] GetSummaryItem();
        string GetFilter();
        /// <summary>
        /// BeginUpdate and EndUpdate are meant to bracket a batch of changes; the odeberZdroj
        /// overload takes a flag about removing the data source during the update.
        /// </summary>
        void BeginUpdate();
        void BeginUpdate(bool odeberZdroj);
        void EndUpdate();
        DataRow[] GetSelectedRowsSpojeneSGridem();

        /// <summary>
        /// The vzdyBezVlakna flag chooses a run without a background thread; maxCount limits how
        /// many records the grid loads.
        /// </summary>
        void RefreshDataset(int maxCount, bool vzdyBezVlakna);
        /// <summary>
        /// Requery beze změny max. počtu záznamů v gridu
        /// </summary>
        void RefreshDataset(bool vzdyBezVlakna);

        /// <summary>
        /// Requery beze změny typu filtru a požadavků aktuálního filtru
        /// </summary>
        void Refresh();
        void SetEnableOnMenuItem(string UID, bool enable);

        void UnselectRow(int rowHandle);

        /// <summary>
        /// Označí jeden nebo více řádků v gridu na základě kritéria.
        /// </summary>
        /// <param name="sColumn">Sloupec, v němž se má prohledávat</param>
        /// <param name="sValue">Hledaná hodnota</param>
        /// <returns>Počet aktivních řádků</returns>
        int SelectRows(string sColumn, string sValue);
        /// <summary>
        /// Označí jeden nebo více řádků v gridu na základě kritéria.
        /// </summary>
        /// <param name="sColumn">Sloupec, v němž se má prohledávat</param>
        /// <param name="sValues">Pole hledaných hodnot</param>
        void SelectRows(string sColumn, string[] sValues);

        /// <summary>
        /// Selects rows by row numbers, matching the values returned by GetSelectedRowsNumbers.
        /// </summary>
        void SelectRows(int[] radky);

        int[] GetSelectedRowsNumbers();

        void SetFilterTypeMapping(String[] nazevSloupecku, String[] typ);
        /// <summary>
        /// Column names, type names and real types are paired by index across the three arrays.
        /// </summary>
        void SetFilterTypeMapping(String[] nazevSloupecku, String[] typ, Type[] realTypy);
        void SetSQLColumnMapping(String nazevSloupecku, String nazevProSQL);
        void SetSQLColumnMapping(String[] nazevSloupecku, String[] nazevProSQL);
        void SetFilterColumnMapping(string nazevSloupecku, string nazevProFilter);
        void SetFilterColumnMapping(string[] nazevSloupecku, string[] nazevProFilter);
        /// <summary>
        /// The uids, publicNames and types arrays are paired by index;
        /// GetAdditionalFilterConditions returns them keyed by a string array per condition.
        /// </summary>
        void SetAdditionalFilterConditions(string[] uids, string[] publicNames, Type[] types);
        Dictionary<string[], Type> GetAdditionalFilterConditions();
        /// <summary>
        /// The interval is given in seconds.
        /// </summary>
        void SetRefreshInterval(int second);
        void Requery(int maxCount);
        void RequeryVeVlakne(int maxCount);
        void RequeryVeVlakneBezCount();
        /// <summary>
        /// Nastavi sloupce, ktere se budou scitat, pokud je zapnuty group by
        /// </summary>
        /// <param name="names">název sloupců pro které se budou funkce aplikovat.</param>
        /// <param name="functions">funkce která se má aplikovat</param>
        void SetAggregateColumns(string[] names, SummaryType[] functions);
        /// <summary>
        /// Nastavi sloupce, ktere se budou scitat, pokud je zapnuty group by
        /// </summary>
        /// <param name="names">název sloupců pro které se budou funkce aplikovat.</param>
        /// <param name="functions">funkce která se má aplikovat</param>
        /// <param name="inColumns">edit sloupec, ktery chci pocitat</param>
        /// <param name="texts">text, ktery se prida pred aplikovanou funkci</param>
        void SetAggregateColumns(string[] names, SummaryType[] functions, string[] inColumns, string[] texts);

        event CYVETO.WinControls.Agendy.EventHandlerAA SelectionChange;
        void InitializeInfoBar(string[] texty);
        void SetInfoBarText(int index, string newText);

        event CYVETO.WinControls.Agendy.ProbihaNacitaniDatDelegate ProbihaNacitaniDatEvent;

        ZaltevexGridStyle[] ColorStyles { get; set; }

        /// <summary>
        /// Columns and their sort orders are paired by index.
        /// </summary>
        void SetSortOrder(string[] columns, ColumnSortOrder[] order);

        void SetSeznamyProVyber(object[] definitions);
    }
}
