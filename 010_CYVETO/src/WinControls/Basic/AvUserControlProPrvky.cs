/*
 * Makes Enabled overridable by hiding the base property with a virtual one that only forwards to
 * it.
 */
namespace CYVETO.WinControls.Basic
{
	using System.ComponentModel;
	using System.Windows.Forms;
	using CYVETO.WinControls.Interfaces;

	public class AvUserControlProPrvky : AvUserControl
	{
		[DefaultValue(true)]
		public virtual new bool Enabled
		{
			get{return base.Enabled;}
			set{base.Enabled = value;}
		}

	}
}
