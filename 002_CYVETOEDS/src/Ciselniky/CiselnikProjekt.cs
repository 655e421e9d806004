/*
 * A code-list control keyed on id that displays cisloEDS with nazev as its detail. Both
 * constructors call init, so the parameterized one is configured the same way.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{

	public class CiselnikProjekt : ciselnikPredek
	{
		private System.ComponentModel.Container components = null;

		public CiselnikProjekt() : 
			base()
		{
			init();
		}

        public CiselnikProjekt(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni) :
            base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
        {
            init();
        }

        void init()
        {
            InitializeComponent();

            this.KeyField = "id";
            this.DisplayField = "cisloEDS";
            this.DetailField = "nazev";

            this.IDProCache = is_SQLSpPrefix + "eProjekt";

            this.AddPopupColumn("cisloEDS", "Číslo EDS", 40);
            this.AddPopupColumn("nazev", "Popis", 300);

            // IDProCache keeps no postfix, while Init receives the prefix, eProjekt and
            // is_SQLPostfix together.
            base.Init(this.IDProCache + is_SQLPostfix);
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
			this.DisplayWidth = 67;
			this.DisplayWidth = 60;
			// 
			// CiselnikKodyKa
			// 
			this.Name = "CiselnikKodyKa";
		}
    }

}
