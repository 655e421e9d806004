namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// The border of an editor (by the names the editor stand-in understands).
	/// </summary>
	public enum AvBorderStyles
	{
		Default,
		NoBorder,
		Simple,
		Flat,
		HotFlat,
		UltraFlat,
		Style3D,
		Office2003
	}
}
