/*
 * A lookup control for storage cards that shows the card name with the warehouse name as detail.
 * Each filter setter stores its value and calls nastavParam. nastavParam rebuilds AdditionalParms
 * from scratch and picks takJaky, the card kind passed to the browse form. The " •" button opens
 * frmUsKartaBrowse for the current warehouse with that kind, and on OK the chosen card becomes
 * Key.
 */
namespace CYVETO.WinControls.Ciselniky
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using CYVETO.WinControls;
	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.Custom;
	using CYVETO.WinControls.Interfaces;

	public class CiselnikUsKarta : AvCiselnik, AvICiselnik
	{
		/// <summary>
		/// JenNeurcKZANeZruseni takes precedence over JenNezrusene, and with neither set all cards
		/// are returned. Example: with both true, takJaky becomes JenNeurcKZANeZrus.
		/// </summary>
		public void nastavParam()
		{
			if (jenNeurcKZANeZruseni)
				takJaky = CiselnikyVyber.frmUsKartaBrowse.JakyKartyVracetEnum.JenNeurcKZANeZrus;
			else
			{
				if (jenNezrusene)
					takJaky = CiselnikyVyber.frmUsKartaBrowse.JakyKartyVracetEnum.JenNezrus;
				else
					takJaky = CiselnikyVyber.frmUsKartaBrowse.JakyKartyVracetEnum.Vsechny;
			}
			if (AdditionalParms == null)
				AdditionalParms = new Hashtable ();
			// Clearing first means each call reflects only the current field values, with no
			// leftovers from earlier calls.
			AdditionalParms.Clear ();
			// The warehouse ID is added only when non-empty, and vcetneNeprANeplSkladu only when
			// true. "strom" is always false, and both card flags are always added.
			if (cUsSklad_id != null && cUsSklad_id != "")
				AdditionalParms.Add ("cUsSklad_id", cUsSklad_id);
			if (vcetneNeprANeplSkladu)
				AdditionalParms.Add ("vcetneNeprANeplSkladu", true);
			AdditionalParms.Add ("strom", false);
			AdditionalParms.Add ("jenNeurcKZANeZruseni", jenNeurcKZANeZruseni);
			AdditionalParms.Add ("jenNezrusene", jenNezrusene);
		}

		public string CUsSklad_id
		{
			get
			{
				return cUsSklad_id;
			}
			set
			{
				cUsSklad_id = value;
				nastavParam ();
			}
		}
		public bool JenNeurcKZANeZruseni
		{
			get
			{
				return jenNeurcKZANeZruseni;
			}
			set
			{
				jenNeurcKZANeZruseni = value;
				nastavParam ();
			}
		}
		public bool JenNezrusene
		{
			get
			{
				return jenNezrusene;
			}
			set
			{
				jenNezrusene = value;
				nastavParam ();
			}
		}
		public bool VcetneNeprANeplSkladu
		{
			get
			{
				return vcetneNeprANeplSkladu;
			}
			set
			{
				vcetneNeprANeplSkladu = value;
				nastavParam ();
			}
		}

		#region Proměnné
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts as a freshly generated GUID string. It is non-empty, so from the first
		/// nastavParam call it is sent as cUsSklad_id and passed to the browse form.
		/// </summary>
		private string cUsSklad_id = System.Guid.NewGuid ().ToString ();
		private bool jenNeurcKZANeZruseni = false;
		private bool jenNezrusene = false;
		private bool vcetneNeprANeplSkladu = false;
		/// <summary>
		/// This initial value does not last. The constructor's nastavParam call, with both flags
		/// false, changes it to Vsechny.
		/// </summary>
		private CiselnikyVyber.frmUsKartaBrowse.JakyKartyVracetEnum takJaky
			= CiselnikyVyber.frmUsKartaBrowse.JakyKartyVracetEnum.JenNeurcKZANeZrus;
		#endregion Proměnné

		public CiselnikUsKarta()
		{
			try
			{
				InitializeComponent ();
				// Runs before Init, so AdditionalParms already holds the default parameters when
				// Init loads "cUsSkladoveKartyTreeView".
				nastavParam ();
				KeyField = "id";
				IDProCache = "cUsKarta";
				DisplayField = "nazev";
				DetailField = "nazevSkladu";
				DisplayWidth = 250;
				//přidávám sloupce do popup okna
				AddPopupColumn ("nazev", "Název umístění", 110);
				AddPopupColumn ("nazevNadriz", "Název nadříz. členění", 110);
				AddPopupColumn ("nazevSkladu", "Sklad", 110);
				AddPopupColumn ("kodMJ", "Měrná jednotka", 110);
				// The handler is attached before the " •" caption button is added.
				this.ButtonCaptionPressed += new System.EventHandler(this.CiselnikUsKarta_ButtonPressed);
				this.AddButtonCaption (" •");
				Init ("cUsSkladoveKartyTreeView");

			}
			catch (Exception ex)
			{
				CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}


		private void CiselnikUsKarta_ButtonPressed(object sender, System.EventArgs e)
		{
			// The browse form gets the current warehouse ID and card kind, and is requeried before
			// being shown. Key changes only if the user confirms with OK.
			CiselnikyVyber.frmUsKartaBrowse formUsKarta = new CiselnikyVyber.frmUsKartaBrowse (cUsSklad_id);
			formUsKarta.JakyKartyVracet = takJaky;
			formUsKarta.Requery ();
			if (formUsKarta.ShowAsDialog () == System.Windows.Forms.DialogResult.OK)
				Key = formUsKarta.CUsKarta_id;
		}

		#region Interní správa objektu

		/// <summary>
		/// Použité prostředky se uvolní.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion
	}
}
