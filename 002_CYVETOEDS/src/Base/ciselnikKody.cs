/*
 * A code-list control derived from AvCiselnik. The parameterless constructor creates the component
 * container, sets Aktual and turns AutoWidth off, while the three-argument constructor only
 * forwards to the base. It also supplies the shared static prefix and postfix strings.
 */
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Prizpusobeni;

using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Base 
{
	/// <summary>
	/// Summary description for ciselnikKody.
	/// </summary>
	public class ciselnikKody: CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik 
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// This prefix is static, so changing it affects every class that reads it.
		/// </summary>
		protected static string is_SQLSpPrefix = "_";
		protected static string is_SQLPostfix = "DD";

		public ciselnikKody() : 
			base()
		{
			InitializeComponent();
			this.Aktual = true;
			AutoWidth = false;
		}

		/// <summary>
		/// This constructor skips InitializeComponent, so Aktual and AutoWidth stay at the base
		/// defaults.
		/// </summary>
		public ciselnikKody(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni) :
			base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
		{
		}

		/// <summary>
		/// This hides the base IDProCache with a new member that forwards both get and set
		/// unchanged.
		/// </summary>
		public string IDProCache
		{
			get
			{
				return base.IDProCache;
			}
			set
			{
				base.IDProCache = value;	
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Text = "ciselnikKody";
		}

	}
}
