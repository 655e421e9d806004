using System.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Band at the top of every page.
	/// </summary>
	[ToolboxBitmap(typeof(PageHeader))]
	public class PageHeader : PageBand
	{
		protected override Color GetSectionCaptionColor()
		{
			return Color.Wheat;
		}
	}
}
