using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Summary description for frmRWGrid.
	/// </summary>
	public class frmRWGrid : frmOkZrus
	{
		private System.ComponentModel.Container components = null;
		public ISeznamSCudlySeVsemaVlastnostma ObjektProRefresh;
		public AvRWGrid2 Grid;
		public bool WasChanged = false;

		public frmRWGrid()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Grid = new AvRWGrid2();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(170, 9);
            this.btnOK.Visible = true;
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(250, 9);
            this.btnZrus.Visible = true;
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 336);
            this.DolniPanel.Size = new System.Drawing.Size(496, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.Grid});
            this.HorniPanel.Size = new System.Drawing.Size(496, 336);
            this.HorniPanel.TabIndex = 0;
            // 
            // Grid
            // 
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid.Name = "Grid";
            this.Grid.Size = new System.Drawing.Size(496, 336);
            this.Grid.TabIndex = 0;
            // 
            // frmRWGrid
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.HorniPanel,
                                                                          this.DolniPanel});
            this.NadpisNadForm = "Test";
            this.Name = "frmRWGrid";
            this.Size = new System.Drawing.Size(496, 376);
            this.ClosingForm += new System.ComponentModel.CancelEventHandler(this.ulozNastaveni);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Funkce pro přidání nových popisků do gridu
		/// </summary>
		/// <param name="DataPropertyName">Musí být stejne ako je nazvany sloupec v datasetu!</param>
		/// <param name="ColumnName">Jak se bude DataPropertyName jmenovat! (Header), NUTNO MITS ROZDILNE NAZVY</param>
		/// <param name="ReadOnly">Zda se jedna o sloupec, atery je možner editovať, nebo je jenom pro vypis</param>
		/// <param name="ColumnTypeForCell">typ slpoupce, v jake podobe se budou ukladat data</param>
		/// <param name="adp"> Hashtable, kde se ukladaji odkazy na počty znaků za desetinou čárkou v případě datového typu DBDecimal/DBMoney, Decimal.</param>
		public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly, System.Type ColumnTypeForCell, System.Collections.Hashtable adp)
		{
			Grid.AddMetaDataInfo(DataPropertyName, ColumnName, ReadOnly, ColumnTypeForCell, adp);
		}

		/// <summary>
		/// Funkce pro přidání nových popisků do gridu
		/// </summary>
		/// <param name="DataPropertyName">Musí být stejne ako je nazvany sloupec v datasetu!</param>
		/// <param name="ColumnName">Jak se bude DataPropertyName jmenovat! (Header), NUTNO MITS ROZDILNE NAZVY</param>
		/// <param name="ReadOnly">Zda se jedna o sloupec, atery je možner editovať, nebo je jenom pro vypis</param>
		/// <param name="ColumnTypeForCell">typ slpoupce, v jake podobe se budou ukladat data</param>
		public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly, System.Type ColumnTypeForCell)
		{
			Grid.AddMetaDataInfo(DataPropertyName, ColumnName, ReadOnly, ColumnTypeForCell);
		}

		/// <summary>
		/// Funkce pro přidání nových popisků do gridu, podle autoboolean joho nastavi se zneboli dany sloupec zda je readonly nebo nikoliv
		/// </summary>
		/// <param name="DataPropertyName">Musí být stejne ako je nazvany sloupec v datasetu!</param>
		/// <param name="ColumnName">Jak se bude DataPropertyName jmenovat! (Header)</param>
		public void AddMetaDataInfo(string DataPropertyName, string ColumnName)
		{
			Grid.AddMetaDataInfo(DataPropertyName, ColumnName);
		}

		/// <summary>
		/// Pokud true jde označit multi-selection
		/// </summary>
		public bool IsMultiSelect
		{
			get
			{
				return Grid.IsMultiSelect;
			}
			set
			{
				Grid.IsMultiSelect = value;
			}
		}

		/// <summary>
		/// Název objektu ve kterém se ukladají data (pCompCode)
		/// </summary>
		public string SqlObjectName
		{
			get
			{
				return Grid.IdForXML;
			}
			set
			{
				Grid.IdForXML = value;
			}
		}

		/// <summary>
		/// Pokud se typ zobrazených dat, se zkládá z několika tabulek (více klíčů), tak je pro usnadnění ukládání/načítání možnost přiřadit.
		/// </summary>
		public SmallBaseObject BusObjekt
		{
			get
			{
				return Grid.BusObjekt;
			}
			set
			{
				Grid.BusObjekt = value;
			}
		}

		/// <summary>
		/// Pokud true, tak se nepoužívají GUID, které jsou provizoritní(začíny NEW) při ukládání ukládají se jenom metodou Update.
		/// </summary>
		public bool NoveUkladani
		{
			get
			{
				return Grid.NoveUkladani;
			}
			set
			{
				Grid.NoveUkladani = value;
			}
		}

		/// <summary>
		/// Nacte zadanou dt
		/// </summary>
		public void NactiData(System.Data.DataTable dt)
		{
			// The data is set before the stored layout is read, so the layout applies to the
			// loaded columns.
			Grid.SetDataTable(dt);
			Grid.ReadOptionFromXML(Grid.IdForXML);
		}

		public void NactiData(System.Data.DataTable dt, string filter)
		{
			Grid.SetDataTable(dt);
			// The filter goes on after the data is set and before the saved layout is read back.
			Grid.FiltrujSe(filter);
			Grid.ReadOptionFromXML(Grid.IdForXML);
		}

		/// <summary>
		/// Nacte data podle ID (NAZEV objektu v DB lze nastavit prop SqlObjectName).
		/// </summary>
		public void NactiData(string id)
		{
			Grid.Load(id);
			Grid.ReadOptionFromXML(Grid.IdForXML);
		}

		/// <summary>
		/// The grid layout is saved under IdForXML whenever the form closes, whether by OK or by
		/// Cancel.
		/// </summary>
		void ulozNastaveni(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Grid.SaveOptionToXML(Grid.IdForXML);
		}

		public cBaseDataCommunication Bdc
		{
			get
			{
				return Grid.Bdc;
			}
			set
			{
				Grid.Bdc = value;
			}
		}

		protected override void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The change flag is read before SaveNew, since saving may reset it.
				WasChanged = Grid.WasChanged();
				Grid.SaveNew();
				ObjektProRefresh.RefreshDataset();
				Thisform.Close();
			}
			catch (System.Exception ex)
			{
				// Any save or refresh error is reported together with the session ID and login
				// name, and the form is not closed.
				CYVETOFramework.CYVETOErrors.UserErrors(ex,CYVETO.CYVETOFramework.Session.Current.ID,CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
		}

		protected override WinControls.Basic.AvForm sestavForm()
		{
			WinControls.Basic.AvForm t = base.sestavForm();
			// Unlike its base form, the grid window opens in the screen centre and can be resized.
			t.StartPosition = FormStartPosition.CenterScreen;
			t.FormBorderStyle = FormBorderStyle.Sizable;
			return t;
		}
	}
}
