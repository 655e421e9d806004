using System;
using System.Collections.Generic;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Filter;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// The agenda list with what the WinForms frame and filter add to it: its frame, its filter definition and the
	/// lists offered for choosing filter values.
	/// </summary>
	public interface ISeznamSCudlySeVsemaVlastnostmaWin : ISeznamSCudlySeVsemaVlastnostma
	{
		AvFramesSeznamDetail MainFrame { get; set; }
		cDefiniceFiltru Definice { get; set; }
		Dictionary<string[], Type> GetAdditionalFilterConditions();
		AvSeznamSCudlyProFilterDefOnly[] GetSeznamyDefOnlyProVyber();
		AvSeznamSCudlyProFilterObject[] GetSeznamyObjectProVyber();
	}
}
