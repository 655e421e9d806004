/*
 * Shows a code list in a read-only grid popup, lets the user filter, sort, customise columns and
 * refresh, and returns the key of the chosen row. SestavForm builds the grid, wires its events and
 * applies widths, the saved layout and the stored sort, and the FormClosed handler detaches those
 * events, so SestavForm must run before the form closes. Layout is saved and read as XML under xid
 * plus the list's GuidProXML. The user's sort passes between openings in ObjektCiselnik.SortStr,
 * which predZavrenim writes. noClose is raised while the filter or column customisation is open.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Filter;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using System;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.ComponentModel.Design;
using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Kompletní popup-dialog Basic pro zobrazení popup Ciselniku
	/// </summary>
	public class BasePopupFormGrid : CYVETO.WinControls.Basic.BasePopupForm
	{
		private AvROGrid grid;
		/// <summary>
		/// Prefix of the XML layout key; a list whose GuidProXML is "X" stores its layout under
		/// "AvCiselnikPopupX".
		/// </summary>
		private string xid = "AvCiselnikPopup";
		/// <summary>
		/// True only between the grid's ShowCustomizationForm and HideCustomizationForm events.
		/// </summary>
		private bool scf = false;
		private Hashtable additionalParms = null;
		private CYVETO.WinControls.Filter.cDefiniceFiltru filterDef = new cDefiniceFiltru();




		public BasePopupFormGrid() : base()
		{
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BasePopupFormGrid_FormClosed);
		}

		private void BasePopupFormGrid_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.grid.Click -= new System.EventHandler(this.grid_Click);
			grid.MouseClick -= new System.Windows.Forms.MouseEventHandler(this.grid_MouseClick);
			grid.ShowCustomizationForm -= new System.EventHandler(this.grid_ShowCustomizationForm);
			grid.HideCustomizationForm -= new System.EventHandler(this.grid_HideCustomizationForm);
		}

		/// <summary>
		/// Nastavi se fokus na sloupec vyuzity pro sorteni
		/// </summary>
		private void setFocusSorted()
		{
			// GetSort is read as "column DIRECTION", e.g. "nazev ASC", and the text before the
			// first space, "nazev", becomes the focused column; a null or empty sort falls back to
			// the display field.
			string sort = grid.GetSort();
		
			if(sort == null || sort == "") grid.FocusedColumnName = ObjektCiselnik.DisplayField;
			else
			{
				string col = sort.Substring(0,sort.IndexOf(" "));
				grid.FocusedColumnName = col.Trim();
			}
		}

		private void setColumsWidth()
		{
			int i = 0;
			int w = 0;
			string[] datasetNames = ObjektCiselnik.DataSetNames;
		
			if(!ObjektCiselnik.AutoWidth)
			{
				for(i = 0;i < datasetNames.GetLength(0);i++)
				{
					// The second stored value of each popup column is taken as its width; only
					// positive widths are applied, so 0 leaves that column as the grid sized it.
					w = Convert.ToInt32(ObjektCiselnik.PopupColumns.GetValues(datasetNames[i])[1]);
					if(w > 0)
						grid.SetColumnWidth(datasetNames[i],w);
				}
			}
		}

		private void grid_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			CYVETOGridHitInfo hitInfo = grid.LocateObject(new Point(e.X,e.Y));
			
			// A click inside a row is handled as a double click, which calls zavriCiselnik(true),
			// and the event is marked handled; a click elsewhere only focuses the column under the
			// pointer.
			if(hitInfo.InRow)
			{
				this.grid_DoubleClick(null,null);
				grid.EventHandled = true;
			}
			else
			{
				grid.FocusedColumnName = hitInfo.Column_FieldName;
			}
		}

		private void grid_ShowCustomizationForm(object sender, EventArgs e)
		{
			// The popup is kept open and its customise button disabled while the grid's
			// customisation form is up.
			scf = true;
			noClose = true;
			btnCustCol.Enabled = false;
		}

		private void grid_HideCustomizationForm(object sender, EventArgs e)
		{
			// noClose is cleared only if customisation began through the grid's event; TopMost is
			// restored because customColumns turns it off.
			if(scf) noClose = false;
			scf = false;
			TopMost = true;
			btnCustCol.Enabled = true;
		}

		private void naplnDefiniciFiltru()
		{
			// Each mapping row holds a data column name and its public name; the type is the .NET
			// type name of the matching DataTable column, for example "System.String".
			string[,] cm = grid.GetColumnMapping();
			int i = 0;
			DataColumnCollection dcc = grid.GetDataTable().Columns;
			

			filterDef.ColumnNames = new string[cm.GetLength(0)];
			filterDef.Names       = new string[filterDef.ColumnNames.Length];
			filterDef.Types       = new string[filterDef.ColumnNames.Length];
			filterDef.SQLColumnNames	= new string[filterDef.ColumnNames.Length];
			filterDef.FilterColumnNames = new string[filterDef.ColumnNames.Length];
			for(i =0; i<cm.GetLength(0); i++)
			{
				filterDef.ColumnNames[i] = cm[i,0];
				filterDef.Names[i] = cm[i,1];
				filterDef.Types[i] = dcc[filterDef.ColumnNames[i]].DataType.ToString();
			}

			//pokud jsou prizpusobeny mapovaci
			string[,] fTypeMap = null;
			if(fTypeMap != null)
			{
				for(i =0; i<fTypeMap.GetLength(0); i++)
					for(int j = 0; j < filterDef.Types.Length; j++)
						if(filterDef.ColumnNames[j] == fTypeMap[i,0])
							filterDef.Types[j] = fTypeMap[i,1];
			}

			string[,] fSQLName = null;
			if(fSQLName != null)
			{
				for(i =0; i<fSQLName.GetLength(0); i++)
					for(int j = 0; j < filterDef.Types.Length; j++)
						if(filterDef.ColumnNames[j] == fSQLName[i,0])
							filterDef.SQLColumnNames[j] = fSQLName[i,1];
			}

			string[,] fColName = null;
			if(fColName != null)
			{
				for(i =0; i<fColName.GetLength(0); i++)
					for(int j = 0; j < filterDef.Types.Length; j++)
						if(filterDef.ColumnNames[j] == fColName[i,0])
							filterDef.FilterColumnNames[j] = fColName[i,1];
			}

			filterDef.UID   = this.Name;
			filterDef.Nazev = "Uživatelský filtr";
			if(additionalParms == null)
				filterDef.AdditionalParms = new Hashtable();
			else
				filterDef.AdditionalParms = additionalParms;

			filterDef.ReadFromSQLServer = false;
		}

		private void grid_Click(object sender, EventArgs e)
		{
			
		}

		private void grid_DoubleClick(object sender, EventArgs e)
		{
			if(grid.FocusedColumnName != "" || grid.FocusedColumnName != null) zavriCiselnik(true);
		}

		#region SetUp
		/// <summary>
		/// Při zobrazování se kurzore na 'tuto' položku postaví.
		/// </summary>
		/// <param name="key">Key položky</param>
		public override void SetKey(string key)
		{
			if(key != null)
			{
				// SelectRows gives the index of the row whose key field matches, or -1; only a
				// found row is scrolled into view, and a null key leaves the grid as it is.
				int rowFounded = grid.SelectRows(ObjektCiselnik.KeyField, key);
				if(rowFounded > -1)
					grid.ShowSelectedRow();
			}
		}
		#endregion

		#region Inherited

		///<Summary>
		///Generování obrazovky - vzhledem k rychlosti se používá 
		/// DataView dané tabulky
		///</Summary>
		public override void SestavForm()
		{
			bool TV = false;
			AvTrace.WriteToTrace("OpenFormForCis - Begin", this, this.vratSessionId());

			//nastaveni vzhledu

			grid = new AvROGrid();
			grid.Click  +=   new EventHandler(grid_Click);
			grid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grid_MouseClick);
			grid.ShowCustomizationForm += new EventHandler(grid_ShowCustomizationForm);
			grid.HideCustomizationForm += new EventHandler(grid_HideCustomizationForm);




			// The grid gets a copy of the current table with the same sort and row filter, so
			// sorting or filtering in the popup acts on that copy.
			DataView dv = new DataView(ObjektCiselnik.CurrentDataView.Table.Copy());
			dv.Sort = ObjektCiselnik.CurrentDataView.Sort;
			dv.RowFilter = ObjektCiselnik.CurrentDataView.RowFilter;
			AvTrace.WriteToTrace("OpenFormForCis - po zajisteni dataView", this, this.vratSessionId());
		
			if(dv != null)
				grid.SetDataTable(dv, true);
			// The four BeginUpdate calls in this method are matched by four EndUpdate calls at its
			// end; adding or removing one on either side breaks that balance.
			grid.BeginUpdate();

			AvTrace.WriteToTrace("OpenFormForCis - po prirazeni DS", this, this.vratSessionId());

			grid.GroupingEnabled = false;
			grid.GroupPanelShow = false;
			grid.EnableColumnMenu = false;
			
			//nastaveni sloupcu
			string[] dsNames = ObjektCiselnik.DataSetNames;
			grid.ColumnMapping(dsNames,ObjektCiselnik.PublicNames);
			grid.GuidProPravo = null;
			AvTrace.WriteToTrace("OpenFormForCis - pred uprav sloupce", this, this.vratSessionId());
			grid.UpravSloupce();
			grid.BeginUpdate();
			AvTrace.WriteToTrace("OpenFormForCis - po uprav sloupce", this, this.vratSessionId());
			setColumsWidth();
			AvTrace.WriteToTrace("OpenFormForCis - po set columns width", this, this.vratSessionId());
			grid.BeginUpdate();

			grid.ReadOptionFromXML(xid + ObjektCiselnik.GuidProXML);
			grid.BeginUpdate();
			if(dv != null)
			{
				//priprava sortu - druhy sort nez sorty na sloupcich
				if(ObjektCiselnik.SortStr == null || ObjektCiselnik.SortStr == "")
					grid.SetSortOrder(new string[]{ObjektCiselnik.DisplayField},new ColumnSortOrder[]{ColumnSortOrder.Ascending});
				else
				{
					// SortStr is a comma list of "column direction" pairs; "nazev ASC, kod DESC"
					// gives columns nazev and kod with Ascending and Descending, and any direction
					// other than ASC, in any letter case, counts as descending.
					char[] spliter = {Convert.ToChar(",")};
					char[] spliter1 = {Convert.ToChar(" ")};
					string[] part = ObjektCiselnik.SortStr.Split(spliter);
					string[] od = new string[part.Length];
					ColumnSortOrder[] o = new ColumnSortOrder[part.Length];

					for(int i = 0; i < part.Length; i++)
					{
						string[] t = part[i].Trim().Split(spliter1);
						od.SetValue(t[0],i);
						if(t[1].ToUpper() == "ASC")
							o.SetValue(ColumnSortOrder.Ascending,i);
						else
							o.SetValue(ColumnSortOrder.Descending,i);
					}

					if(od.Length > 0 && o.Length > 0)
						grid.SetSortOrder(od,o);
					else
						grid.SetSortOrder(new string[]{ObjektCiselnik.DisplayField},new ColumnSortOrder[]{ColumnSortOrder.Ascending});
				}





			}
		
			setFocusSorted();

			AvTrace.WriteToTrace("OpenFormForCis - po sortech", this, this.vratSessionId());



			grid.Dock = DockStyle.Fill;
      

			grid.ZmenVelikostNaVnitrniSirku(this);
			hlavniPanel.Controls.Add(grid);
			
			AvTrace.WriteToTrace("OpenFormForCis - po end update", this, this.vratSessionId());
			grid.EndUpdate();
			grid.EndUpdate();
			grid.EndUpdate();
			grid.EndUpdate();

			AvTrace.WriteToTrace("OpenFormForCis - End", this, this.vratSessionId());
		}

		///<Summary>
		///Vyvolání filtru a následná nastavení novych kryteriii pro bell zobrazeni
		///</Summary>
		protected override void filter()
		{
			frmFilterProGrid myFilter = null;

			try
			{
				myFilter = new frmFilterProGrid();
				myFilter.AnyObject = ObjektCiselnik;
				naplnDefiniciFiltru();
				filterDef.LogicOperator = " and ";
				// VylovFilter returns true when the user applied a filter; an empty expression
				// then clears the popup filter instead of setting one.
				bool realFilter = myFilter.VylovFilter(ref filterDef, null);
				if(realFilter)
				{
					if(filterDef.Vyraz != null && filterDef.Vyraz != "")
					{
						ObjektCiselnik.SetPopupFilter(this, filterDef.Vyraz);
					}
					else
					{
						ObjektCiselnik.SetPopupFilter(this, "");
					}
				}

				grid.Focus();
			}


			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			finally
			{
				// Runs on success and failure alike: the filter form is released and noClose is
				// cleared, letting the popup close again.
				if(myFilter != null)
				{
					myFilter.OdstranSeZPameti();
					myFilter = null;
				}
				noClose=false;
			}
		}

		///<Summary>
		///Tovární nastavení zobrazení
		///</Summary>
		protected override void unfilter()
		{
			ObjektCiselnik.SetPopupFilter(this, "");
			SetKey(ObjektCiselnik.Key);
			grid.Focus();
		}
		///<Summary>
		///Obnova zdrojových dat pro dialog
		/// Při volani této metody se provede klik na tlačitko pro obnovu
		/// zdrojových dat popup-dialogu
		///</Summary>
		protected override void refreshData()
		{
			int row = grid.CurrentRowNumber;

			// The layout is saved before rebinding and read back afterwards, so column options
			// survive the refresh.
			grid.SaveOptionToXML(xid + ObjektCiselnik.GuidProXML);
			
			if(!ObjektCiselnik.OnRefreshButtonClick())
				ObjektCiselnik.RefreshDataSet();

			grid.SetDataTable(ObjektCiselnik.CurrentDataView, true);
	
			setColumsWidth();
		
			grid.UpravSloupce();
			grid.ReadOptionFromXML(xid + ObjektCiselnik.GuidProXML);

			// The old row number is restored first, then SetKey moves to the key's row if found,
			// so the key wins when both apply.
			grid.CurrentRowNumber = row;
			SetKey(ObjektCiselnik.Key);
			grid.Focus();
			setFocusSorted();
		}

		/// <summary>
		/// Okamžik před zavřením dialogu
		/// </summary>
		/// <returns>Vrací klíč vybrané položky</returns>
		protected override string predZavrenim()
		{
			grid.BeginUpdate();
			// The user's sort is kept in SortStr for the next opening, and the grid is reset to
			// display-field ascending before its layout is saved.
			ObjektCiselnik.SortStr = grid.GetSort();
			grid.SetSortOrder(new string[]{ObjektCiselnik.DisplayField},new ColumnSortOrder[]{ColumnSortOrder.Ascending});
			grid.EndUpdate();
			grid.SaveOptionToXML(xid + ObjektCiselnik.GuidProXML);
			string key = null;
			// The key comes from the first selected row; with no selection the method returns
			// null.
			if(grid.GetSelectedRows() != null)
				key = grid.GetSelectedRows().Rows[0][ObjektCiselnik.KeyField].ToString();
			return key;
		}

		/// <summary>
		/// Prizpusobeni sloupcu zavolanim vnitrnich dialogu
		/// </summary>
		protected override void customColumns()
		{
			// The popup stays open and stops being top-most while the customisation dialog runs;
			// grid_HideCustomizationForm undoes both.
			noClose = true;
			TopMost = false;
			grid.ColumnsCustomization();
		}
		#endregion
	}
}
