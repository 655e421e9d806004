/*
 * Draws the panel as a flat 2-pixel steel-blue frame with 1-pixel padding when the client uses an
 * XP visual style, and otherwise uses a 3D border and default painting.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Vs. Panel, ktery bude mit XP styl.
	/// </summary>
	public class PanelProXPStyle : System.Windows.Forms.Panel
	{
		private Rectangle bckRectangle;

		public PanelProXPStyle()
		{
			if (CYVETOFramework.Enviroment.VisualStyleClient == CYVETOFramework.Enviroment.VisualStyleEnum.XPStyle ||
				CYVETOFramework.Enviroment.VisualStyleClient == CYVETOFramework.Enviroment.VisualStyleEnum.W2K_XPStyle)
			{
				this.BorderStyle = System.Windows.Forms.BorderStyle.None;
				this.DockPadding.All = 1;
			}
			else
                this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// In the XP branch base.OnPaint is skipped, so Paint handlers aren't raised.
			if (CYVETOFramework.Enviroment.VisualStyleClient == CYVETOFramework.Enviroment.VisualStyleEnum.XPStyle ||
				CYVETOFramework.Enviroment.VisualStyleClient == CYVETOFramework.Enviroment.VisualStyleEnum.W2K_XPStyle)
			{
				int xx = this.Width;
				// Width and height are raised to at least 1 so the rectangle is never empty.
				if(!(xx>0)) xx=1;

				int yy = this.Height;
				if(!(yy>0)) yy=1;

				bckRectangle = new Rectangle(0, 0, xx, yy);
				Pen p = new Pen(Color.SteelBlue, 2);
				e.Graphics.DrawRectangle(p, bckRectangle);
			}
			else
				base.OnPaint (e);
		}
	}
}
