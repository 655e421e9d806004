using System.Drawing;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// What a control paints on: the graphics (in document units), the visible area and whether control bounds are marked.
	/// </summary>
	public class PaintArguments
	{
		private Graphics graphics;
		private VectorRect visibleArea;
		private bool showBounds;

		public PaintArguments(Graphics graphics, VectorRect visibleArea) : this(graphics, visibleArea, false)
		{
		}

		public PaintArguments(Graphics graphics, VectorRect visibleArea, bool showBounds)
		{
			this.graphics = graphics;
			this.visibleArea = visibleArea;
			this.showBounds = showBounds;
		}

		public Graphics Graphics { get { return graphics; } }
		public VectorRect VisibleArea { get { return visibleArea; } }
		public bool ShowBounds { get { return showBounds; } }
	}
}
