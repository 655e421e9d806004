using System.Windows.Forms;
namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// ÄŚĂ­selnĂ­k stavĹŻ zĂĄznamu 
    /// </summary>
    [CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("CYVETOCiselniky:CiselnikRTZaznamStav")]
    public class CiselnikRTZaznamStav : CiselnikRTZaznamStavGen
    {
        /// <exclude />
        public CiselnikRTZaznamStav()
        {
        }
    }
}
