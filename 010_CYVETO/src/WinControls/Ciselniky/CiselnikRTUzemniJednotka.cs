using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Ciselník územních jednotek MMR
    /// </summary>
    [MDANameAttribute("CYVETOCiselniky:CiselnikRTUzemniJednotka")]
    public class CiselnikRTUzemniJednotka : CiselnikRTUzemniJednotkaGen
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CiselnikRTUzemniJednotka()
        {
        }
    }
}
