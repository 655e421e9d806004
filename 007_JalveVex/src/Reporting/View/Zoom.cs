namespace JalveVex.Reporting.View
{
	/// <summary>
	/// Zoom of a view: fitted to the page width or the whole page, or a given scale.
	/// </summary>
	public struct Zoom
	{
		private ZoomMode mode;
		private float scale;

		public Zoom(ZoomMode mode, float scale)
		{
			this.mode = mode;
			this.scale = scale;
		}

		public ZoomMode Mode { get { return mode; } }
		public float Scale { get { return scale; } }
	}
}
