namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// The user asks for the list of agendas (to open a new one).
	/// </summary>
	public delegate void OtevriSeznamAgendDelegate();
}
