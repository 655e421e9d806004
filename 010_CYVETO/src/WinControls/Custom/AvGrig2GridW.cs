/*
 * Pairs a read-only left grid with an editable right grid. The user moves rows between them with
 * the buttons or by double-clicking, and SelectDataChange is raised after each attempt.
 * SetSQLObjectNames must come first, because it creates the two DataProSeznam sources that
 * NactiData and the layout save and restore depend on. A move copies the selected rows into the
 * target table and deletes the source rows that share the primary key. The resulting row states of
 * the right table drive IsDataChanged and PreSave, which splits them into inserted, deleted and
 * modified sets for a subclass Save. Column layout is stored under a key built from both SQL
 * object names.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
	public class AvGrig2GridW : System.Windows.Forms.UserControl
	{
		#region Controls vars

		private CYVETO.WinControls.Basic.AvPanel panelLeft;
		private AvROGrid gridLeft;
		public AvRWGrid gridRight;
		private CYVETO.WinControls.Basic.AvButton btnR2L;
		private CYVETO.WinControls.Basic.AvButton btnL2R;
		private CYVETO.WinControls.Basic.AvSplitter splitter1;
		private CYVETO.WinControls.Basic.AvPanel panelRight;
		#endregion

		/// <summary>
		/// Selects which side RoztahovatPanel stretches; only Pravy has an effect.
		/// </summary>
		public enum Panel
		{
			Levy,
			Pravy
		}

		public delegate void EventHandlerPanelDataChange();
		private EventHandlerPanelDataChange selectDataChange;

		/// <summary>
		/// These stay null until SetSQLObjectNames runs. Left2Right and Right2Left call
		/// SaveOptionToXML, which dereferences both, so no move can happen before that call.
		/// </summary>
		protected DataProSeznam sezLeft = null;
		protected DataProSeznam sezRight = null;

		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Read only by the uid overloads of Left2RightAfter and Right2LeftAfter.
		/// </summary>
		private bool loadOnChange = true;
		/// <summary>
		/// Used by Source2Target and PreSave to match rows between tables.
		/// </summary>
		private string primaryKeyName = "id";
		private string leftSQLName = "";
		private string rightSQLName = "";

		private bool isMultiSelect = false;
		private bool groupingEnabled = false;
		/// <summary>
		/// Current row indexes saved by the Before methods and restored by the After methods, so
		/// the cursor stays in place after rebinding.
		/// </summary>
		private int crLeft = 0;
		private int crRight = 0;

		public AvGrig2GridW()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.panelLeft = new CYVETO.WinControls.Basic.AvPanel();
			this.gridLeft = new AvROGrid();
			this.btnL2R = new CYVETO.WinControls.Basic.AvButton();
			this.gridRight = new AvRWGrid();
			this.panelRight = new CYVETO.WinControls.Basic.AvPanel();
			this.btnR2L = new CYVETO.WinControls.Basic.AvButton();
			this.splitter1 = new CYVETO.WinControls.Basic.AvSplitter();
			this.panelLeft.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelLeft
			// 
			this.panelLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.gridLeft,
																					this.btnL2R});
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(342, 368);
			this.panelLeft.TabIndex = 0;
			// 
			// gridLeft
			// 
			this.gridLeft.CheckBoxColumns = null;
			this.gridLeft.ColorStyles = null;
			this.gridLeft.CurrentRowNumber = -1;
			this.gridLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridLeft.GroupingEnabled = false;
			this.gridLeft.GuidProPravo = null;
			this.gridLeft.GuidProText = null;
			this.gridLeft.IDIdentifier = null;
			this.gridLeft.Location = new System.Drawing.Point(0, 24);
			this.gridLeft.Name = "gridLeft";
			this.gridLeft.Size = new System.Drawing.Size(342, 344);
			this.gridLeft.TabIndex = 0;
			this.gridLeft.DoubleClick += new System.EventHandler(this.gridLeft_DoubleClick);
			// 
			// btnL2R
			// 
			this.btnL2R.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnL2R.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnL2R.Name = "btnL2R";
			this.btnL2R.Size = new System.Drawing.Size(342, 24);
			this.btnL2R.TabIndex = 1;
			this.btnL2R.Text = "Přidej     >";
			this.btnL2R.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnL2R.Click += new System.EventHandler(this.btnL2R_Click);
			// 
			// gridRight
			// 
			this.gridRight.CheckBoxColumns = null;
			this.gridRight.ColorStyles = null;
			this.gridRight.CurrentRowNumber = -1;
			this.gridRight.DBReadOnlyColumns = null;
			this.gridRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridRight.GuidProPravo = null;
			this.gridRight.GuidProText = null;
			this.gridRight.IDIdentifier = null;
			this.gridRight.Location = new System.Drawing.Point(0, 24);
			this.gridRight.Name = "gridRight";
			this.gridRight.ReadOnlyColumns = null;
			this.gridRight.Size = new System.Drawing.Size(346, 344);
			this.gridRight.SqlObjectName = null;
			this.gridRight.TabIndex = 0;
			this.gridRight.DoubleClick += new System.EventHandler(this.gridRight_DoubleClick);
			// 
			// panelRight
			// 
			this.panelRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.gridRight,
																					 this.btnR2L});
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRight.Location = new System.Drawing.Point(350, 0);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(346, 368);
			this.panelRight.TabIndex = 1;
			// 
			// btnR2L
			// 
			this.btnR2L.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnR2L.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnR2L.Name = "btnR2L";
			this.btnR2L.Size = new System.Drawing.Size(346, 24);
			this.btnR2L.TabIndex = 1;
			this.btnR2L.Text = "<     Odeber";
			this.btnR2L.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnR2L.Click += new System.EventHandler(this.btnR2L_Click);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter1.Location = new System.Drawing.Point(342, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 368);
			this.splitter1.TabIndex = 5;
			this.splitter1.TabStop = false;
			// 
			// AvGrig2GridW
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelLeft,
																		  this.splitter1,
																		  this.panelRight});
			this.Name = "AvGrig2GridW";
			this.Size = new System.Drawing.Size(696, 368);
			this.Load += new System.EventHandler(this.AvGrig2GridW_Load);
			this.SizeChanged += new System.EventHandler(this.AvGrig2GridW_SizeChanged);
			this.panelLeft.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Events

		public event EventHandlerPanelDataChange SelectDataChange 
		{
			// Synchronized makes add and remove lock the instance while changing the delegate.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				selectDataChange += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				selectDataChange -= value;
			}
		}
				
		#endregion
		#region Methods

		/// <summary>
		/// Nastaví jméno SQL objectu.
		/// </summary>
		public virtual void SetSQLObjectNames(string leftSeznam, string rightSeznam)
		{
			sezLeft	= new DataProSeznam( leftSeznam, Session.Current.ID );
			sezRight = new DataProSeznam( rightSeznam, Session.Current.ID );
			leftSQLName = leftSeznam;
			rightSQLName = rightSeznam;
		}

		/// <summary>
		/// Determine if data will be loaded and panels refresh after SQL change.
		/// </summary>
		protected bool LoadOnChange
		{
			get
			{
				return loadOnChange;
			}
			set
			{
				loadOnChange = value;
			}
		}

		/// <summary>
		/// Name of primary key for Guid identification.
		/// </summary>
		protected string PrimaryKeyName
		{
			get
			{
				return primaryKeyName;
			}
			set
			{
				primaryKeyName = value;
			}
		}
		
		
		/// <summary>
		/// Enable or disable buttons (left, right or both).
		/// </summary>
		public virtual void SetEnableOnButtons(string button, bool enable)
		{
			// Matching ignores case; any value other than left, right or both does nothing. "LEFT"
			// controls btnL2R, the add button above the left grid.
			switch(button.ToUpper())
			{
				case "LEFT":	btnL2R.Enabled = enable;
					break;
				case "RIGHT":	btnR2L.Enabled = enable;
					break;
				case "BOTH":	btnL2R.Enabled = enable;
								btnR2L.Enabled = enable;
					break;
			}
		}

		/// <summary>
		/// Loading data from SQL object into panels based on Guid primary key and SQL object(name has to be clearly defined before this mehod's call)
		/// Main panel - Guid (row)
		/// </summary>
		/// <param name="uid">Primary key compared to primary SQL table column "id".</param>
		public virtual void NactiData(string uid)
		{
			// Both sides load with the same uid. Columns are then adjusted and the saved widths
			// are re-read after binding.
			DataTable dataLeft = sezLeft.LoadTable(uid);
			DataTable dataRight = sezRight.LoadTable(uid);

			gridLeft.SetDataTable(dataLeft);
			gridRight.SetDataTable(dataRight);

			UpravSloupce();
			ReadOptionFromXML();
		}


		/// <summary>
		/// Pokud je potreba zajistit bezpecnost a validaci dat je potreba prepsat metodu. Vrácení boolean hodnoty typu true značí možnost provedení akce. False značí neprovedení.
		/// </summary>
		protected virtual bool Left2RightBefore()
		{
			// Saves the layout first so that the After step's ReadOptionFromXML restores it. It
			// returns false when the left grid has no current row (-1), and then no move happens.
			SaveOptionToXML();
			bool ret = false ;
			if(gridLeft.CurrentRowNumber > -1)
			{
				crLeft = gridLeft.CurrentRowNumber;
				ret = true;
			}
			return ret;
		}

		public void SetSortOrderLeft(string[] columns, ColumnSortOrder[] order)
		{
			gridLeft.SetSortOrder(columns, order);
		}
		public void SetSortOrderRight(string[] columns, ColumnSortOrder[] order)
		{
			gridRight.SetSortOrder(columns, order);
		}

		/// <summary>
		/// Vytvoření panelu
		/// SelectedData left into right.
		/// "Přejdi doprava".
		/// </summary>
		/// <param name="uid">Guid ID of main table</param>
		protected virtual void Left2RightAfter(string uid)
		{				
			try
			{
				System.Data.DataTable dataLeft = null;
				System.Data.DataTable dataRight = null;

				// When loadOnChange is true both tables are reloaded from the server, which
				// replaces any unsaved client-side moves. Otherwise the tables already held by the
				// grids are rebound.
				if (loadOnChange)
				{
					dataLeft	= sezLeft.LoadTable(uid);
					dataRight	= sezRight.LoadTable(uid);			
				}
				else
				{
					dataLeft	= this.LeftGrid.GetDataTable();
					dataRight	= this.RightGrid.GetDataTable();			
				}

				// Passing false to SetDataTable rebinds without the createColumns step.
				gridLeft.SetDataTable(dataLeft, false);
				gridRight.SetDataTable(dataRight, false);
			
				gridLeft.CurrentRowNumber = crLeft;
				ReadOptionFromXML();
			}
			catch(Exception e)
			{
				// The cursor is reset in the catch and again after it, so it ends as Default on
				// both paths.
				this.Cursor = Cursors.Default;
				CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName);
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Vytvoření panelu na straně klienta.
		/// SelectedData left into right.
		/// "Přejdi doprava".
		/// </summary>		
		protected virtual void Left2RightAfter()
		{				
			// The client-side variant just rebinds the tables that Source2Target edited in place.
			try
			{
				System.Data.DataTable dataLeft = null;
				System.Data.DataTable dataRight = null;

				dataLeft	= this.LeftGrid.GetDataTable();
				dataRight	= this.RightGrid.GetDataTable();			

				gridLeft.SetDataTable(dataLeft, false);
				gridRight.SetDataTable(dataRight, false);
			
				gridLeft.CurrentRowNumber = crLeft;
				ReadOptionFromXML();
			}
			catch(Exception e)
			{
				this.Cursor = Cursors.Default;
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
			this.Cursor = Cursors.Default;
		}


		/// <summary>
		/// Runs Before, then Source2Target from left to right with the left grid's selected rows,
		/// then the parameterless After.
		/// </summary>
		public virtual void Left2Right()
		{				
			if(Left2RightBefore())
			{
				System.Data.DataTable dataLeft	= this.LeftGrid.GetDataTable();
				System.Data.DataTable dataRight = this.RightGrid.GetDataTable();
			
				Source2Target(dataLeft , dataRight, LeftGrid.GetSelectedRows());

				Left2RightAfter();
			}

		}
		
		/// <summary>
		/// Pokud je potreba zajistit bezpecnost a validaci dat je potreba prepsat metodu. Vrácení boolean hodnoty typu true značí možnost provedení akce. False značí neprovedení.
		/// </summary>
		protected virtual bool Right2LeftBefore()
		{
			SaveOptionToXML();
			bool ret = false ;
			if(gridRight.CurrentRowNumber > -1)
			{
				crRight = gridRight.CurrentRowNumber;
				ret = true;
			}
			return ret;
		}
		/// <summary>
		/// Vytvoření panelu
		/// SelectedData right into left.
		/// Create panels "Přejdi nalevo".
		/// </summary>
		protected virtual void Right2LeftAfter(string uid)
		{		
			try
			{
				System.Data.DataTable dataLeft = null;
				System.Data.DataTable dataRight = null;

				if (loadOnChange)
				{
					dataLeft	= sezLeft.LoadTable(uid);
					dataRight	= sezRight.LoadTable(uid);			
				}
				else 
				{
					dataLeft	= this.LeftGrid.GetDataTable();
					dataRight	= this.RightGrid.GetDataTable();			
				}
				gridLeft.SetDataTable(dataLeft, false);
				gridRight.SetDataTable(dataRight, false);

				gridRight.CurrentRowNumber = crRight;
				ReadOptionFromXML();

			}
			catch(Exception e)
			{
				this.Cursor = Cursors.Default;
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Vytvoření panelu na straně klienta.
		/// SelectedData right into left.
		/// Create panels "Přejdi nalevo".
		/// </summary>
		protected virtual void Right2LeftAfter()
		{		
			try
			{
				System.Data.DataTable dataLeft = null;
				System.Data.DataTable dataRight = null;

				dataLeft	= this.LeftGrid.GetDataTable();
				dataRight	= this.RightGrid.GetDataTable();			

				gridLeft.SetDataTable(dataLeft, false);
				gridRight.SetDataTable(dataRight, false);

				gridRight.CurrentRowNumber = crRight;
				ReadOptionFromXML();

			}
			catch(Exception e)
			{
				this.Cursor = Cursors.Default;
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
			this.Cursor = Cursors.Default;
		}


		public virtual void Right2Left()
		{		
			if(Right2LeftBefore())
			{
				System.Data.DataTable dataLeft = LeftGrid.GetDataTable();
				System.Data.DataTable dataRight = RightGrid.GetDataTable();

				Source2Target(dataRight, dataLeft , RightGrid.GetSelectedRows());

				Right2LeftAfter();
			}
		}

		/// <summary>
		/// For each selected row, adds a new target row filled column by column by name, so the
		/// target must have every column of the selected table. Source rows with the same primary
		/// key are then deleted, and rows already marked Deleted are skipped. Walking backwards
		/// keeps the indexes valid, because deleting a row in Added state removes it from the
		/// collection. A null selection does nothing.
		/// </summary>
		protected virtual void Source2Target(System.Data.DataTable source, System.Data.DataTable target, System.Data.DataTable selected)
		{
			if (selected != null)
			{	
				foreach (System.Data.DataRow data in selected.Rows)
				{
					// Create column
					System.Data.DataRow row = target.NewRow();

					foreach (System.Data.DataColumn col in selected.Columns)
					{
						row[col.ColumnName] = data[col];
					}
					// Add selected data to grid .
					target.Rows.Add(row);

					for (int i = source.Rows.Count - 1; i >= 0; i-- )
					{
						// Task Remove row from source grid with proper value. 
						System.Data.DataRow sourceRow = source.Rows[i];
						if (sourceRow.RowState != DataRowState.Deleted)
						{
							if ( object.Equals(data[this.primaryKeyName], sourceRow[this.primaryKeyName]) )
								source.Rows[i].Delete();
						}
					}
				}

			}
		}

		/// <summary>
		/// Metoda rozhodující, zda došlo ke změně v obou tabulkách(grid) za sebou. Udržuje výsledek.
		/// </summary>
		public virtual bool IsDataChanged()
		{
			// Only the right table counts. A row moved right and then back is added and then
			// deleted while still Added, so it vanishes and reports no change.
			DataTable data = this.RightGrid.GetDataTable();

			// Pokud se jedna o tabulku, která neexistuje (není namodelovaná) je IsDataChanged vždy false.
			if(data == null) 
				return false;

			DataTable dataChanges = data.GetChanges(DataRowState.Added);
			DataTable deleted = data.GetChanges(DataRowState.Deleted);
			DataTable modified = data.GetChanges(DataRowState.Modified);

			if(dataChanges != null || deleted != null || modified != null) 
				return true;
			else
				return false;
		}

		protected virtual void PostSave()
		{
			DataTable data = this.RightGrid.GetDataTable();
			// Commits every pending change, so IsDataChanged returns false until the next move.
			data.AcceptChanges();
		}

		/// <summary>
		/// Calls the three-table overload and discards the modified set.
		/// </summary>
		protected virtual void PreSave(ref DataTable inserted, ref DataTable deleted )
		{
			DataTable modified = null;
			PreSave(ref inserted, ref deleted, ref modified);
		}

		protected virtual void PreSave(ref DataTable inserted, ref DataTable deleted, ref DataTable modified)
		{
			DataTable data = this.RightGrid.GetDataTable();

			// GetChanges returns a copy for each state, or null when no row is in that state.
			inserted = data.GetChanges(DataRowState.Added);
			deleted	= data.GetChanges(DataRowState.Deleted);
			modified= data.GetChanges(DataRowState.Modified);
			
			// Rejecting changes on the copy returns the deleted rows to Unchanged, so their key
			// values can be read in the loop below.
			if(deleted != null)
				deleted.RejectChanges();

			// Optimalization for delete and insert quaries.
			if(deleted != null && inserted != null)
			{
				// Removes pairs that share a key from both sets, so a row removed and then
				// re-added counts as neither. For example, deleted {A,B} and inserted {B,C} become
				// {A} and {C}.
				for (int i = 0; i < deleted.Rows.Count; i++)
				{
					System.Data.DataRow rowDeleted = deleted.Rows[i];
					for(int j = 0; j < inserted.Rows.Count; j++)
					{
						System.Data.DataRow rowInserted = inserted.Rows[j];
						if (object.Equals(rowDeleted[this.primaryKeyName], rowInserted[this.primaryKeyName]) )
						{
							// Task Remove row from deleted and non-dafault inserted rows due to optimalization.
							deleted.Rows.RemoveAt(i);
							inserted.Rows.RemoveAt(j);
							// RemoveAt shifts the later rows down, so i is stepped back to examine
							// the new row at the same index.
							i--;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Does nothing in this class.
		/// </summary>
		public virtual void Save()
		{
		
		}


		/// <summary>
		/// These apply only to the right grid, as do the AddLookUpColumn overloads below.
		/// </summary>
		public string[] ReadOnlyColumns
		{
			get
			{
				return this.gridRight.ReadOnlyColumns;
			}
			set 
			{
				this.gridRight.ReadOnlyColumns = value;
			}
		}

		public string[] CheckBoxColumns
		{
			get
			{
				return this.gridRight.CheckBoxColumns;
			}
			set 
			{
				this.gridRight.CheckBoxColumns = value;
			}
		}

		/// <summary>
		/// Adds a column that is a lookup column for AvCiselnik
		/// </summary>
		/// <param name="columnName">Name of the column on the grid</param>
		/// <param name="avc">Ciselnik on the grid with filled properties</param>
		public void AddLookUpColumn(string columnName, AvCiselnik avc)
		{
			this.gridRight.AddLookUpColumn(columnName, avc);
		}
		
		/// <summary>
		/// Adds a column that is a lookup column for AvCiselnik
		/// </summary>
		/// <param name="columnName">Name of the column on the grid</param>
		/// <param name="avc">Ciselnik on the grid with filled properties</param>
		/// <param name="detailColumnName">Name of the detail column in AvCiselnik</param>
		public void AddLookUpColumn(string columnName, AvCiselnik avc, string detailColumnName)
		{
			this.gridRight.AddLookUpColumn(columnName, avc, detailColumnName);
		}

		/// <summary>
		/// Multi select for left and right grig (AvROGrid, AvRWGrid)
		/// </summary>
		[DefaultValue(false)]
		public bool IsMultiSelect
		{
			get
			{
				return this.isMultiSelect;
			}
			set
			{
				// The value is pushed to both grids as well as stored.
				this.gridLeft.IsMultiSelect = value;
				this.gridRight.IsMultiSelect = value;
				isMultiSelect = value;
			}
		}

		public void RightColumnMapping(string[] dataSetNames, string[] publicNames)
		{
			this.gridRight.ColumnMapping(dataSetNames, publicNames);
		}

		public void LeftColumnMapping(string[] dataSetNames, string[] publicNames)
		{
			this.gridLeft.ColumnMapping(dataSetNames, publicNames);
		}


		public void RightSetDataTable(DataTable sourceTable)
		{
			this.gridRight.SetDataTable(sourceTable);
		}
		public void LeftSetDataTable(DataTable sourceTable)
		{
			this.gridLeft.SetDataTable(sourceTable);
		}

		public void RightSetDataTable(DataTable sourceTable, bool createColumns)
		{
			this.gridRight.SetDataTable(sourceTable, createColumns);
		}
		public void LeftSetDataTable(DataTable sourceTable, bool createColumns)
		{
			this.gridLeft.SetDataTable(sourceTable, createColumns);
		}


		/// <summary>
		/// Decorator for defining grid width, columns visity and sorting.
		/// </summary>
		public void UpravSloupce()
		{
			gridLeft.UpravSloupce();
			gridRight.UpravSloupce();
		}

		/// <summary>
		/// Single-multi groping for left and right grid (AvROGrid, AvRWGrid)
		/// </summary>
		[DefaultValue(false)]
		public bool GroupingEnabled
		{
			get
			{
				return this.groupingEnabled;
			}
			set
			{
				this.groupingEnabled = value;
				this.gridLeft.GroupingEnabled = value;
				this.gridRight.GroupingEnabled = value;
			}
		}


		#endregion        
		#region Properties
		public AvRWGrid RightGrid
		{
			get
			{
				return gridRight;
			}
		}
		public AvROGrid LeftGrid
		{
			get
			{
				return gridLeft;
			}
		}
		#endregion

		private void gridRight_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click acts only while the matching button is enabled, so SetEnableOnButtons
			// also governs double-clicks.
			if(this.btnR2L.Enabled == true)
			{
				Right2Left();
				if(selectDataChange != null)
				{ 
					selectDataChange();
				}
			}
		}

		private void gridLeft_DoubleClick(object sender, System.EventArgs e)
		{
			
			if(this.btnL2R.Enabled == true)
			{
				Left2Right();
				if(selectDataChange != null)
				{ 
					selectDataChange();
				}
			}
		}

		private void btnR2L_Click(object sender, System.EventArgs e)
		{
			// The event fires even when Right2LeftBefore refuses the move.
			Right2Left();
			if(selectDataChange != null)
			{ 
				selectDataChange();
			}
		}

		/// Přidání přes button - levý
		private void btnL2R_Click(object sender, System.EventArgs e)
		{
			Left2Right();
			if(selectDataChange != null)
			{ 
				selectDataChange();
			}
		}

		private void AvGrig2GridW_Load( object sender, System.EventArgs e )
		{
		}

		private void AvGrig2GridW_SizeChanged(object sender, System.EventArgs e)
		{
		}

		public void RoztahovatPanel(AvGrig2GridW.Panel panel)
		{
			// Docks the right panel as Fill and moves the splitter to the left. The BringToFront
			// calls leave panelRight at the front of the z-order, which WinForms docks last, so
			// the Fill panel takes the remaining space.
			if(panel == AvGrig2GridW.Panel.Pravy)
			{
				panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
				panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
				splitter1.Dock = System.Windows.Forms.DockStyle.Left;
				panelLeft.BringToFront();
				splitter1.BringToFront();
				panelRight.BringToFront();
			}
		}

		#region save/get option from XML 
		/// <summary>
		/// Metoda zodpovedná za ulození sirky sloupcu do XML
		/// </summary>
		public void SaveOptionToXML()
		{
			// The left layout key joins both SQL object names, so "A" and "B" give "AB". The same
			// left list therefore keeps a separate layout for each pairing.
			gridLeft.SaveOptionToXML(sezLeft.SQLObjectName + sezRight.SQLObjectName);
			gridRight.SaveOptionToXML();
		}

		/// <summary>
		/// Metoda zodpovedná za nacteni sirky sloupcu z XML
		/// </summary>
		public void ReadOptionFromXML()
		{
			gridLeft.ReadOptionFromXML(sezLeft.SQLObjectName + sezRight.SQLObjectName);
			gridRight.ReadOptionFromXML();
		}
		#endregion
	}
}
