namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Textové pole, jehož potomci (IsTextBoxFD) nahrazují text tooltipu nad vykřičníkem u nevyplněné hodnoty.
	/// </summary>
	public class AvTextBoxFD : AvTextBox
	{
		public AvTextBoxFD() : base()
		{
		}
	}
}
