namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// The user clicked a running agenda.
	/// </summary>
	public delegate void AgendaClickDelegate(string uid, CYVETO.CYVETOFramework.IDefiniceAgendy agenda);
}
