/*
 * Configures an AvCiselnik lookup over "cCiselnikSouborBanka", cached as "cSouborBanka". It is
 * keyed on id, displays jmeno with datum as the detail, and sorts by datum descending. Both
 * constructors run the private parameterless Init. The three-string constructor first passes its
 * operator and prefill arguments to the base constructor.
 */
using System;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikSouborBanka : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikSouborBanka()
		{
            Init();
		}

        public CiselnikSouborBanka(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni)
            : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
        {
            Init();
        }

        /// <summary>
        /// This parameterless Init is separate from the base Init(string), which it calls once the
        /// key and display fields are set.
        /// </summary>
        private void Init()
        {
            try
            {
                InitializeComponent();

                KeyField = "id";
                DisplayField = "jmeno";
                DetailField = "datum";

                Init("cCiselnikSouborBanka");

                AddPopupColumn("jmeno", "Jméno", 100);
                AddPopupColumn("datum", "Datum", 80);
                IDProCache = "cSouborBanka";
                // "datum DESC" sorts rows by datum in descending order.
                SortStr = "datum DESC";
            }
            catch (Exception ex)
            {
                // Any exception in setup is shown in a message box and not rethrown, so the
                // control can stay partly configured.
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
