using System.Drawing;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Band laid out from left to right: each instance goes right of the previous one, on the next cross page when the width runs out.
	/// </summary>
	[ToolboxBitmap(typeof(CrossBand))]
	public class CrossBand : RegularBand
	{
		protected override Color GetSectionCaptionColor()
		{
			return Color.Thistle;
		}

		protected override VectorRect ReCalculateBounds(VectorRect currentBounds)
		{
			return currentBounds;
		}

		public override void Render()
		{
			RaiseGenerate();
			if (!Visible || !CheckConditions())
				return;
			CalculateRenderHeight();
			if (Size.Width > Engine.FreeWidth && Engine.UsedWidth > 0)
				Engine.NewCrossPage();
			Engine.Caret = new Vector(Location.X + Engine.UsedWidth, Engine.PageRenderArea.Y + Engine.UsedHeight);
			RenderChildren();
			Engine.UsedWidth += Size.Width;
			Engine.IsClearPage = false;
		}
	}
}
