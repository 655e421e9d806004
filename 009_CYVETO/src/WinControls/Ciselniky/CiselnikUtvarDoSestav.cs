/*
 * A code-list control keyed by id that shows kodUtvaru and nazevUtvaru in its popup. The
 * constructor sets the fields and columns and initialises with "cCiselnikUtvar". NactiData picks
 * the list from proCo. For "VS63" it loads "cVSCiselnikUtvarSklad", filtered by the sklad in
 * VsAktualniPristup. The first time the handle is created, that sklad may be looked up with
 * prihlasit set to true. DataProCiselnik reloads through NactiData on every read and returns null
 * when the VS63 case finds no sklad.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;

using CYVETO.LanbeVan;
using CYVETO.LanbeVan.VystrojniSklad;


namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikUtvarDoSestav : AvCiselnik, AvICiselnik
	{
		/// <summary>
		/// By default there is no proCo, Aktual is false and there are no operator presets.
		/// </summary>
		public CiselnikUtvarDoSestav()
			: this(null, "false", null, null, null)
		{}



		public CiselnikUtvarDoSestav(string proCo, string aktual )
			: this(proCo, aktual, null, null, null)
		{}



		// Proèmìný pro urèení ze kterého agendy se volá seznam
		private string proCo = null;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// Proèmìný pro brání se dvakrát .. kvùli disp. agendám
		private bool panna = true;


		public CiselnikUtvarDoSestav (
			string proCo, string aktual
			, string _povoleneOperatory
			, string _prednastavitOperator
			, string _hodnotaKPredvyplnen)
			: base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplnen)
		{
			// Nastavení proèmìnné z parametru
			this.proCo = proCo;

			// Any failure during setup is shown in a message box and then swallowed, so the
			// control may be left only partly configured.
			try
			{
				// zdìdìtí akce HandleCreated ...
				this.HandleCreated += new EventHandler(CiselnikUtvarDoSestav_HandleCreated);

				InitializeComponent();


				base.KeyField = "id";
				base.DisplayField = "kodUtvaru";
				base.DetailField = "nazevUtvaru";
				base.IDProCache = "cUtvar";

				// Only a case-insensitive "true" sets Aktual; "True" and "TRUE" both give true and
				// any other text gives false. A null aktual throws here, and the catch turns that
				// into the message box.
				if(aktual.ToLower()=="true")
					base.Aktual = true;
				else
					base.Aktual = false;
			
			
				// Nové první kolonky
				base.AddPopupColumn("kodUtvaru", "Kód", 30);
				base.AddPopupColumn("nazevUtvaru", "Název", 80);


				// Nastavení správného seznamu
				Init("cCiselnikUtvar");
			}
			catch (Exception e)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + e.Message , "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}



        public bool NactiData()
        {
            return NactiData(proCo, false);
        }



		public bool NactiData (string proCo)
		{
			return NactiData(proCo, false);
		}

        /// <summary>
        /// Any proCo other than "VS63", including null, loads "cCiselnikUtvar" and returns true.
        /// For "VS63" the method returns false and loads nothing when no sklad is set after the
        /// optional JePrihlasen call.
        /// </summary>
        public bool NactiData(string proCo, bool prihlasit)
        {
            bool jePrihlasen = true;
			switch (proCo)
			{
				case "VS63":
					if (prihlasit && VsAktualniPristup.Sklad == null)
						VsAktualniPristup.JePrihlasen(true);

					if (VsAktualniPristup.Sklad == null)
                    {
						jePrihlasen = false;
                    }
                    else
                    {
                        if(AdditionalParms == null)
                            AdditionalParms = new System.Collections.Hashtable();

                        // The old key is removed first because Hashtable.Add throws on a duplicate
                        // key, and each repeated load must replace the sklad ID.
                        if (AdditionalParms.ContainsKey("cVsSklad_id_prihl_od"))
                            AdditionalParms.Remove("cVsSklad_id_prihl_od");

                        AdditionalParms.Add("cVsSklad_id_prihl_od", VsAktualniPristup.Sklad.ID);
                        
                        base.LoadSeznam("cVSCiselnikUtvarSklad");
                    }
					break;
				default:
					base.LoadSeznam("cCiselnikUtvar");
					break;
			}
            return jePrihlasen;
        }



		/// <summary>
		/// Pøepsaná property pro pøihlášení dat k èíselníku
		/// </summary>
		public override DataView DataProCiselnik 
		{
			// Each read reloads the list with prihlasit set to false, so reading this property
			// never calls JePrihlasen.
			get 
			{
                if (NactiData())
                    return base.DataProCiselnik;
                else
                    return null;
			}
		}




		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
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
		/// Only VS63 needs the load with prihlasit set to true. The panna flag limits it to the
		/// first HandleCreated, because a handle can be created more than once.
		/// </summary>
		private void CiselnikUtvarDoSestav_HandleCreated(object sender, EventArgs e)
		{
			if (proCo=="VS63")
			{
				if (panna) // Bránìní se dvakrát .. kvùli disp. agendám
				{
					NactiData(proCo, true);
					panna=false;
				}
			}
		}
	}
}
