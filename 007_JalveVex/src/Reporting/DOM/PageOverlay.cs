/*
 * Page band with a lavender caption that puts its caret at x zero, at the render area's top,
 * leaving the page area unchanged.
 */
using JalveVex.Basics.Drawing;
using System.Drawing;

namespace JalveVex.Reporting.DOM 
{
	[ToolboxBitmap(typeof(PageOverlay))]
	public class PageOverlay : PageBand
	{
		protected override Color GetSectionCaptionColor()
		{
			return Color.Lavender;
		}

		protected override void CalculateCaretPosition()
		{
			Engine.Caret = new Vector(0, Engine.PageRenderArea.Y);
		}

		protected override void UpdatePageArea()
		{
		}

	}
}
