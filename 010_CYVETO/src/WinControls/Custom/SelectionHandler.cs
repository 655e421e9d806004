namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Změnil se výběr řádků gridu.
	/// </summary>
	public delegate void SelectionHandler(object sender, SelectionChangedArgs args);
}
