namespace CYVETO.WinControls.Ciselniky
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.Custom;
	using CYVETO.CYVETOFramework;
	using CYVETO.CYVETOFramework.Security;
	using CYVETO.WinControls.Interfaces;
	using CYVETO.Sys;

	/// <summary>
	/// Drop-down list of entries keyed by cislo and shown by nazev, with an optional extra row
	/// filter.
	/// </summary>
	public class DDCisObecneDisp : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private string rowFilter = null; /// <summary>Filter, který se má aplikovat na získané Data</summary>

		/// <summary>
		/// Konstruktor bez parametrů
		/// </summary>
		public DDCisObecneDisp()
		{
			//Tato volaní jsou vyžadována návrhářem.
			InitializeComponent();
			this.Aktual=true;
			this.KeyField = "cislo";
			this.DisplayField = "nazev";
			this.DetailField = "";

			this.AddPopupColumn("nazev","Název",70);

			this.Init("cObDispCiselnik");
		}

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

		/// <summary> 
		/// Požadovaná metoda pro podporu návrháře - neměňte 
		/// obsah této metody v editoru kódu.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		/// <summary>Přidá další FilterString, aplikovaný na obsah datatable - lze použít pouze před aplikováním ostatních atributů</summary>
		public void NastaRowFilter (string rowFilter)
		{
			this.rowFilter = rowFilter;
			// Applies at once if a view already exists; otherwise VratRowFilter supplies it when
			// the view is built.
			if(this.CurrentDataView != null)
				this.CurrentDataView.RowFilter = this.VratRowFilter();
		}

		/// <summary>Metoda která doplní další filter</summary>
		public override string VratRowFilter ()
		{
			string result = base.VratRowFilter();
			// The extra filter is appended when the base filter is non-empty; with an empty
			// base filter it is used alone. Example: base "a=1" and filter "b=2" give "a=1 and
			// (b=2)".
			if(!String.IsNullOrEmpty(this.rowFilter))
				result = String.IsNullOrEmpty(result) ? this.rowFilter : result + " and (" + this.rowFilter + ")";
			return result;
		}

	}
}
