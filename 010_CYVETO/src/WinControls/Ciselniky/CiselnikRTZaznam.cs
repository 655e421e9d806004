/*
 * Configures an AvCiselnik lookup over "cRTZaznamCiselnik", cached as "cRTZaznam". It displays
 * cisloDokladu with popis as the detail, and its popup has six columns. Its filter properties
 * CUcetniRok_id, CRTPravomoc_id and PouzeSchvalene keep no fields of their own. They read and
 * write entries in the base's additional parameters under fixed keys, so their values live only in
 * that collection.
 */
using System.ComponentModel;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Zobrazí ciselnik RT zaznamů..
	/// </summary>
	public class CiselnikRTZaznam : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Zobrazí ciselnik RT zaznamů.
		/// </summary>
		public CiselnikRTZaznam()
		{
			// InitializeComponent is never called, so components stays null and Dispose skips it.
			KeyField = "id";
			DisplayField = "cisloDokladu";
			DetailField = "popis";
			AddPopupColumn("cisloDokladu", "Číslo dokladu", 80);
			AddPopupColumn("popis", "Popis", 150);
			AddPopupColumn("cRTPravomoc_kodRozpadu", "Kód rozpadu", 80);
			AddPopupColumn("cRTPravomoc_nazev", "Název rozpadu", 150);
			AddPopupColumn("cStredisko_cislo", "Číslo střediska", 80);
			AddPopupColumn("cStredisko_nazev", "Název střediska", 150);
			IDProCache = "cRTZaznam";
			Init("cRTZaznamCiselnik");
			// The accounting year comes from the current session and is stored after Init has run.
			CUcetniRok_id= Session.Current.CUcetniRok_id;
		}

		/// <summary>
		/// Účetní rok, aplikuje se na účetní období. 
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public DBGuid CUcetniRok_id
		{
			get
			{
				return GetAdditionalParmsValue_DBGuid("cUcetniRok_id");
			}
			set
			{
				SetAdditionalParmsValue_DBGuid("cUcetniRok_id", value);
			}
		}

		/// <summary>
		/// Právomoc, pro kterou se mají zobrazit záznamy.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public DBGuid CRTPravomoc_id
		{
			get
			{
				return GetAdditionalParmsValue_DBGuid("cRTPravomoc_id");
			}
			set
			{
				SetAdditionalParmsValue_DBGuid("cRTPravomoc_id", value);
			}
		}

		/// <summary>
		/// Při true se zobrazí jen schválené RT zázkamy.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool PouzeSchvalene
		{
			get
			{
				// Reads false when AdditionalParms is null or has no "pouzeSchvalene" entry; a
				// stored non-bool value would make the cast throw.
				return (AdditionalParms != null && AdditionalParms.ContainsKey("pouzeSchvalene") && (bool) AdditionalParms["pouzeSchvalene"]);
			}
			set
			{
				// The value is stored through PridejAdditionalParms under the same key the getter
				// reads.
				PridejAdditionalParms("pouzeSchvalene", value);
			}
		}

		/// <summary>
		///  všechny komponenty
		/// </summary>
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

		#region Designer generated code
		/// <summary>
		/// nepoužívá se - designer
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
