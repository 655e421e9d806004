/*
 * Defines a single-row-per-goal grid whose rows carry a generated GUID ID and a sequence number,
 * with confirmation before deletion. PridatRadek numbers a new row from the current row count and
 * moves the cursor to the count after adding. createTable builds a three-column table named Cil,
 * and createMapping sets captions for two of those columns.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;
using CYVETO.WinControls.Basic;

namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// Zde popište grid. Má za úkol dědit AvStandardGrid.
	/// </summary>
	public class GridZamer : CYVETO.EDS.Base.GridPredek
	{
		System.Data.DataTable tabulkaProGrid;


		public GridZamer(){
			InitializeComponent();

		}



		#region nedotýkat
		//Metoda SmazatRadek odstraňuje a nahrazuje vstavenou funkci v AvStandardGrid.
		public override void SmazatRadek()
		{
			// Nothing happens unless the user answers Yes.
			if(AvMessageBox.Show("Opravdu chcete vybraný záznam zrušit ?", "Záměr",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
			{
				if(this.CurrentDataRow!=null)
				{
					this.smazatRadek();
				}
				// Runs after every confirmed answer, even when no row was selected.
				this.CurrentRowNumber=0;
			}
		}
		//metoda ValidateAll
		public override bool ValidateAll(ref System.Text.StringBuilder protokol){
			// Succeeds only when the messages already collected are empty; this override adds none
			// of its own.
			return protokol.Length==0;
		}
		//metoda PridatRadek
		public override void PridatRadek()

		{
			System.Data.DataRow NewRow = this.GetDataTable().NewRow();
			NewRow["ID"] = System.Guid.NewGuid().ToString();
			// Taken before the Add, so with two rows the new row gets 3.
			NewRow["poradoveCislo"] = GetDataTable().Rows.Count+1;
			this.GetDataTable().Rows.Add(NewRow);
			// Counted after the Add, so adding to two rows sets it to 3.
			this.CurrentRowNumber=this.GetDataTable().Rows.Count;
		}

		private void createTable() {
			tabulkaProGrid = null;
			tabulkaProGrid = new System.Data.DataTable("Cil");
			tabulkaProGrid.Columns.Add("poradoveCislo",typeof(int));
			tabulkaProGrid.Columns.Add("cil",typeof(string));
			tabulkaProGrid.Columns.Add("ID");
		}	

		//metoda createMapping
		protected void createMapping()
		{
			this.AddMetaDataInfo("poradoveCislo","Číslo řádku",true,null,150,150);
			this.AddMetaDataInfo("cil","Cíl",false,null);
			
		}		

		#endregion


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GridZamer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.IsMultiSelect = false;
            this.Name = "GridZamer";
            this.ResumeLayout(false);

        }
	}
}
