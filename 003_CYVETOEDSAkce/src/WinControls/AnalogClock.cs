/*
 * Draws an analog clock as a user control. A timer started in the constructor invalidates the
 * control every second, and OnPaint reads the current time and draws the outline, twelve ticks and
 * the hands inside a circle sized to the smaller client side. The colour properties repaint at
 * once, while the other appearance properties show at the next tick. Start and Stop only switch
 * the timer, which Dispose releases.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
    /// <summary>
    /// Ručičkové hodiny: ciferník s ručičkami, překreslované časovačem (Start/Stop).
    /// </summary>
    public class AnalogClock : UserControl
    {
        /// <summary>
        /// This is the Windows Forms timer, so Tick runs on the UI thread and may call Invalidate
        /// directly.
        /// </summary>
        private readonly Timer timer = new Timer();
        private Color barvaHodinOd = Color.Black;
        private Color barvaHodinDo = Color.Black;

        public AnalogClock()
        {
            // Double buffering and full redraw on resize avoid flicker at each tick and keep the
            // face centred after a size change.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                     | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            ShowSeconds = true;
            Outline = true;
            SmerGradientu = LinearGradientMode.ForwardDiagonal;
            Size = new Size(100, 100);
            timer.Interval = 1000;
            timer.Tick += (s, e) => Invalidate();
            timer.Start();
        }

        /// <summary>Barva ciferníku na začátku přechodu (a bez přechodu).</summary>
        public Color BarvaHodinOd { get { return barvaHodinOd; } set { barvaHodinOd = value; Invalidate(); } }
        /// <summary>Barva ciferníku na konci přechodu.</summary>
        public Color BarvaHodinDo { get { return barvaHodinDo; } set { barvaHodinDo = value; Invalidate(); } }
        public bool PovolitGradient { get; set; }
        public LinearGradientMode SmerGradientu { get; set; }
        public bool ShowSeconds { get; set; }
        public bool Outline { get; set; }
        /// <summary>Minutová ručička se posouvá každou vteřinu, jinak skáče po minutách.</summary>
        public bool AktualizovatMinutovkuPoVterine { get; set; }

        public void Start() { timer.Start(); }
        public void Stop() { timer.Stop(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The diameter is the smaller client side minus 2 pixels. A 100 x 80 control gives d =
            // 78, and anything of 4 pixels or less is not drawn.
            int d = Math.Min(ClientSize.Width, ClientSize.Height) - 2;
            if (d <= 4) return;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle kruh = new Rectangle((ClientSize.Width - d) / 2, (ClientSize.Height - d) / 2, d, d);
            PointF stred = new PointF(kruh.X + d / 2f, kruh.Y + d / 2f);
            float r = d / 2f;

            using (Pen pero = new Pen(barvaHodinOd, Math.Max(1f, r / 30f)))
            {
                if (Outline) g.DrawEllipse(pero, kruh);
                for (int i = 0; i < 12; i++)
                {
                    // Tick i lies i * 30 degrees clockwise from 12 o'clock and runs from 85% to
                    // 95% of the radius.
                    double uhel = i * Math.PI / 6;
                    g.DrawLine(pero, bod(stred, r * 0.85f, uhel), bod(stred, r * 0.95f, uhel));
                }
            }

            DateTime ted = DateTime.Now;
            // At 3:40:30 minuty is 40.5 with per-second update, otherwise 40. Then hodiny = 3 +
            // 40.5 / 60 = 3.675, so the hour hand creeps between hours. The hour hand turns PI/6
            // per hour; the minute and second hands turn PI/30 per unit.
            double minuty = ted.Minute + (AktualizovatMinutovkuPoVterine ? ted.Second / 60.0 : 0);
            double hodiny = ted.Hour % 12 + minuty / 60.0;
            // The brush is chosen before the using block so that both hand pens share it and it is
            // disposed with them.
            Brush stetec = PovolitGradient
                ? (Brush)new LinearGradientBrush(kruh, barvaHodinOd, barvaHodinDo, SmerGradientu)
                : new SolidBrush(barvaHodinOd);
            using (stetec)
            using (Pen hodinova = new Pen(stetec, Math.Max(2f, r / 12f)))
            using (Pen minutova = new Pen(stetec, Math.Max(1.5f, r / 18f)))
            {
                hodinova.EndCap = LineCap.Round;
                minutova.EndCap = LineCap.Round;
                g.DrawLine(hodinova, stred, bod(stred, r * 0.5f, hodiny * Math.PI / 6));
                g.DrawLine(minutova, stred, bod(stred, r * 0.75f, minuty * Math.PI / 30));
            }
            if (ShowSeconds)
                using (Pen vterinova = new Pen(Color.Red, 1f))
                    g.DrawLine(vterinova, stred, bod(stred, r * 0.85f, ted.Second * Math.PI / 30));
        }

        private static PointF bod(PointF stred, float delka, double uhel)
        {
            // Angles are clockwise from 12 o'clock: sine gives x, and cosine is subtracted from y
            // because screen y grows downward. Angle PI/2 lands directly right of the centre.
            return new PointF(stred.X + (float)(Math.Sin(uhel) * delka), stred.Y - (float)(Math.Cos(uhel) * delka));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
