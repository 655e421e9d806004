/*
 * Panel behind the list of running agendas that paints its own background. In Office or Luna
 * visual style it draws either a shared bitmap (in Internet display mode) or a two-colour gradient
 * with a dark border, whose direction follows the side set through NastavSmerGradientu. In other
 * styles the base panel does the painting. Every resize repaints the panel, so the gradient is
 * rebuilt for the new size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using cyveto2 = CYVETO.WinControls.Basic;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Summary description for panelSpusteneAgendy.
	/// </summary>
	internal class panelSpusteneAgendy : cyveto2.AvPanel
	{	
		#region Atributy
		private Rectangle bckRectangle;
		private LinearGradientBrush bckGradient;
		/// <summary>
		/// Static, so the bitmap is loaded from resources once and shared by every instance of the
		/// panel.
		/// </summary>
		private static Image imgBackground = null;
		/// <summary>
		/// Left by default, which falls into the default branch of the switch in OnPaint:
		/// horizontal, from the middle colour to the light one.
		/// </summary>
		DockStyle zarovnaniSeznamuSpustenychAgend = DockStyle.Left;
		#endregion

		public panelSpusteneAgendy()
		{			
			// Same style test as in OnPaint. The flat styles that get a custom background have no
			// border, and all other styles keep the 3D border.
			if (Enviroment.VisualStyleClient ==Enviroment.VisualStyleEnum.Office || 
        		Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.Luna)
				this.BorderStyle = BorderStyle.None;
			else
				this.BorderStyle = BorderStyle.Fixed3D;

			// Refreshing on resize makes OnPaint build the gradient rectangle again from the
			// current width and height.
			this.Resize += new EventHandler(panelSpusteneAgendy_Resize);
			if (CYVETOAplication.Instance.CYVETOZobrazeni == CYVETOAplication.CYVETOTypZobrazeni.Internet)
			{
				if (imgBackground == null)			
					imgBackground = IcoManager.LoadBitmapFromResource("Images","\\Images\\univerzalni\\tabBackground.bmp");

                BackColor = Color.FromArgb(227, 238, 251);
			}

        }

		private void panelSpusteneAgendy_Resize(object sender, EventArgs e)
		{
			this.Refresh();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.Office  || 
				Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.Luna)
			{
            
                //kreslení pozadi panelu pro lištu Seznamu spuštěných agend
                if (CYVETOAplication.Instance.CYVETOZobrazeni == CYVETOAplication.CYVETOTypZobrazeni.Internet)
				{
					// The image is drawn 20 pixels wider than the panel, and its height is the
					// image's own rather than the panel's.
					e.Graphics.DrawImage(imgBackground, 0, 0,this.Width + 20,imgBackground.Height);					
				}
				else
				{
					// kreslení pozadí panelu pro lištu Seznamu spuštěných agend

                    int width = this.Width;
                    // LinearGradientBrush cannot be built over a rectangle with zero width or
                    // height, so a collapsed panel is painted as 1 pixel in that dimension.
                    if (width <= 0) width = 1;

                    int height = this.Height;
                    if (height <= 0) height = 1;

                    bckRectangle = new Rectangle(0, 0, width, height);

					// gradienty
					switch(zarovnaniSeznamuSpustenychAgend)
					{
						// Right and Bottom go from light to middle, while Top and the default
						// (Left) go from middle to light. Left and right are horizontal, top and
						// bottom vertical. For example, when docked right, the left edge is light
						// and the right edge is the middle colour.
						case DockStyle.Right:
							bckGradient = new LinearGradientBrush(bckRectangle, AvStyle.GradientLightColor,
								AvStyle.GradientMidleColor, LinearGradientMode.Horizontal);
							break;
						case DockStyle.Top:
							bckGradient = new LinearGradientBrush(bckRectangle, AvStyle.GradientMidleColor,
								AvStyle.GradientLightColor, LinearGradientMode.Vertical);
							break;
						case DockStyle.Bottom:
							bckGradient = new LinearGradientBrush(bckRectangle, AvStyle.GradientLightColor,
								AvStyle.GradientMidleColor, LinearGradientMode.Vertical);
							break;
						default:
							bckGradient = new LinearGradientBrush(bckRectangle, AvStyle.GradientMidleColor,
								AvStyle.GradientLightColor, LinearGradientMode.Horizontal);
							break;
					}
					e.Graphics.FillRectangle(bckGradient,bckRectangle);
					Pen p = new Pen(AvStyle.GradientDarkColor, 2);
					e.Graphics.DrawRectangle(p,bckRectangle);
				}
			}
			else
				base.OnPaint(e);
		}

        #region funkce
		/// <summary>
		/// vola se kdyz se meni universum v miste volani - souvisi to se smerem gradientu pozadi
		/// </summary>
		/// <param name="zarovnaniSeznamuSpustenychAgend"></param>
		public void NastavSmerGradientu(DockStyle zarovnaniSeznamuSpustenychAgend)
		{
			// Only stores the side. The new direction appears on the next paint, because nothing
			// here invalidates the panel.
			this.zarovnaniSeznamuSpustenychAgend = zarovnaniSeznamuSpustenychAgend;
		}
		#endregion
	}
}
