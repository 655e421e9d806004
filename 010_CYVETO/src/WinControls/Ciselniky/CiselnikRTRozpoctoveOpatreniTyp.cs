using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Ciselník typů rozpoctových opatření
    /// </summary>
    [MDANameAttribute("CYVETOCiselniky:CiselnikRTRozpoctoveOpatreniTyp")]
    public class CiselnikRTRozpoctoveOpatreniTyp : CiselnikRTRozpoctoveOpatreniTypGen
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CiselnikRTRozpoctoveOpatreniTyp()
        {
        }
    }
}
