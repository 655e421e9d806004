/*
 * Declares three code-list selectors on AvCiselnik, each configured wholly in its constructor: the
 * key, display and detail columns, the cache identifier and the popup columns with header and
 * width, after which Init is called with the list's own name. CiselnikVisSkoleni only adds a
 * naming attribute over its base class CiselnikVisSkoleniGen.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Filter;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace CYVETO.WinControls.Ciselniky
{
	#region FaDPHVzorPol
	/// <summary>
	/// CiselnikFaDPHVzorPol - slouží pro výběr řádku vzorku daňového přiznání.
	/// </summary>
	public class CiselnikFaDPHVzorPol : AvCiselnik , AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public CiselnikFaDPHVzorPol()
		{
			InitializeComponent();
			// DisplayWidth is set only for this list; the other two keep what the base class
			// gives.
			DisplayWidth	     = 60;
			KeyField             = "id";
			DisplayField         = "cisloRadku";
			DetailField          = "popisRadku";
			IDProCache           = "cFaDPHVzorPol";
	
			// Each popup column is given as data column, visible header and width, in the order
			// they are listed.
			AddPopupColumn("cisloRadku",  "Číslo řádku", 20);
			AddPopupColumn("popisRadku",  "Popis řádku", 150);
			AddPopupColumn("pocetSloupcu","Počet sloupců", 50);
			AddPopupColumn("vzorec",	 "Vzorec", 20);
			// Init is called last, once keys, fields and columns are all set; its name differs
			// from the IDProCache value above.
			Init("cCiselnikFaDPHVzorPol");
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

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
	}
	#endregion

	#region VisSkoleni
	/// <summary>
	/// CiselnikVisSkoleni - slouží pro výběr Přednášek
	/// </summary>
	[CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("CYVETOCiselniky:CiselnikVisSkoleni")]
	public class CiselnikVisSkoleni : CiselnikVisSkoleniGen
	{
		/// <summary>
		/// Konstruktor.
		/// </summary>
		public CiselnikVisSkoleni()
		{
		}
	}


	/// <summary>
	/// CiselnikVisSkoleni - slouží pro výběr Přednášek
	/// </summary>
	public class CiselnikVisSkoleniGen : AvCiselnik, AvICiselnik
	{
		/// <summary>
		/// Konstruktor.
		/// </summary>
		public CiselnikVisSkoleniGen() : base()
		{
			// Unlike the other two lists, this one has no components container, so it has no
			// Dispose override of its own.
			KeyField   = "id";
			IDProCache = "cVisSkoleni";
			DisplayField ="nazev";
			AddPopupColumn("nazev","Název",80);
			DetailField ="popis";
			AddPopupColumn("popis","popis",80);
			Init("cVisSkoleni");
		}
	}
	#endregion


	#region Zamery
	/// <summary>
	/// CiselnikRTZamerPolozka - slouží pro výběr položek(zakázek) prověřovaených v plánu prověrek
	/// </summary>
	public class CiselnikRTZamerPolozka : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public CiselnikRTZamerPolozka()
		{
			InitializeComponent();
			KeyField   = "id";
			DisplayField = "kodPolozky";
			DetailField = "nazev";
			IDProCache = "cRTZamerPolozka";
			
			AddPopupColumn("kodPolozky","Kód položky",50);
			
			AddPopupColumn("nazev","Popis položky",150);
			Init("cCiselnikRTZamerPolozka");
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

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
	}
	#endregion
}
