/*
 * A thin subclass of CiselnikRSPKodyKapitolaGen, registered under an MDA name attribute, that adds
 * only an empty public constructor.
 */
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;

using CYVETO.CYVETOFramework;
using System.Windows.Forms;

namespace CYVETO.WinControls.Ciselniky
{
    [CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("CYVETOCiselniky:CiselnikRSPKodyKapitola")]
	public class CiselnikRSPKodyKapitola : WinControls.Ciselniky.CiselnikRSPKodyKapitolaGen
	{
		public CiselnikRSPKodyKapitola()
		{}
	}
}
