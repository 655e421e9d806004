/*
 * A code-list control keyed on id that displays the poskytovatel column and offers a one-column
 * popup.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{

	public class CiselnikKodyPoskytovatel : ciselnikPredek
	{
		private System.ComponentModel.Container components = null;

		public CiselnikKodyPoskytovatel() : 
			base()
		{
			InitializeComponent();

			this.KeyField = "id";
			this.DisplayField = "poskytovatel";

			this.IDProCache = is_SQLSpPrefix + "eKodyPoskytovatel";

			this.AddPopupColumn("poskytovatel","Poskytovatel", 256);

			// Init receives IDProCache with no is_SQLPostfix, unlike CiselnikProjekt.
			base.Init(this.IDProCache);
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
		}
	}

}
