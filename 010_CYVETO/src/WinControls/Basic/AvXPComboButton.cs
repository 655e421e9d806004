/*
 * Button that paints itself: a vertical light-to-darker blue gradient or the system push-button
 * look, then a small down arrow that is grey when disabled.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Tlačítko se šipkou dolů (rozbalení nabídky); BlueStyle kreslí modré pozadí.
	/// </summary>
	public class AvXPComboButton : Button
	{
		private bool blueStyle = true;

		public AvXPComboButton()
		{
			Width = 16;
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public bool BlueStyle
		{
			get { return blueStyle; }
			set { blueStyle = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			if (blueStyle)
				using (LinearGradientBrush b = new LinearGradientBrush(r, Color.FromArgb(227, 238, 251), Color.FromArgb(151, 180, 228), LinearGradientMode.Vertical))
					e.Graphics.FillRectangle(b, r);
			else
				ButtonRenderer.DrawButton(e.Graphics, r, Enabled ? System.Windows.Forms.VisualStyles.PushButtonState.Normal : System.Windows.Forms.VisualStyles.PushButtonState.Disabled);
			// The arrow is 8 px wide and 4 px high around the centre. On a 16×20 client area its
			// points are (4,8), (12,8) and (8,12).
			int sx = r.Width / 2, sy = r.Height / 2;
			Point[] sipka = { new Point(sx - 4, sy - 2), new Point(sx + 4, sy - 2), new Point(sx, sy + 2) };
			e.Graphics.FillPolygon(Enabled ? Brushes.Black : Brushes.Gray, sipka);
		}
	}
}
