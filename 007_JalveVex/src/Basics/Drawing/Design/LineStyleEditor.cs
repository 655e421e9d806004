using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;

using JalveVex.Reporting.Components;

namespace JalveVex.Basics.Drawing.Design
{
	/// <summary>
	/// Editor that paints a sample of a line style.
	/// </summary>
	class LineStyleEditor : UITypeEditor
	{
		/// <summary>
		/// Gets a value indicating whether painting a representation to an object's value is supported.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <returns>true if the PaintValue(Object, Graphics, Rectangle) method is implemented; otherwise, false.</returns>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Paints a representation of the value of an object using the specified PaintValueEventArgs.
		/// </summary>
		/// <param name="e">A PaintValueEventArgs that indicates what to paint and where to paint it.</param>
		public override void PaintValue(PaintValueEventArgs e)
		{
			Rectangle r = e.Bounds;
			// The value is cast directly, so the editor must only be attached to LineStyle
			// properties.
			LineStyle ls = (LineStyle)e.Value;
			BorderLine b = new BorderLine(ls, Color.Black, 0.5f);
			// CreatePen can return null for a style with no visible line; in that case nothing is
			// drawn.
			Pen p = b.CreatePen();
			if (p != null)
			{
				// The sample is drawn across the vertical middle: for bounds with Top 2 and Height
				// 15 the line sits at y 9.
				int i = r.Top + r.Height / 2;
				e.Graphics.DrawLine(p, r.Left, i, r.Right, i);
				p.Dispose();
			}
		}		
	}
}
