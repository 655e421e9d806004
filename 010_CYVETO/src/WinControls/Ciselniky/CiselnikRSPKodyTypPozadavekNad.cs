using System.Windows.Forms;
namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Attribute name is the CYVETOCiselniky prefix plus this class name.
    /// </summary>
    [CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("CYVETOCiselniky:CiselnikRSPKodyTypPozadavekNad")]
    public class CiselnikRSPKodyTypPozadavekNad : CiselnikRSPKodyTypPozadavekNadGen
    {
        /// <exclude />
        public CiselnikRSPKodyTypPozadavekNad()
        {
        }
    }
}
