/*
 * Paints the property grid swatch for a HatchStyle value by filling the given bounds with a
 * black-on-white hatch brush of that style.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace JalveVex.Basics.Drawing.Design
{
	internal class HatchStyleEditor : UITypeEditor
	{
		public override System.Boolean GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			return true;
		}
		public override void PaintValue(PaintValueEventArgs e)
		{
			Rectangle r = e.Bounds;
			HatchStyle h = (HatchStyle)e.Value;			
			e.Graphics.FillRectangle(new HatchBrush(h, Color.Black, Color.White),r);
		}
	}
}
