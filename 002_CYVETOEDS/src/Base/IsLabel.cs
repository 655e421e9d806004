namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Popisek EDS formuláře.
	/// </summary>
	public class IsLabel : CYVETO.WinControls.Basic.AvLabel
	{
		public IsLabel() : base()
		{
		}
	}
}
