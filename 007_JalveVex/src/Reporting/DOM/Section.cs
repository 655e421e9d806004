using System.Drawing;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// A band of a page: it spans the width of its parent and shows a caption in the designer.
	/// </summary>
	public class Section : ContainerControl
	{
		protected const float CaptionHeight = 45f;

		protected virtual string GetSectionCaption()
		{
			return GetType().Name + ": " + Name;
		}

		protected virtual Color GetSectionCaptionColor()
		{
			return Color.LightGray;
		}

		/// <summary>
		/// A section starts at the left edge of its parent and is as wide as it.
		/// </summary>
		protected override VectorRect ReCalculateBounds(VectorRect currentBounds)
		{
			ReportControl parent = Parent as ReportControl;
			if (parent != null)
			{
				currentBounds.X = 0;
				currentBounds.Width = parent.Size.Width;
			}
			return currentBounds;
		}

		protected override void OnPaint(PaintArguments args)
		{
			Graphics g = args.Graphics;
			if (Document != null && Document.IsTemplate)
			{
				using (Brush b = new SolidBrush(GetSectionCaptionColor()))
					g.FillRectangle(b, 0, 0, Size.Width, CaptionHeight);
				using (Pen p = new Pen(Color.Gray, 25f / 6f))
				{
					g.DrawRectangle(p, 0, 0, Size.Width, CaptionHeight);
					g.DrawLine(p, 0, Size.Height, Size.Width, Size.Height);
				}
				using (Font f = new Font("Arial", 8))
					g.DrawString(GetSectionCaption(), f, Brushes.Black, .4f, .02f);
			}
			base.OnPaint(args);
		}

		public override bool IsValidParent(ReportControl c)
		{
			return c is Page || c is Section;
		}
	}
}
