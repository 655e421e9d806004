using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Report
{
	/// <summary>
	/// Základ náhledu sestavy (Crystal Reports nebo prohlížeč): definice sestavy, data, připravený objekt sestavy
	/// a agenda, z níž se tiskne. Potomek sestavu ukáže (ShowReport) a umí vyměnit data (ZmenDataSource).
	/// </summary>
	public class frmReportPreview : CYVETO.WinControls.BasicForms.frmOkZrus
	{
		private DataSet dataSource;
		private object reportObject;
		private string reportFileName;
		private PraAgenda agenda;

		/// <summary>Nápovědy tlačítek náhledu.</summary>
		public System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();

		/// <summary>Data sestavy.</summary>
		public DataSet DataSource { get { return dataSource; } set { dataSource = value; } }

		/// <summary>Připravená sestava (dokument nebo proud s výstupem).</summary>
		public object ReportObject { get { return reportObject; } set { reportObject = value; } }

		/// <summary>Soubor s vytvořeným výstupem sestavy.</summary>
		public string ReportFileName { get { return reportFileName; } set { reportFileName = value; } }

		/// <summary>Agenda, z níž se sestava tiskne.</summary>
		public PraAgenda Agenda { get { return agenda; } set { agenda = value; } }

		/// <summary>Formát a orientace papíru sestavy (popisek náhledu).</summary>
		public string PaperSize
		{
			set { paperSize = value; }
			get
			{
				if (paperSize != null) return paperSize;
				if (DefiniceSestavy == null) return "";
				return DefiniceSestavy.ReportPaperOrientation == ReportUtility.ReportPaperOrientations.Landscape ? "A4 na šířku" : "A4 na výšku";
			}
		}

		/// <summary>Sestava má filtr, jehož kritéria lze do ní vytisknout.</summary>
		public bool IsFilterOnReport
		{
			get { return isFilterOnReport ?? (DefiniceSestavy != null && DefiniceSestavy.HaveFilter); }
			set { isFilterOnReport = value; }
		}
		private string paperSize;
		private bool? isFilterOnReport;

		/// <summary>Zapne nebo vypne ovládání náhledu (během načítání sestavy).</summary>
		public virtual void SetEnabled(bool enabled)
		{
			HorniPanel.Enabled = enabled;
			DolniPanel.Enabled = enabled;
		}

		public virtual void ZmenDataSource(DataSet newDs)
		{
			dataSource = newDs;
		}

		/// <summary>Číslo zobrazené stránky (-1: nelze zjistit).</summary>
		public virtual int GetCurrentPageNumber()
		{
			return -1;
		}

		public virtual void ShowReport()
		{
		}
	}
}
