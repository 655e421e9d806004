/*
 * Extends the DevExpress grid control with an entry in KontrolaPameti keyed by a per-instance
 * GUID, a default GridView that picks cell alignment from the column data type, and helpers for
 * numeric display formats. The constructor registers the instance, then either uses a view
 * supplied by the caller or builds its own. Only the view it builds itself gets the alignment
 * handler. OdstranSiObjekty detaches the data source and view and disposes the built view, and
 * Dispose removes the registry entry. The three alignment settings are static, so one change
 * affects every instance that uses the default view.
 */
namespace CYVETO.WinControls.Basic
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	using System.ComponentModel.Design;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.Data;

	/// <summary>
	/// Summary description for AvGrid.
	/// </summary>
	public class AvGrid : DevExpress.XtraGrid.GridControl, CYVETO.CYVETOFramework.IKontrolaPameti, CYVETO.CYVETOFramework.IOdstranSiObjekty
	{
		DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository1;
		DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		
		///<summary>Použij pokud sis vyrobil vlastní View pro GridControl</summary> 
		///<param name="gridView"> Pokud se předá prázdnej objekt tak se vytvoří defaultní.</param>
		public AvGrid():this(null)
		{
			
		}
		#region CYVETOFramework interface
		/// <summary>
		/// Field initializers run before the constructor body, so this GUID exists by the time the
		/// constructor registers it. It is the key for every later KontrolaPameti call on this
		/// instance.
		/// </summary>
		string guid = System.Guid.NewGuid().ToString();

		/// <summary>
		/// A non-null gridView becomes MainView as it is, and initMyGridView is skipped. gridView1
		/// then stays null, so there is no alignment handler and no borderless default editor, and
		/// OdstranSiObjekty skips its view-specific steps.
		/// </summary>
		public AvGrid(GridView gridView)
		{
			// Registers with the fixed description "AvGrid ". NastavNazevProKontroluPameti later
			// rewrites this description, and Dispose removes the entry.
			CYVETOFramework.KontrolaPameti.ZapisObjektDoTabulky(this.guid, "AvGrid ");
			this.InitializeComponent();
			if(gridView != null)
				this.MainView = gridView;
			else
				this.initMyGridView();
			this.ForeColor = System.Drawing.Color.Blue;
		}
		void initMyGridView()
		{

			this.gridView1 = new GridView();
			this.persistentRepository1 = new PersistentRepository();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			// The borderless, non-focusable text editor goes into the repository that is set as
			// ExternalRepository, and it also serves as the view's DefaultEdit for cells.
			this.persistentRepository1.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemTextEdit1 });
			this.repositoryItemTextEdit1.AllowFocused = false;
			this.repositoryItemTextEdit1.AutoHeight = false;
			this.repositoryItemTextEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.gridView1.DefaultEdit = this.repositoryItemTextEdit1;
			this.gridView1.GroupPanelText = "K seskupení podle sloupce přetáhni myší hlavičku sloupce sem";
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			// Only this self-built view gets the alignment handler. Callers who pass their own
			// view keep the grid's own alignment.
			this.gridView1.RowCellDefaultAlignment +=new DevExpress.XtraGrid.Views.Base.RowCellAlignmentEventHandler(gridView1_RowCellDefaultAlignment);
			this.MainView = this.gridView1;
			this.ExternalRepository = this.persistentRepository1;
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();



		}

		/// <summary>
		/// Set at the start of OdstranSiObjekty and never reset, so OdstranSiObjektyVolano reports
		/// true after the first call even if the cleanup throws.
		/// </summary>
		private bool odstranSiObjektyVolano = false;
		/// <summary>
		/// Uvolní veškeou paměť co může
		/// </summary>
		public virtual void OdstranSiObjekty() 
		{
			this.odstranSiObjektyVolano = true;
			try
			{
				// A new delegate built from the same method and target compares equal to the one
				// added in initMyGridView, so this removes that handler.
				if(this.gridView1 != null)
					this.gridView1.RowCellDefaultAlignment -= new DevExpress.XtraGrid.Views.Base.RowCellAlignmentEventHandler(gridView1_RowCellDefaultAlignment);

				// The data source and main view are cleared before the view is disposed, so the
				// grid no longer refers to it.
				this.DataSource = null;
				this.MainView = null;
			} 
				//Generic catch 
			catch(Exception ex) 
			{
				CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
			
			// This is a separate try block, so a failure while detaching above is logged and
			// disposal of gridView1 is still attempted.
			try
			{
				if (this.gridView1 != null)
				{
					this.gridView1.Dispose();
					// Nulling the field makes a repeated call skip both gridView1 branches.
					this.gridView1 = null;
				}
			} //Generic catch 
			catch(Exception ex) 
			{
				CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
		}

		public bool OdstranSiObjektyVolano
		{
			get
			{
				return odstranSiObjektyVolano;
			}
		}
		#endregion

		/// <summary>
		/// </summary>
		/// <param name="uid">Unikátní id podle kterého se vám budou v poli OPISU nalézat prvky objektu!. </param>
		public void NastavNazevProKontroluPameti(string uid)
		{
			try
			{
				Control t = this.Parent;
				string nn = this.Name;
				// Walks up the Parent chain and puts each name in front. For example, grid "g1" in
				// panel "p" on form "f" gives "f.p.g1", which is stored as "AvGrid | uid |
				// f.p.g1".
				while (t != null)
				{
					nn = t.Name + "." + nn;
					t = t.Parent;
				}
				CYVETOFramework.KontrolaPameti.ObnovPopisVTabulce(this.guid, "AvGrid | " + uid + " | " + nn);
			}
				//Generic catch 
			catch(System.Exception ex) 
			{
				// Errors are shown only when JsemNaProseku returns true; otherwise they are
				// swallowed.
				if (CYVETOFramework.Enviroment.JsemNaProseku())
					CYVETOFramework.CYVETOErrors.UserErrors(ex);
			}
		}

		protected override void Dispose( bool disposing )
		{
			// Runs whether disposing is true or false, and removes the registry entry before base
			// disposal.
			CYVETOFramework.KontrolaPameti.OdmazniObjektZTabulky(this.guid);

			base.Dispose (disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.Name = "AvGrid";
			this.Size = new System.Drawing.Size(296, 248);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion
		/// <summary>
		/// Internal wrapper that lets code in the same assembly raise the protected
		/// RaiseDataSourceChanged.
		/// </summary>
		internal void RaiseDataSourceChanged2()
		{
			this.RaiseDataSourceChanged();
		}

		/// <summary>
		/// Public wrapper that lets outside code push a mouse-down through the protected
		/// OnMouseDown.
		/// </summary>
		public void VyvolejOnMouseDown(System.Windows.Forms.MouseEventArgs ev )
		{
			this.OnMouseDown(ev);
		}

		/// <summary>
		/// Static, so it is shared by every AvGrid. The alignment handler reads it each time it
		/// runs.
		/// </summary>
		private static System.Windows.Forms.HorizontalAlignment zarovnaniTextu = System.Windows.Forms.HorizontalAlignment.Left;
		/// <summary>
		/// Zarovnani textu v bunkach sloupce
		/// </summary>
		public static System.Windows.Forms.HorizontalAlignment ZarovnaniTextu
		{
			get
			{
				return zarovnaniTextu;
			}
			set
			{
				zarovnaniTextu = value;
			}
		}
		/// <summary>
		/// Zarovnani čísel v bunkach sloupce
		/// </summary>
		public static System.Windows.Forms.HorizontalAlignment zarovnaniCisel = System.Windows.Forms.HorizontalAlignment.Right;
		public static System.Windows.Forms.HorizontalAlignment ZarovnaniCisel
		{
			get
			{
				return zarovnaniCisel;
			}
			set
			{
				zarovnaniCisel = value;
			}
		}
		/// <summary>
		/// Zarovnani datumu v bunkach sloupce
		/// </summary>
		public static System.Windows.Forms.HorizontalAlignment zarovnaniDatumu = System.Windows.Forms.HorizontalAlignment.Right;
		public static System.Windows.Forms.HorizontalAlignment ZarovnaniDatumu
		{
			get
			{
				return zarovnaniDatumu;
			}
			set
			{
				zarovnaniDatumu = value;
			}
		}

		/// <summary>
		/// Hendluje se zarovnání všech sloupců datagridu ve všech usercontrolech a to podle dat.
		/// Pokud datová část nemá zarovnání podle datového typu tak se použijí defaultíí hodnoty.
		/// </summary>
		private void gridView1_RowCellDefaultAlignment(object sender, DevExpress.XtraGrid.Views.Base.RowCellAlignmentEventArgs e)
		{
			// Matches on the full type name. Types not named in the three checks, such as Boolean
			// or Single, leave e.HorzAlignment untouched. With the default settings, a string
			// column gets Near, while Int32 and DateTime columns get Far.
			if(e.Column.ColumnType.ToString() == "System.String")
			{
				switch (zarovnaniTextu)
				{
					case HorizontalAlignment.Right:
						e.HorzAlignment = DevExpress.Utils.HorzAlignment.Far;
						break;
					case HorizontalAlignment.Center:
						e.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
						break;
					// Left, and any value other than Right or Center, gives Near.
					default:
						e.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
						break;
				}
			}
			if(
				e.Column.ColumnType.ToString() == "System.Byte" ||
				e.Column.ColumnType.ToString() == "System.Decimal" ||
				e.Column.ColumnType.ToString() == "System.Double" ||
				e.Column.ColumnType.ToString() == "System.Int16" ||
				e.Column.ColumnType.ToString() == "System.Int32" ||
				e.Column.ColumnType.ToString() == "System.Int64" )
			{
				switch (zarovnaniCisel)
				{
					case HorizontalAlignment.Left:
						e.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
						break;
					case HorizontalAlignment.Center:
						e.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
						break;
					// Right, the default for numbers, lands here and gives Far.
					default:
						e.HorzAlignment = DevExpress.Utils.HorzAlignment.Far;
						break;
				}
			}

			if(e.Column.ColumnType.ToString() == "System.DateTime")
			{
				switch (zarovnaniDatumu)
				{
					case HorizontalAlignment.Left:
						e.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
						break;
					case HorizontalAlignment.Center:
						e.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
						break;
					default:
						e.HorzAlignment = DevExpress.Utils.HorzAlignment.Far;
						break;
				}
			}
		}

		/// <summary>
		/// Stays null until the first SetColumnNumericFormat call, so SeznamJinychNumericFormat can
		/// return null.
		/// </summary>
		private System.Collections.Hashtable seznamJinychNumericFormat;

		public System.Collections.Hashtable SeznamJinychNumericFormat
		{
			get
			{
				return this.seznamJinychNumericFormat;
			}
		}
		/// <summary>
		/// Nastavit jiný formát vypisu čísel
		/// </summary>
		/// <param name="pocetDesetin">Pokud 0 nastaví se nativní formát</param>
		public void SetColumnNumericFormat(string nazevSloupce, int pocetDesetin, DevExpress.XtraGrid.Views.Grid.GridView gridView)
		{
			// The existing key is removed before Add because Hashtable.Add throws on a duplicate
			// key, so the last decimal count set for a column wins. The entry is stored even when
			// gridView has no such column.
			if (this.seznamJinychNumericFormat == null)
				this.seznamJinychNumericFormat = new Hashtable();
			if (this.seznamJinychNumericFormat.Contains(nazevSloupce))
				this.seznamJinychNumericFormat.Remove(nazevSloupce);
			this.seznamJinychNumericFormat.Add(nazevSloupce, pocetDesetin);

			DevExpress.XtraGrid.Columns.GridColumn gColumn = gridView.Columns[nazevSloupce];
			if (gColumn != null)
			{
			    //Zpracování formátu čísla
				string ourFormat = "0".PadLeft(pocetDesetin, '0');
				// ourFormat is pocetDesetin zeros; for example 3 gives "000", making the format "#
				// ### ### ### ### ##0.000". A negative count makes PadLeft throw after the table
				// entry is already stored. With 0, the string keeps the trailing point and no
				// decimal digits are appended.
				gColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				gColumn.DisplayFormat.FormatString = "# ### ### ### ### ##0.";
				if (pocetDesetin > 0)
				{
					gColumn.DisplayFormat.FormatString += ourFormat;
					// Only summary formats that contain "0.00" change. With 3 decimals, "Σ
					// {0:...##0.00}" from GetColumnFormatString becomes "Σ {0:...##0.000}".
					if (gColumn.SummaryItem != null)
						gColumn.SummaryItem.DisplayFormat = gColumn.SummaryItem.DisplayFormat.Replace("0.00", "0." + ourFormat);
				}
			}
		}

		/// <summary>
		/// Returns a two-decimal composite format for Numeric columns and an integer format for any
		/// other format type. Decimal counts set through SetColumnNumericFormat are not consulted.
		/// </summary>
		public static string GetColumnFormatString(DevExpress.XtraGrid.Columns.GridColumn gColumn)
		{
			if (gColumn.DisplayFormat.FormatType == DevExpress.Utils.FormatType.Numeric)
				return "{0:# ### ### ### ### ##0.00}";
			else
				return "{0:# ### ### ### ### ##0}";		   
		}

		/// <summary>
		/// Tato přetížená verze METODY pojme i stringy z metody gridview.Column.String
		/// Funkce vrací format-string pro enhancovací metody (gridview.Column.Summary.Add apod.) pro daný type.
		/// </summary>
		public static string GetColumnFormatString(DevExpress.XtraGrid.Columns.GridColumn gColumn, DevExpress.Data.SummaryItemType type)
		{
			// Puts a symbol or word in front of the column format for each summary type. Count and
			// None replace the format entirely, and types not in the switch return the column
			// format unchanged.
			string s = GetColumnFormatString(gColumn);
			switch (type)
			{
				case DevExpress.Data.SummaryItemType.Sum:
					s = "Σ " + s;
					break;
				case DevExpress.Data.SummaryItemType.Min:
					s = "Min " + s;
					break;
				case DevExpress.Data.SummaryItemType.Max:
					s = "Max " + s;
					break;
				case DevExpress.Data.SummaryItemType.Count:
					s = "Počet {0}";
					break;
				case DevExpress.Data.SummaryItemType.Average:
					s = "Ø " + s;
					break;
				case DevExpress.Data.SummaryItemType.None:
					s = "none";
					break;
			}

			return s;
		}
	}
}
