using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    public partial class CiselnikKodyRadku
    {
    }
}
