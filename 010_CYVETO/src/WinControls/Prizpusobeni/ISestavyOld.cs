namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// The reports of the older reporting module (loaded from its own assembly): gives the filter form of a report.
	/// </summary>
	public interface ISestavyOld
	{
		IfrmReportsSeVsemaVlastnostma ReturnFilter(ref CYVETO.Sestavy.DefiniceSestavy definiceSestavy);
	}
}
