using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// A band rendered on every page at a fixed place; it takes its height from the page's render area.
	/// </summary>
	public class PageBand : Section
	{
		protected override void CalculateRenderHeight()
		{
			RenderHeight = PrepareChildren(Size.Height);
		}

		protected virtual void CalculateCaretPosition()
		{
			Engine.Caret = new Vector(Location.X, Engine.PageRenderArea.Y);
		}

		protected virtual void UpdatePageArea()
		{
			VectorRect area = Engine.PageRenderArea;
			area.Y += RenderHeight;
			area.Height -= RenderHeight;
			Engine.PageRenderArea = area;
		}

		public override void Render()
		{
			if (!Visible)
				return;
			Prepare();
			CalculateCaretPosition();
			RenderChildren();
			UpdatePageArea();
		}
	}
}
