/*
 * Lookup control for the cRTRozpad list, shown by name with description as detail and a character
 * column in the popup. Both constructors run the same private Init, so field setup is identical
 * whether or not the three filter-operator strings go to the base constructor. The four DBGuid
 * properties are thin wrappers that read and write named additional parameters through the base
 * helpers, and the accounting-year one is seeded from the current session during construction.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikRTRozpad : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {
		private System.ComponentModel.Container components = null;

		public CiselnikRTRozpad()
        {
			Init();
		}

        /// <summary>
        /// Sets the key, display and detail fields and the popup columns before calling the base
        /// Init with the list name, then stores the session's accounting year as an additional
        /// parameter.
        /// </summary>
        private void Init()
        {
            KeyField = "id";
            DisplayField = "nazev";
            DetailField = "popis";
            AddPopupColumn("nazev", "Název", 80);
            AddPopupColumn("popis", "Popis", 150);
            AddPopupColumn("charakter", "Charakter", 30);

            IDProCache = "cRTRozpad";
            Init("cRTRozpadCiselnik");

            CUcetniRok_id = CYVETOFramework.Session.Current.CUcetniRok_id;
        }            

		public CiselnikRTRozpad(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni) :
            base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
        {
            Init();
        }


        /// <summary>
        /// Hidden from the property grid and not serialized by the designer, so its value comes
        /// from Init or from code at run time; the getter returns whatever is stored under
        /// cUcetniRok_id.
        /// </summary>
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CYVETOFramework.DBGuid CUcetniRok_id
        {
            get { return GetAdditionalParmsValue_DBGuid("cUcetniRok_id"); }
            set { SetAdditionalParmsValue_DBGuid("cUcetniRok_id", value); }
        }

        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CYVETOFramework.DBGuid CUTUcet_id_MD
        {
            get { return GetAdditionalParmsValue_DBGuid("cUTUcet_id_MD"); }
            set { SetAdditionalParmsValue_DBGuid("cUTUcet_id_MD", value); }
        }

        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CYVETOFramework.DBGuid CUTUcet_id_D
        {
            get { return GetAdditionalParmsValue_DBGuid("cUTUcet_id_D"); }
            set { SetAdditionalParmsValue_DBGuid("cUTUcet_id_D", value); }
        }

        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CYVETOFramework.DBGuid CGCTypDokladu_id
        {
            get { return GetAdditionalParmsValue_DBGuid("cGCTypDokladu_id"); }
            set { SetAdditionalParmsValue_DBGuid("cGCTypDokladu_id", value); }
        }

        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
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
	}
}
