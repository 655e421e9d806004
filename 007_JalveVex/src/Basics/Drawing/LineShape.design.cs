/*
 * Builds a single diagonal line across a bounding rectangle, with its direction taken from the
 * stored LineKind value; the path is left as an open figure.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace JalveVex.Basics.Drawing
{
	#region LineShape
	
	public class LineShape : ShapeBase
	{
		[Stored(StoredModes.Value), DefaultValue(LineDirection.Slash)]
		public LineDirection LineKind
		{
			get { return lineKind; }
			set { lineKind = value; }
		}
		
		public override System.Drawing.Drawing2D.GraphicsPath CreatePath(RectangleF rect)
		{
			System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
			// Slash runs from bottom-left to top-right; any other value runs from top-left to
			// bottom-right.
			if ( lineKind == LineDirection.Slash )
				p.AddLine(rect.Left, rect.Bottom, rect.Right, rect.Top);
			else
				p.AddLine(rect.Left, rect.Top, rect.Right, rect.Bottom);
			return p;
		}

		private LineDirection lineKind = LineDirection.Slash;
	}
	#endregion
}
