/*
 * Panel whose look follows the client visual style: under eyesSoft it has no standard border and
 * paints its own outline in the gradient dark color, otherwise it keeps a 3D border and base
 * painting.
 */
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.Client
{
	/// <summary>
	/// Summary description for panelProMDIContainer.
	/// </summary>
	internal class panelProMDIContainer:CYVETO.WinControls.Basic.AvPanel
	{
		private Rectangle bckRectangle;

		public panelProMDIContainer() 
		{
			if(Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.eyesSoft)
				this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			else
				this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		}


		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			if(Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.eyesSoft)
			{
				int width = this.Width;
				// Clamping to at least 1 keeps the rectangle non-empty, so a zero-size panel still
				// gets a 1×1 outline.
				if (width <= 0) width = 1;
				int height = this.Height;
				if (height <= 0) height = 1;
				bckRectangle = new Rectangle(0, 0, width,height);
				Pen pen = new Pen(WinControls.Basic.AvStyle.GradientDarkColor, 2f);
				// In eyesSoft mode base painting is skipped, so only this outline is drawn.
				e.Graphics.DrawRectangle(pen,bckRectangle);
			}
			else
				base.OnPaint (e);
		}
	}
}
