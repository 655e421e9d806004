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
	/// Číselník řádků objednávky, ze kterého lze vybrat konkrétní řádek, kterého se týkají předkontace a rozpisy čerpání.
	/// Pouze v režimu editace nebo prohlížení.
	/// </summary>
	public class CiselnikRadkyOBJ : AvCiselnik, AvICiselnik,CiselnikRTPravomoc.ICRTRozpisCerpani_id
	{
		// vlastnost akce předaná formuláři
		private string akce = "VIEW";
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Akce
		{
			// Only the exact, case-sensitive value "ADD" narrows the rows. Every other value
			// behaves like the default "VIEW".
			get{return akce;}
			set{akce=value;}
		}

		// objednávka
		private string cObjednavka_id = null;
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CObjednavka_id
		{
			get{return cObjednavka_id ;}
			set
			{
				cObjednavka_id=value;
				// A null value removes the parameter instead of sending it empty, so no
				// cObjednavka_id is passed to the load.
				if (value != null) PridejAdditionalParms("cObjednavka_id",value); else SmazAdditionalParms("cObjednavka_id") ;
			}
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

		public CiselnikRadkyOBJ()
		{
			try
			{
				InitializeComponent();
				KeyField = "id"; 
				DisplayField = "cisloRadku";
				DetailField = "predmet";
				IDProCache = "cObjednavkaRadek";				
				AddPopupColumn("cisloRadku","Číslo řádku",20);
				AddPopupColumn("predmet","Předmet",100);
				AddPopupColumn("castka","Částka",50);
				AddPopupColumn("sazba","Sazba DPH",50);
				AddPopupColumn("castkaCM","Částka v měně",50);

				Init("cCiselnikOBJ");
		   }
			catch (System.Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ex.Message,"Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected override void AfterLoad(DataTable table)
		{
			// The filter is recomputed after each load, so setting Akce takes effect only with the
			// next load.
			CurrentDataView.RowFilter = RowFilter();	
		}

		// funkce vrací řetězec s podmínkou, kterou je potřeba k filtraci odpovídající dat, v závislosti na vlastnosti Akce
		public string RowFilter()
		{
			// For example, "ADD" with an empty base filter gives " predkontace_stav > -1", and
			// with "x=1" it gives "x=1 AND predkontace_stav > -1".
			string ret = base.VratRowFilter();

			// při přidávání lze navázat pouze na doklady s předkontací ve stavu 'NEHOTOVO' nebo 'HOTOVO'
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
			// CiselnikRadkyOBJ
			// 
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
