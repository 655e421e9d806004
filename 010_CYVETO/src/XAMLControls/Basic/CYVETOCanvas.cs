using System.Windows.Forms;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.XAMLControls.Basic
{
    /// <summary>
    /// Plátno pseudo-XAML formuláře: vyplní panel formuláře a kontrolky na něm mají pevnou polohu (Canvas.Left, Canvas.Top).
    /// </summary>
    [MDANameAttribute("CYVETOBasic:CYVETOCanvas")]
    public class CYVETOCanvas : Panel
    {
        public CYVETOCanvas()
        {
            this.Dock = DockStyle.Fill;
        }
    }
}
