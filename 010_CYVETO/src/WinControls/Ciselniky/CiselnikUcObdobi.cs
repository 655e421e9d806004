/*
 * Configures an AvCiselnik lookup over "cCiselnikUcObdobi", cached as "cUcObdobi", showing only
 * obdobi with no detail field. The integer jakaObdobi is stored in AdditionalParms. Every
 * constructor goes through init; the parameterless and three-string constructors pass 3. Each read
 * of DataProCiselnik calls NactiRucneData and sets FillText to true before returning the base data
 * view.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using DevExpress.XtraEditors;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikUcObdobi : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{

        /// <summary>
        /// init writes the constructor value only to AdditionalParms, not to this field, so
        /// JakaObdobi returns 0 until its setter is used.
        /// </summary>
        private int jakaObdobi;

        public int JakaObdobi
        {
            get
            {
                return jakaObdobi;
            }
            set
            {
                jakaObdobi = value;
                // The setter keeps the field and the "jakaObdobi" entry in AdditionalParms in
                // step.
                PridejAdditionalParms("jakaObdobi", value);
            }
        }

		private System.ComponentModel.Container components = null;

        public CiselnikUcObdobi(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni)
            : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
        {
            init(3);
        }

		public CiselnikUcObdobi() : this(3)
        {
		}

        public CiselnikUcObdobi(int jakaObdobi)
        {
            init(jakaObdobi);
        }

        private void init(int jakaObdobi)
        {
            try
            {
                InitializeComponent();

                DisplayWidth = 40;

                // Any existing key is removed before Add because Hashtable.Add throws
                // ArgumentException on a duplicate key. For example, init(3) always leaves exactly
                // one entry with 3.
                if (AdditionalParms == null)
                    AdditionalParms = new Hashtable();
                if (AdditionalParms.ContainsKey("jakaObdobi"))
                    AdditionalParms.Remove("jakaObdobi");
                AdditionalParms.Add("jakaObdobi", jakaObdobi);

                IDProCache = "cUcObdobi";
                KeyField = "id";
                DisplayField = "obdobi";
                // With DetailField null, obdobi is the only column shown in the popup.
                DetailField = null;

                AddPopupColumn("obdobi", "Období", 30);

                // Sort and PopisekVisible are set before Init runs.
                Sort = false;
                PopisekVisible = false;
                Init("cCiselnikUcObdobi");

            }
            catch (Exception ex)
            {
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        public override DataView DataProCiselnik
        {
            get
            {
                // NactiRucneData runs on every read of this property, before the base view is
                // returned.
                NactiRucneData();
                FillText = true;
                return base.DataProCiselnik;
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
