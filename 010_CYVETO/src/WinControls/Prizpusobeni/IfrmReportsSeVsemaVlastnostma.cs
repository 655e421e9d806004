using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// The filter part of the reports window: the report's criteria, the WHERE and parameters they give, the report
	/// file, title, orientation and the texts printed with it.
	/// </summary>
	public interface IfrmReportsSeVsemaVlastnostma
	{
		void NactiSeZDefiniceSestavy(CYVETO.Sestavy.DefiniceSestavy definiceSestavy);
		string ProceduraSestavy { get; }
		string JmenoSestavy { get; }
		string JmenoRPTFajlu { get; }
		string Titulek { get; }
		CYVETO.CYVETOFramework.ReportUtility.ReportPaperOrientations PaperOrientation { get; }
		string Where { get; }
		Hashtable AdditionalParms { get; }
		Hashtable FormulaFields { get; }
		DataTable DataSourceProSestavu { get; }
		string FiltrKriteriaCzech { get; }
		string Vypracoval { get; }
		string Schvalil { get; }
		string Sestavil { get; }
		bool ShowItemCount { get; }
		bool SporivejTisk { get; }
		string[,] Polozky { get; }
		Control HorniPanel { get; }
		System.ComponentModel.CancelEventHandler BeforePrint { get; }
		EventHandler AfterPrint { get; }
		bool CheckControl();
		bool CriteriaValidated();
		void SetProcedureParams();
		void SaveFilter();
		void SetSaveFilterValues();
		void GetSavedFilterValues(string nazevFiltru);
	}
}
