/*
 * Adds a display rectangle at (0,0) sized to the control, and an option to stretch the render
 * height down to the parent's bottom.
 */
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using JalveVex.Reporting.DOM.Design;
using JalveVex.Basics.Drawing;
using JalveVex.Basics;
using RectangleF=System.Drawing.RectangleF;
using Rectangle=System.Drawing.Rectangle;
using PointF=System.Drawing.PointF;
using Brush=System.Drawing.Brush;
using Point=System.Drawing.Point;
using Graphics=System.Drawing.Graphics;
using Font=System.Drawing.Font;
using JalveVex.Reporting.View;

namespace JalveVex.Reporting.DOM{
  public class VisualControl:ReportControl{
    #region Fields
		private bool growToBottom=false;
    #endregion

    #region Attributes

    [Browsable(false)]
    public RectangleF DisplayRectangle{
      get{
        return new RectangleF(new PointF(0,0), (SizeF)Size);
      }
    }

		[ReportBindable]
		[Stored(StoredModes.Value)]
		[DefaultValue(false)]
		[Category("Render")]
		public bool GrowToBottom{
			get{return growToBottom;}
			set{growToBottom=value;}
		}
    #endregion
    #region Methods
	  /// <summary>
	  /// Only extends, never shrinks. Example: a control at Y 20 with render height 30 in a parent
	  /// 100 high gets RenderHeight 80, so it ends at the parent's bottom.
	  /// </summary>
	  public override void GrowRenderHeight(float parentRenderHeight)
	  {
		  if (growToBottom)
		  {
			  float pos=Location.Y+RenderHeight;
			  if (pos<parentRenderHeight) RenderHeight=parentRenderHeight-Location.Y;
		  }
	  }
	  #endregion
   }
}
