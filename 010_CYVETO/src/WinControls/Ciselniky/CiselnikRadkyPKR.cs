using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník řádků pokladního dokladu, ze kterého lze vybrat konkrétní řádek, kterého se týkají předkontace a rozpisy čerpání.
	///  Pouze v režimu editace nebo prohlížení.
	/// </summary>
	public class CiselnikRadkyPKR : AvCiselnik, AvICiselnik,CiselnikRTPravomoc.ICRTRozpisCerpani_id
	{
		// vlastnost ID platebního kalendáře (ICPK)
		private string cPlatebniKalendar_id = null;
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CPlatebniKalendar_id
		{
			get{return cPlatebniKalendar_id;}
			set
			{ 
				cPlatebniKalendar_id=value;
				// A null value removes the parameter instead of sending it empty, so no
				// cPlatebniKalendar_id is passed to the load.
				if (value != null)	PridejAdditionalParms("cPlatebniKalendar_id",value); else SmazAdditionalParms("cPlatebniKalendar_id");
			}
		}
		// Akce
		private string akce = "VIEW";	
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Akce
		{
			// Only the exact, case-sensitive value "ADD" changes the filter. Any other value,
			// including the default "VIEW", leaves the base filter as it is.
			get{return akce;}
			set{akce=value;}
		}

		// CRTRozpisCerpani_id - "povinná vlastnost" (tj. v aplikaci se musí nastavit na ID ZuRozpisCerpani předaný do konstruktoru ve formuláři)
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DBGuid CRTRozpisCerpani_id
		{
			// The value is kept in the additional parameters, not in a field of this class.
			set{SetAdditionalParmsValue_DBGuid("cRTRozpisCerpani_id",value);}
			get{return GetAdditionalParmsValue_DBGuid("cRTRozpisCerpani_id");}
		}

		private System.ComponentModel.Container components = null;

		public CiselnikRadkyPKR()
		{
			try
			{
				InitializeComponent();
				KeyField = "id"; 
				DisplayField = "cisloRadku";
				DetailField = "datumSplatnostiZobr";
				IDProCache = "cUcDoklad";				
				AddPopupColumn("cisloRadku","Číslo řádku",20);
				AddPopupColumn("datumSplatnostiZobr","Datum splatnosti",30);
				AddPopupColumn("castka","Částka",50);
				AddPopupColumn("sazba","Sazba DPH",50);

				Init("cCiselnikPKR");
		   }
			catch (System.Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ex.Message,"Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected override void AfterLoad(DataTable table)
		{
			// The filter is rebuilt from the current Akce after each load. Changing Akce alone
			// does not refilter rows until the next load.
			CurrentDataView.RowFilter = RowFilter();	
		}

		// funkce vrací řetězec s podmínkou, kterou je potřeba k filtraci odpovídající dat, v závislosti na vlastnosti Akce
		public string RowFilter()
		{
			// For example, with Akce "ADD" a base filter "a=1" becomes "a=1 AND predkontace_stav >
			// -1". An empty base filter becomes " predkontace_stav > -1".
			string ret = base.VratRowFilter();

			// při přidávání lze navázat pouze na doklady s předkontací ve stavu NEHOTOVO nebo HOTOVO
			if (akce.Equals("ADD"))
			{
				if (ret != "") ret +=" AND predkontace_stav > -1" ; else ret += " predkontace_stav > -1" ;
			}
			
			return ret;

		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// CiselnikRadkyPKR
			// 
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
