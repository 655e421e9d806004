namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// How a filter input is offered: the simple form or the extended one.
	/// </summary>
	public enum FilterRezim
	{
		Simple,
		Extend
	}
}
