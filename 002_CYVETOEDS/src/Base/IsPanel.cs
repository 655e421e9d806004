namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Panel EDS formuláře.
	/// </summary>
	public class IsPanel : CYVETO.WinControls.Basic.AvPanel
	{
		public IsPanel() : base()
		{
		}
	}
}
