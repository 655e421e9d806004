using System;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník druhů pokladních dokladů
	/// </summary>
	public class CiselnikDruhPoDokladu : AvCiselnik, AvICiselnik
	{
		private string seznam;
		private System.ComponentModel.Container components = null;

		public CiselnikDruhPoDokladu()
		{

			try
			{
				InitializeComponent();
				KeyField = "id"; 
				DisplayField = "kodDruhu";
				DetailField = "popisDruhu";
				// Until PouzePovoleneDoklady is called, WHEre is just " 1=1 ", so every document
				// type is offered.
				sestavWhere();
				AddPopupColumn("kodDruhu","Kód",30);
				AddPopupColumn("popisDruhu","Název druhu",150);
				AddPopupColumn("typDruhu","P/V",10);
				DisplayWidth = 70;
				Init("cDruhPoDokladu");
			}
			catch (System.Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ex.Message,"Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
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
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// CiselnikDruhPoDokladu
			//
			components = new System.ComponentModel.Container();
		}
		#endregion

		private bool pouzePovoleneDoklady = false;

		/// <summary>
		/// Metoda slouží k tomu, aby se v číselníku druhů pokladních dokladů nabízely pouze povolené druhy dokladů.
		/// U aplikace MultiTerminal se metodou GeneralDataTypes.GetPermittedCDruhPoDokladu_ids() načte pole seznamu povolených
		/// druhů dokladů pro klienta a předá se v parametru metodě PouzePovoleneDoklady().
		/// </summary>
		/// <param name="seznamID">pole s ID druhů dokladů</param>
		public void PouzePovoleneDoklady(string[] seznamID)
		{
			// Only the first call has any effect. Later calls with a different list are ignored.
			if (!pouzePovoleneDoklady)
			{
				pouzePovoleneDoklady = true;
				seznam = "";
				if (seznamID != null)
				{
					// Each ID is followed by "|". For example, {"A","B"} gives "A|B|".
					for (int i=0; i<seznamID.Length; i++) seznam += seznamID[i] + "|";
				}
				
				// poznámka: v případě klienta si MT zajistí, aby klient mohl pokladní doklad provést.
				// v případě Pokladna (klient), když se pracuje jen se stránkou Pokladna by se mohla objevit skutečnost, že uživatel nemá
				// ani jeden druh dokladu povolen a musí se tedy odhlásit. 
				if (seznam.Length==0) throw new CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException("Uživatel nemá žádné povolené druhy pokladních dokladů. Zkuste se znovu přihlásit na pokladnu.");
				sestavWhere();
				RefreshDataSet();
			}
			
		}

		// v případě že mají být nabízeny pouze povolené druhy infpka, konstruuje se v parametru seznam id povolených dokladů,
		// např. MT načítá pole id ze služby GeneralDataTypes.GetPermittedCDruhInfoPoDokladu_ids(), 
		// a poté je z nich v Kancelář vytvořen v metodě PouzePovoleneDoklady seznam podmínky where.
		private void sestavWhere()
		{
			WHEre = " 1=1 ";
			// A row passes when the text of its ID appears anywhere in the list. Quotes are
			// doubled so the list stays a single SQL literal.
			if (pouzePovoleneDoklady) WHEre += " and '"+seznam.Replace("'", "''") +"' like '%'+cast(DR.id as varchar(36))+'%'";
		}
	}
}
