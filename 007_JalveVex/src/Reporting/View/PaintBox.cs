/*
 * Control that paints itself double-buffered, repaints on resize, can take focus, and claims every
 * key, including arrows and Tab, as its own input.
 */
using System.Windows.Forms;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.View
{
	internal class PaintBox : Control
	{
		public PaintBox()
		{
			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
		}
		protected override bool IsInputKey(Keys key)
		{
			return true;
		}
	}
}
