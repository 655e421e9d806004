namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Grid vytvořil číselník pro editaci buňky (sender je ten číselník).
	/// </summary>
	public delegate void CiselnikCreated(object sender, System.EventArgs e);
}
