/*
 * Registers a code-list control under a name given by MDANameAttribute; all its behaviour comes
 * from CiselnikRSPKodyTypZavaznyParametrGen, and the constructor adds nothing.
 */
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Summary description for CiselnikRSPKodyTypZavaznyParametr.
    /// </summary>
    [MDANameAttribute("CYVETOCiselniky:CiselnikRSPKodyTypZavaznyParametr")]
    public class CiselnikRSPKodyTypZavaznyParametr : CiselnikRSPKodyTypZavaznyParametrGen
    {
        public CiselnikRSPKodyTypZavaznyParametr()
        {
        }
    }
}
