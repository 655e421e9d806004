/*
 * A page band placed at the bottom of the page render area, which it trims from below rather than
 * from the top.
 */
using System.Drawing;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Band at the bottom of every page.
	/// </summary>
	[ToolboxBitmap(typeof(PageFooter))]
	public class PageFooter : PageBand
	{
		protected override Color GetSectionCaptionColor()
		{
			return Color.Wheat;
		}

		protected override void CalculateCaretPosition()
		{
			// The caret sits RenderHeight above the area's bottom. For example, a bottom of 2700
			// and a height of 200 put the footer at 2500.
			Engine.Caret = new Vector(Location.X, Engine.PageRenderArea.Bottom - RenderHeight);
		}

		protected override void UpdatePageArea()
		{
			VectorRect area = Engine.PageRenderArea;
			// Y stays where it is, so bands laid out from the top keep their start and only lose
			// room at the bottom.
			area.Height -= RenderHeight;
			Engine.PageRenderArea = area;
		}
	}
}
