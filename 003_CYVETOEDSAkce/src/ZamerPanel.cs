/*
 * Edits one free-text goal in a multiline text box backed by a DataTable. Nacti loads the table
 * once, adds a deleteRow flag column and shows the first row's cil value. VratBusiness writes the
 * text back into row 0, creating the row if needed, and returns the table only when something
 * changed. Nacti must run first, because VratBusiness works on the table it loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;

using CYVETO.EDS.Base;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;


namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// Summary description for ZamerPanel.
	/// </summary>
	public class ZamerPanel : EDSFormPanel
	{
		private CYVETO.WinControls.Basic.AvTextBox txtZamer;
		private System.Data.DataTable tabulkaProGrid;
		/// <summary>
		/// Makes Nacti load only once. ResetNacteno clears it so the next Nacti reloads the table
		/// and the text.
		/// </summary>
		bool nacteno=false;
		public void ResetNacteno()
		{
			nacteno=false;
		}
	

		public ZamerPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region override metody
		/// <summary>
		/// Metoda Nacti nacita potrebna data pred zobrazenim s pouzitim zavislosti.
		/// </summary>
		public override void Nacti()
		{
			if(nacteno==false) 
			{
				cCil objekt = new cCil(Session.Current.ID);
				tabulkaProGrid = ObjDataZalozek.dataFormu.VratTabulku(objekt.SQLObjectName);
				if(!tabulkaProGrid.Columns.Contains("deleteRow"))
				{	
                    // Added only when missing, with a default of false, so rows created later
                    // start out not flagged for deletion.
                    this.tabulkaProGrid.Columns.Add("deleteRow",typeof(System.Boolean));
                    this.tabulkaProGrid.Columns["deleteRow"].DefaultValue=false;
				}

				if(tabulkaProGrid.Rows.Count > 0)
				{
					this.txtZamer.Text = tabulkaProGrid.Rows[0]["cil"].ToString();
				}

				// Runs after the text is filled, so the loaded value is in place before change
				// handlers are attached.
				this.NastavOnChangeUdalosti(this);
				nacteno=true;
			}
		}

		/// <summary>
		/// Metoda VratBusiness vraci objData (datovy objekt v panelu).
		/// </summary>
		public override T VratBusiness<T>()
		{
			if(typeof(T) != typeof(DataTable))
				throw new Exception("Panel Cíle musí vracet objekt typu DataTable");

			if(Zmeneno)
			{
				// For an empty table, one row is created with sequence number 0 and a new GUID.
				// DataTable matches column names case-insensitively, so "id" finds an ID column.
				if(this.tabulkaProGrid.Rows.Count == 0)
				{
					tabulkaProGrid.Rows.Add(this.tabulkaProGrid.NewRow());
					tabulkaProGrid.Rows[0]["poradoveCislo"]=0;
					tabulkaProGrid.Rows[0]["id"]=System.Guid.NewGuid();
				}
                this.tabulkaProGrid.Rows[0]["deleteRow"]= false;
				tabulkaProGrid.Rows[0]["cil"] = this.txtZamer.Text;
				// Always the same table instance. Null is returned whenever no change was
				// recorded.
				return this.tabulkaProGrid as T;
			}
			else
				return null;
		}

		/// <summary>
		/// Metoda ValidujHodnoty zkontroluje jestli uzivatel vyplnil spravne data.
		/// </summary>
		/// <returns>jestli hodnoty jsou validni </returns>
		public override bool ValidujHodnoty()
		{
			return true;
		}
		#endregion

		#region vestaveny kod
        /// <summary>
        /// Metoda NaplnReportTable plati pouze pro EDS formulare.
        /// </summary>
        public void NaplnReportTable(System.Data.DataTable dt){
          // An empty text adds no row. Otherwise dt must have poradoveCislo and cilek columns.
          if(this.txtZamer.Text.Length > 0)
          {
            DataRow dr = dt.NewRow();
            dr["poradoveCislo"]=0;
            dr["cilek"]=this.txtZamer.Text;
            dt.Rows.Add(dr);
            
          }
        }
		#endregion

        private void InitializeComponent()
        {
            this.txtZamer = new CYVETO.WinControls.Basic.AvTextBox();
            this.SuspendLayout();
            // 
            // txtZamer
            // 
            this.txtZamer.AcceptsReturn = true;
            this.txtZamer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtZamer.Location = new System.Drawing.Point(0, 0);
            this.txtZamer.MaxLength = 8000;
            this.txtZamer.Multiline = true;
            this.txtZamer.Name = "txtZamer";
            this.txtZamer.NenastavovatNahodnouHodnotu = false;
            this.txtZamer.ObjektVyplneneHodnoty = null;
            this.txtZamer.Size = new System.Drawing.Size(581, 150);
            this.txtZamer.TabIndex = 0;
            // 
            // ZamerPanel
            // 
            this.Controls.Add(this.txtZamer);
            this.Name = "ZamerPanel";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
