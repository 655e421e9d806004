/*
 * A lookup control loaded through "cCiselnikUcetAnal" and cached under "cUcet", displaying
 * cisloUctu with nazevUctu as detail and typed through a regular-expression mask. Its data is
 * steered through the AdditionalParms hashtable. The constructor fixes jenAnalyticke to 0, and the
 * two public methods and CModul_id add the zobrazeniRP, jenSchvalenePravomoce and cModul_id
 * entries. Errors during construction are caught and shown in a message box.
 */
using System;
using System.Collections;
using CYVETO.WinControls.Custom;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikUcetSynt : CYVETO.WinControls.Custom.AvCiselnik , AvICiselnik
	{
		private System.ComponentModel.Container components = null;
		private string cModul_id = null;

		public CiselnikUcetSynt()
		{
			try
			{
				InitializeComponent();
				KeyField		= "id";
				DisplayField	= "cisloUctu" ;
				DetailField		= "nazevUctu";
				IDProCache		= "cUcet";

				// Hashtable.Add throws on an existing key, so an earlier jenAnalyticke entry is
				// removed first, and a missing table is created.
				if (AdditionalParms == null) 
					AdditionalParms = new Hashtable();
				else
				{
					if (AdditionalParms["jenAnalyticke"] != null) AdditionalParms.Remove("jenAnalyticke");
				}
				AdditionalParms.Add("jenAnalyticke",0);


				//Nadefinuj popup okno:
				AddPopupColumn("cisloUctu","Číslo účtu",120);
				AddPopupColumn("stredisko","Středisko",80);
				AddPopupColumn("nazevUctu","Název účtu",150);

				UseMaskBox		= true;
				MaskType        = MaskTypes.Regular;
				// Input is three digits, a space and fourteen digits, for example "123
				// 00000000000001".
				EditMask        = @"\d{3} \d{14}";  
				Blank           = "_";
				SaveLiteral     = true;	
				
				Init			("cCiselnikUcetAnal");
			}
			catch(Exception eConstructor)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " +
					eConstructor.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void NastavPouzeRP (bool pouzeRegenerace)
		{
			// zobrazeniRP is set on every call, to "R" for true and "V" for false, so passing
			// false still adds the parameter.
			string ret = "V";
			if (pouzeRegenerace)
				ret = "R";
			PridejAdditionalParms("zobrazeniRP",ret);
		}

		public void NastavPouzeSchvalenePravomoce()
		{
			PridejAdditionalParms("jenSchvalenePravomoce",1);
		}

		
		[System.ComponentModel.DefaultValue(null)]
		public string CModul_id 
		{
			get
			{
				return cModul_id;
			}		
			set 
			{
				// A null value is ignored, so the field and any existing cModul_id parameter keep
				// their earlier value.
				if (value != null)
				{
					cModul_id = value;

					if (AdditionalParms == null) 
						AdditionalParms = new Hashtable();
					else
					{
						// The old entry is removed first because Hashtable.Add would throw on a
						// duplicate key.
						if (AdditionalParms["cModul_id"] != null) 
							AdditionalParms.Remove("cModul_id");
					}

					AdditionalParms.Add("cModul_id", cModul_id);
				}
				
			}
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
