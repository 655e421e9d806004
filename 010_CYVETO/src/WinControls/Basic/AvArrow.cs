using System.Windows.Forms;
using System.Xml.XPath;

using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;


namespace CYVETO.WinControls.Basic
{
    /// <summary>
    /// Grafické ovládaní pro pohyb mezi položkami kolekce bez událostí
    /// </summary>
    public class AvArrow : AvXPComboButton
    {
        /// <inheritdoc/>
        public AvArrow()
        {
            // Uses the plain style rather than the blue one.
            this.BlueStyle = false;
        }
    }

}
