using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Lookup for job positions loaded from cFunkcniMistoCiselnik, keyed by id and showing the
	/// place code.
	/// </summary>
	public class DDCiselnikFM : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public DDCiselnikFM()
		{
			// This call is required by the Windows.Forms Designer.
			
			InitializeComponent();

			KeyField = "id";

			DisplayField = "kodMista";
			DetailField = "nazevMista";

			// Shares the cache id with DDCiselnikFMDleParamSS, so both lookups use the same cache
			// entry.
			IDProCache = "cZastupovani";
						
			// Implicitni definice popup formy
			AddPopupColumn("kodMista","Kód místa",30);
			AddPopupColumn("nazevMista","Název místa",300);

			Init("cFunkcniMistoCiselnik");
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
