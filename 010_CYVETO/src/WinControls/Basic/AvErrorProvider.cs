using System;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.BasicForms;
using System.Timers;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Basic
{
    /// <summary>
    /// Slouží k zobrazení informačních ikonek u needitovatelných polí i u polí neviditelných.
    /// </summary>
    public class AvErrorProvider
    {
        /// <summary>
        /// Side of the square icon in pixels, also used to centre it vertically on the control.
        /// </summary>
        private static int ikonaHeight = 18;

        /// <summary>
        /// Implicitní konstruktor, který inicializuje chybovou ikonu.
        /// </summary>
        public AvErrorProvider()
        {
            // Starts with the standard Windows Forms error icon.
            icon = new ErrorProvider().Icon;
        }

        #region Properties

        private Icon icon = null;
        /// <summary>
        /// Získá nebo nastaví chybovou ikonu.
        /// </summary>
        public Icon Icon
        {
            get { return icon; }
            set { icon = value; }
        }
        #endregion

        /// <summary>
        /// Zobrazí chybovou ikonu u daného kontrolru ve formě textu.
        /// </summary>
        /// <param name="ctrl">Kontroller u kterého se ikona zobrazí.</param>
        /// <param name="text">Text zobrazený v chybové ikoně, nastaví-li se text na null, ikona se schová.</param>
        public void SetError(Control ctrl, string text)
        {
            Control parent = ctrl.Parent;
            // Falls back to a resource icon when Icon was set to null.
            // Without the icon library (Images) the standard error icon stands in.
            if (icon == null)
                try { icon = IcoManager.LoadIconFromResource("Images", "sediva.ico"); } catch (System.IO.FileNotFoundException) { icon = new ErrorProvider().Icon; }

            // Only ICheckable controls get an icon; any other control is ignored.
            if (ctrl is ICheckable)
            {
                ICheckable checkable = (ICheckable)ctrl;
                // The picture box is created once, on the first non-empty text. The handlers are
                // attached only then, so they are never added twice for one control.
                if (checkable.PictureBoxProNevyplneny == null && text != null && text.Length > 0)
                {
                    checkable.PictureBoxProNevyplneny = new AvPictureBox();
                    checkable.PictureBoxProNevyplneny.Location = vypoctiIkonaLocation(ctrl);
                    checkable.PictureBoxProNevyplneny.Size = new Size(ikonaHeight, ikonaHeight);
                    // Added to the control's parent so it sits beside the control; the control
                    // must already have a parent.
                    parent.Controls.Add(checkable.PictureBoxProNevyplneny);
                    checkable.PictureBoxProNevyplneny.BringToFront();
                    ctrl.VisibleChanged += new EventHandler(ctrl_VisibleChanged);
                    ctrl.LocationChanged += new EventHandler(ctrl_LocationChanged);
                }

                if (text != null && text.Length > 0)
                {
                    checkable.PictureBoxProNevyplneny.Skryta = false;
                    // Shows only if the control itself is visible.
                    checkable.PictureBoxProNevyplneny.Visible = ctrl.Visible;
                    checkable.PictureBoxProNevyplneny.Image = icon.ToBitmap();

                    // The tooltip comes from the nearest frmUlozAPridej ancestor; without one, the
                    // icon has no tooltip.
                    for (Control c = ctrl.Parent; c != null; c = c.Parent)
                    {
                        if (c is frmUlozAPridej)
                        {
                            (c as frmUlozAPridej).toolTip.SetToolTip(checkable.PictureBoxProNevyplneny, text);
                            (c as frmUlozAPridej).toolTip.InitialDelay = 100;
                            break;
                        }
                    }
                }
                else
                {
                    // Null or empty text hides the icon but keeps it. Skryta stops VisibleChanged
                    // from showing it again.
                    if (checkable.PictureBoxProNevyplneny != null)
                    {
                        checkable.PictureBoxProNevyplneny.Visible = false;
                        checkable.PictureBoxProNevyplneny.Skryta = true;
                    }
					
                }
            }
		}

        private static Point vypoctiIkonaLocation(Control ctrl)
        {
            // One pixel right of the control, vertically centred. For Left 10, Width 100, Top 20,
            // Height 24 the result is (111, 23).
            return new Point(ctrl.Left + ctrl.Width + 1, ctrl.Top - ikonaHeight / 2 + ctrl.Height / 2);
        }

        /// <summary>
        /// Follows the control's visibility unless the icon was hidden by SetError.
        /// </summary>
        private void ctrl_VisibleChanged(object sender, EventArgs e)
        {
            ICheckable checkable = (ICheckable)sender;
            if (checkable.PictureBoxProNevyplneny != null)
                if (!checkable.PictureBoxProNevyplneny.Skryta)
                    checkable.PictureBoxProNevyplneny.Visible = (sender as Control).Visible;
        }
        /// <summary>
        /// Keeps the icon beside the control when the control moves.
        /// </summary>
        private void ctrl_LocationChanged(object sender, EventArgs e)
        {
            ICheckable checkable = (ICheckable)sender;
            if (checkable.PictureBoxProNevyplneny != null)
                checkable.PictureBoxProNevyplneny.Location = vypoctiIkonaLocation(sender as Control);
        }
    }
}
