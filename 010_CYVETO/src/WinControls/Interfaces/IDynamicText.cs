namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A control whose text is looked up under its guid (texty.xml).
	/// </summary>
	public interface IDynamicText
	{
		string GuidProText { get; set; }
	}
}
