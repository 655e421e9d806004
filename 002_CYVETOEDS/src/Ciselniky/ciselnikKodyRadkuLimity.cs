using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.EDS.Akce;

namespace CYVETO.EDS.Ciselniky
{
    ///Výdajvý rámec
    public partial class CiselnikKodyRadkuLimity
    {
    }
 }
