namespace JalveVex.Reporting.Designer
{
	/// <summary>
	/// What a drag in the designer does: move the selection or pull one of its handles.
	/// </summary>
	public enum DragMode
	{
		None,
		Move,
		ReSizeTL,
		ReSizeT,
		ReSizeTR,
		ReSizeL,
		ReSizeR,
		ReSizeBL,
		ReSizeB,
		ReSizeBR
	}
}
