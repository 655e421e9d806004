/*
 * A lookup control over "cCiselnikPobocka" rows that can be narrowed by the key of a
 * CiselnikZakazka or CiselnikZakazkaSmlouva. AfterLoad ensures a kodCiselniku column exists, sets
 * it to 0 on repeated ids, caches the table and applies VratRowFilter. When such a lookup calls
 * PrenactiSe, the following happens in order: the key is stored in zakazka_id, the filter is
 * rebuilt, NastavKod1 re-marks repeated ids, and OdfiltrujDuplicity marks the first row of each
 * kodPobocky with 1 and limits the view to marked rows. Key changes are forwarded to
 * CiselnikyKPrenacteni through a handler that is attached once.
 */
using System;
using CYVETO.WinControls.Custom;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikPobocka : AvCiselnik , IZavisleCiselniky, AvICiselnik
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the key received in PrenactiSe. While it is null, VratRowFilter lets through only
		/// rows whose kodCiselniku is 1.
		/// </summary>
		private string zakazka_id		= null;
		/// <summary>
		/// Comma-separated lists built by VratRowFilter from rows of the selected cZakazka_id.
		/// predchudci holds the ids of rows that have a nastupce, and nastupci holds those nastupce
		/// values.
		/// </summary>
		private string nastupci			= null;
		private string predchudci		= null;
		/// <summary>
		/// VratRowFilter first stores its cZakazka_id clause here. NastavKod1 then overwrites it
		/// with the whole view filter, which OdfiltrujDuplicity extends.
		/// </summary>
		private string rowFilter		= null;
		/// <summary>
		/// Keeps this_AfterKeyChangeEvent from being attached again when CiselnikyKPrenacteni is
		/// assigned more than once.
		/// </summary>
		private bool uzSemPriradilUdalost = false;
        /// <summary>
        /// Re-entrancy flag: a PrenactiSe call that arrives while one is already running on this
        /// control does nothing.
        /// </summary>
        private bool uzSePrenacitam = false;
		public CiselnikPobocka() : this(false)
		{
		}

		public CiselnikPobocka(bool aktual)
		{
			try
			{
				InitializeComponent();
				KeyField		= "id";
				DisplayField	= "kodPobocky" ;
				DetailField		= "nazev";
				IDProCache		= "cPobocka";
				Init			("cCiselnikPobocka");
				
				//Nadefinuj popup okno:
				AddPopupColumn("kodPobocky","Kód",80);
				AddPopupColumn("nazev","Název",110);
                AddPopupColumn("ico", "IČ", 100);
                AddPopupColumn("dic", "DIČ", 100);	
                AddPopupColumn("ucet", "Bank.účet", 100);
                AddPopupColumn("ucetIBAN", "Bank.účet IBAN", 100);		
                AddPopupColumn("kodbanky", "Kód banky", 80);						
                AddPopupColumn("specSymbol", "Specifický symbol", 100);						
                AddPopupColumn("adresa", "Adresa", 120);						
				
				PopisekVisible = true;
			}
			catch(Exception eConstructor)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " +
					eConstructor.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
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

		public override string GetIdProAgenduNaCudliku()
		{
			return "OP_PARTNER";
		}

		
		protected override void AfterLoad(System.Data.DataTable table)
		{	
			AvTrace.WriteToTrace("CiselnikPobocka - Begin AfterLoad", this, Session.Current.ID.ToString());

			// Makes sure kodCiselniku exists, so the loops and filters below can read and write it
			// even when the loaded data lacks the column.
			if (table.Columns["kodCiselniku"] == null)
				table.Columns.Add("kodCiselniku", typeof(int));			
		
			DataView dv = new DataView(table);
			// Sorting by id puts equal ids next to each other, and the loop relies on that to spot
			// repeats.
			dv.Sort = "id";

			// A fresh GUID starts as the "previous id", so the first row does not match it. Every
			// later row with the same id as the row before gets kodCiselniku 0; for example, ids
			// A, A, B set only the second A to 0.
			string newGUID = Guid.NewGuid().ToString();
			string id;

			foreach (DataRowView r in dv)
			{	
				id = r["id"].ToString();
				if (newGUID == id)
					if (r["kodCiselniku"].ToString() != "0")
						r["kodCiselniku"] = 0;
				newGUID = id;
			}
			// The processed view becomes CurrentDataView and its table goes into the cache before
			// the default filter is applied.
			this.CurrentDataView = dv;
			this.SetCacheNew(CurrentDataView.Table);
			
			nastavVychoziFiltr();
			AvTrace.WriteToTrace("CiselnikPobocka - End AfterLoad", this, Session.Current.ID.ToString());
		}
		
		private void nastavVychoziFiltr()
		{
			CurrentDataView.RowFilter = VratRowFilter();				
		}
		#region IZavisleCiselniky Members

		private CYVETO.WinControls.Interfaces.IZavisleCiselniky[] ciselnikyKPrenacteni;
		
		private void this_AfterKeyChangeEvent(object sender, string newKey)
		{
			// Dependent lookups are reloaded only while this control is enabled and has a list of
			// them.
			if (this.Enabled && this.ciselnikyKPrenacteni != null)
			{
				foreach(CYVETO.WinControls.Interfaces.IZavisleCiselniky zavislak in this.ciselnikyKPrenacteni)
				{				
					zavislak.PrenactiSe(this);
				}
			}
		}

		public CYVETO.WinControls.Interfaces.IZavisleCiselniky[] CiselnikyKPrenacteni
		{
			get{return this.ciselnikyKPrenacteni;}
			set
			{					
				this.ciselnikyKPrenacteni = value;

				if (value != null && !uzSemPriradilUdalost)
				{
					this.uzSemPriradilUdalost = true;					
					// The handler stays attached once added; setting the array to null later only
					// makes the handler skip its loop.
					this.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this_AfterKeyChangeEvent);
				}
			}
		}

		public void PrenactiSe(CYVETO.WinControls.Interfaces.IZavisleCiselniky zavislak)
		{
            // The flag is cleared at the end of the block, so only calls nested inside this one
            // are skipped.
            if (this.Enabled && !this.uzSePrenacitam)
            {
                this.uzSePrenacitam = true;
                // Callers of any other type leave zakazka_id and the filter unchanged.
                if (zavislak is CiselnikZakazka || zavislak is CiselnikZakazkaSmlouva)
                {
					// The order below matters. The filter is rebuilt first, then NastavKod1 saves
					// it and re-marks repeated ids, then OdfiltrujDuplicity appends its
					// kodCiselniku condition to the saved filter.
					zakazka_id = ((AvCiselnik)zavislak).Key;
					CurrentDataView.RowFilter =  VratRowFilter();								
					NastavKod1(); 
					OdfiltrujDuplicity();
				}
			    this.uzSePrenacitam = false;
            }
		}

		#endregion
		
		public override string VratRowFilter()
		{	
			// The collected state is reset so each call starts afresh. From here on, the local
			// rowFilter hides the field, so the field is reached only as this.rowFilter.
			this.rowFilter = null;
			nastupci = null;
			predchudci = null;
			string rowFilter = base.VratRowFilter();		
			
			if (rowFilter != "") rowFilter += " AND ";

			// With a zakazka_id, the filter is built from cZakazka_id and the nastupce lists.
			// Without one, only rows with kodCiselniku 1 pass, which excludes the repeated ids
			// AfterLoad set to 0.
			if (this.zakazka_id != null)
			{
				this.rowFilter = "cZakazka_id = '" + this.zakazka_id + "' ";

				// The rows of the selected cZakazka_id, taken from a copy of the current table,
				// supply the id and nastupce pairs gathered below.
				DataView zmenenashoda = new DataView(CurrentDataView.Table.Copy(), this.rowFilter, null, DataViewRowState.CurrentRows);
							
				if (zmenenashoda.Count > 0)
				{				
					foreach(DataRowView r in zmenenashoda)
					{
						// Only rows with a non-empty nastupce count. For example, rows (id 5,
						// nastupce 9) and (id 7, nastupce 11) give predchudci "5,7" and nastupci
						// "9,11".
						if (r["nastupce"].ToString() != null && r["nastupce"].ToString() != "")
						{
							predchudci += (predchudci != null) ? "," + r["id"].ToString() : r["id"].ToString();
							nastupci += (nastupci != null) ? "," + r["nastupce"].ToString() : r["nastupce"].ToString();
						}
						else
						{
						}					
					}
				}
				
				rowFilter += this.rowFilter;			
				string[] predchos;
				string id;
				// Each id in predchudci is excluded: the first opens a parenthesis and later ones
				// are joined with AND, with apostrophes stripped. For example, "5,7" appends " AND
				// ( id <> '5'  AND id <> '7'  )".
				if (predchudci != null && predchudci != "")
				{
					predchos = predchudci.Split(',');
					rowFilter += " AND ";

					foreach(string ids in predchos)
					{
						id = ids;
						if (rowFilter.IndexOf(" id <>") > -1)
							rowFilter += string.Format(" AND id <> '{0}' ",id.Replace("'",""));                               
						else                              
							rowFilter += string.Format(" ( id <> '{0}' ",id.Replace("'",""));                               
					}
					rowFilter += " )";
				}

				string[] novehos;
				// The nastupce ids are then let back in with OR in the same way. For example,
				// "9,11" appends " OR  ( id = '9'  OR id = '11'  )".
				if (nastupci != null && nastupci != "")
				{
					novehos = nastupci.Split(',');
					rowFilter += " OR ";
					
					foreach (string ids in novehos)
					{
						id = ids;
						if (rowFilter.IndexOf(" id =") > -1)
							rowFilter += string.Format(" OR id = '{0}' ",id.Replace("'",""));                               
						else                              
							rowFilter += string.Format(" ( id = '{0}' ",id.Replace("'",""));    					  
					}
					rowFilter += " )";
				}

				// When no row matched and no nastupce was found, the cZakazka_id clause is
				// appended a second time.
				if (zmenenashoda.Count == 0 && (nastupci == null || nastupci == ""))
					rowFilter = rowFilter + " and " + this.rowFilter;
			}
			else
				rowFilter += "kodCiselniku = '1'";

			// Unless JsemVeFiltru is set, rows that have a nastupce are hidden, and so are rows
			// whose jednorazovy is not 'N'.
			if (!JsemVeFiltru) rowFilter += " and nastupce is null ";

			if (!JsemVeFiltru)
			{				
				if(rowFilter != "")
					rowFilter += " and jednorazovy='N' ";
				else
					rowFilter += "jednorazovy='N' ";
			}
			return rowFilter;
		}

		private void NastavKod1()
		{
			// Does nothing until a view exists and a zakazka_id has been received.
			if (this.CurrentDataView != null && this.zakazka_id != null)
			{
				// Saves the current full filter in the field, before the swap below, so
				// OdfiltrujDuplicity can build on it.
				rowFilter = CurrentDataView.RowFilter;
				bool bylTamTenKod1 = false;
				// The kodCiselniku = '1' clause is swapped for 66=66 while the loop runs, so the
				// loop also visits rows whose kodCiselniku is not 1. The clause is restored
				// afterwards.
				if (CurrentDataView.RowFilter.IndexOf("kodCiselniku = '1'") != -1)
				{
					bylTamTenKod1 = true;
					CurrentDataView.RowFilter =CurrentDataView.RowFilter.Replace("kodCiselniku = '1'", "66=66");
				}

				// This is the same adjacent-repeat pass as in AfterLoad, but it relies on whatever
				// sort order the view currently has.
				string newGUID = Guid.NewGuid().ToString();
				string id;

				foreach (DataRowView r in CurrentDataView)
				{	
					id = r["id"].ToString();
					if (newGUID == id)
						if (r["kodCiselniku"].ToString() != "0")
							r["kodCiselniku"] = 0;
					newGUID = id;
				}

				if (bylTamTenKod1) CurrentDataView.RowFilter =CurrentDataView.RowFilter.Replace("66=66", "kodCiselniku = '1'");
				// AcceptChanges commits the kodCiselniku edits, so the rows no longer show as
				// modified.
				CurrentDataView.Table.AcceptChanges();
			}
		}

		private void OdfiltrujDuplicity()
		{
			if (CurrentDataView == null || zakazka_id == null) return;
			
			// Sorting by kodPobocky puts equal codes next to each other. The first row of each
			// code gets kodCiselniku 1 and later rows keep their value; for example, codes P1, P1,
			// P2 mark the first P1 and the P2.
			CurrentDataView.Sort = "kodPobocky";

			string newGUID = Guid.NewGuid().ToString();
			foreach (DataRowView r in CurrentDataView)
			{	
				if (newGUID != r["kodPobocky"].ToString())
					r["kodCiselniku"] = 1;
				newGUID = r["kodPobocky"].ToString();
			}
			
			CurrentDataView.Table.AcceptChanges();
			// Extends the filter NastavKod1 saved with kodCiselniku = '1', so only rows marked by
			// the loop or already holding 1 remain.
			CurrentDataView.RowFilter = rowFilter + " AND kodCiselniku = '1'";	
		}
		
	}
}
