namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// The selection of a list changed; pocet is the number of selected rows.
	/// </summary>
	public delegate void EventHandlerAA(int pocet);
}
