/*
 * Registers AvCheckBox under the MDA name CYVETOBasic:CYVETOCheckBox without adding any behavior.
 */
using CYVETO.Sys;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Utils;

namespace CYVETO.XAMLControls.Basic
{
	[MDAName("CYVETOBasic:CYVETOCheckBox")]
	public class CYVETOCheckBox:CYVETO.WinControls.Basic.AvCheckBox
	{
		public CYVETOCheckBox()
		{
		}
	}
}
