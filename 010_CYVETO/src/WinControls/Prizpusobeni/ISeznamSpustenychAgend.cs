using System;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// The list of running agendas in the main window: one item per agenda, the selected ones, and what the list
	/// lets the user change (hiding, placement, icon size).
	/// </summary>
	public interface ISeznamSpustenychAgend
	{
		event OtevriSeznamAgendDelegate OnOtevriSeznamAgend;
		event AgendaClickDelegate OnSelectEvent;
		/// <summary>Raised with the agenda's id as sender.</summary>
		event EventHandler ZavriAgendu;
		event EventHandler ProbehloZobrazeniSkryti;
		event EventHandler DockChanged;

		bool JeSkryvatelny { get; }
		bool JeUmistitelnyNahoreDoleVpravoVlevo { get; }
		bool MaVelkemMaleIkony { get; }
		/// <summary>The list is a control placed in the main window.</summary>
		bool JsemCtrlUmistVMDICtrl { get; }
		bool JeSchovan { get; set; }
		bool JsouZobrazenyVelkeIkony { get; set; }
		DockStyle Dock { get; set; }
		int Count { get; }
		IDefiniceAgendy[] SelectedItems { get; }

		void ZapojSeDoObehu(CYVETO.Client.MainMdiContainer hlavniOkno);
		void NastavDefault();
		void AddItem(IDefiniceAgendy agenda);
		void RemoveItem(string uid);
		void SelectItem(string uid, bool zrusitOstatni);
		void UnSelectItem(string uid);
		void AgendaJeHotova(string uid);
		void NastavNacitaniProAgendu(string uid, bool probihaNacitaniDat);
		string[] VratIDSerazenychAgend();
		void SkryjSe();
		void ZobrazSe();
	}
}
