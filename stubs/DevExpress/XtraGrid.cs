// Stand-in for DevExpress.XtraGrid (a grid library that can't be had): a grid control over a DataGridView with a view
// that holds its columns, their display formats and summaries, the cell alignment event, the hit info and the
// localizer. Only what the client calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Localization
{
	/// <summary>Ids of the grid's texts.</summary>
	public enum GridStringId
	{
		FileIsNotFoundError, ColumnViewExceptionMessage, CustomizationCaption, CustomizationColumns, CustomizationBands,
		PopupFilterAll, PopupFilterCustom, PopupFilterBlanks, PopupFilterNonBlanks, CustomFilterDialogFormCaption,
		CustomFilterDialogCaption, CustomFilterDialogRadioAnd, CustomFilterDialogRadioOr, CustomFilterDialogOkButton,
		CustomFilterDialog2FieldCheck, CustomFilterDialogCancelButton, CustomFilterDialogConditionEQU, CustomFilterDialogConditionNEQ,
		CustomFilterDialogConditionGT, CustomFilterDialogConditionGTE, CustomFilterDialogConditionLT, CustomFilterDialogConditionLTE,
		CustomFilterDialogConditionBlanks, CustomFilterDialogConditionNonBlanks, CustomFilterDialogConditionLike,
		CustomFilterDialogConditionNotLike, MenuFooterSum, MenuFooterMin, MenuFooterMax, MenuFooterCount, MenuFooterAverage,
		MenuFooterNone, MenuFooterSumFormat, MenuFooterMinFormat, MenuFooterMaxFormat, MenuFooterCountFormat, MenuFooterAverageFormat,
		MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnGroup, MenuColumnUnGroup, MenuColumnColumnCustomization,
		MenuColumnBestFit, MenuColumnFilter, MenuColumnClearFilter, MenuColumnBestFitAllColumns, MenuColumnClearSorting,
		MenuColumnFreeze, MenuColumnGroupBox, MenuGroupPanelFullExpand, MenuGroupPanelFullCollapse, MenuGroupPanelClearGrouping,
		PrintDesignerGridView, PrintDesignerCardView, PrintDesignerBandedView, PrintDesignerBandHeader
	}

	/// <summary>Supplies the grid's texts; the grid asks GridLocalizer.Active.</summary>
	public class GridLocalizer
	{
		private static GridLocalizer active = new GridLocalizer();

		public static GridLocalizer Active
		{
			get { return active; }
			set { active = value ?? new GridLocalizer(); }
		}

		public virtual string Language { get { return "English"; } }

		public virtual string GetLocalizedString(GridStringId id)
		{
			switch (id)
			{
				case GridStringId.MenuColumnSortAscending: return "Sort Ascending";
				case GridStringId.MenuColumnSortDescending: return "Sort Descending";
				case GridStringId.MenuColumnClearSorting: return "Clear Sorting";
				case GridStringId.MenuColumnBestFit: return "Best Fit";
				case GridStringId.MenuColumnBestFitAllColumns: return "Best Fit (all columns)";
				// Any other id gives its enum name here, while the DevExpress grid localizer has
				// an English text for each.
				default: return id.ToString();
			}
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	/// <summary>The summary shown for a column.</summary>
	public class GridSummaryItem
	{
		private DevExpress.Data.SummaryItemType summaryType = DevExpress.Data.SummaryItemType.None;
		private string displayFormat = "";

		public DevExpress.Data.SummaryItemType SummaryType { get { return summaryType; } set { summaryType = value; } }
		public string DisplayFormat { get { return displayFormat; } set { displayFormat = value ?? ""; } }
	}

	/// <summary>A column of a grid view: the data field it shows, its caption, type and display format.</summary>
	public class GridColumn
	{
		private string fieldName = "";
		private string caption;
		private Type columnType = typeof(object);
		private readonly FormatInfo displayFormat = new FormatInfo();
		/// <summary>
		/// The summary is only stored; this grid draws no footer, while XtraGrid shows it in the
		/// view's footer when the footer is turned on.
		/// </summary>
		private readonly GridSummaryItem summaryItem = new GridSummaryItem();
		/// <summary>
		/// Columns start visible here, so one from AddField shows at once; in XtraGrid a new column
		/// from AddField stays hidden until it is made visible.
		/// </summary>
		private bool visible = true;
		private int width = 75;

		public GridColumn() { }

		public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; } }
		public string Caption { get { return caption ?? fieldName; } set { caption = value; } }
		public string Name { get; set; }
		public Type ColumnType { get { return columnType; } internal set { columnType = value ?? typeof(object); } }
		public FormatInfo DisplayFormat { get { return displayFormat; } }
		public GridSummaryItem SummaryItem { get { return summaryItem; } }
		public bool Visible { get { return visible; } set { visible = value; } }
		public int Width { get { return width; } set { width = value; } }
	}

	/// <summary>The columns of a grid view, by index or by field name.</summary>
	public class GridColumnCollection : System.Collections.ObjectModel.Collection<GridColumn>
	{
		public GridColumn this[string fieldName]
		{
			get
			{
				foreach (GridColumn c in this)
					if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
				return null;
			}
		}

		public GridColumn AddField(string fieldName)
		{
			GridColumn c = new GridColumn();
			c.FieldName = fieldName;
			Add(c);
			return c;
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class RowCellAlignmentEventArgs : EventArgs
	{
		private readonly GridColumn column;
		private readonly int rowHandle;

		public RowCellAlignmentEventArgs(int rowHandle, GridColumn column, HorzAlignment alignment)
		{
			this.rowHandle = rowHandle;
			this.column = column;
			HorzAlignment = alignment;
		}

		public int RowHandle { get { return rowHandle; } }
		public GridColumn Column { get { return column; } }
		public HorzAlignment HorzAlignment { get; set; }
	}

	public delegate void RowCellAlignmentEventHandler(object sender, RowCellAlignmentEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
	/// <summary>Where a point of the grid lies.</summary>
	public class BaseHitInfo
	{
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	/// <summary>Where a point of a grid view lies: in a data row, over which column.</summary>
	public class GridHitInfo : DevExpress.XtraGrid.Views.Base.ViewInfo.BaseHitInfo
	{
		private readonly bool inRow;
		private readonly GridColumn column;

		public GridHitInfo(bool inRow, GridColumn column)
		{
			this.inRow = inRow;
			this.column = column;
		}

		public bool InRow { get { return inRow; } }
		public GridColumn Column { get { return column; } }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsView
	{
		private bool columnAutoWidth = true;
		private bool showGroupPanel = true;
		internal event EventHandler Changed;

		public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; if (Changed != null) Changed(this, EventArgs.Empty); } }
		/// <summary>
		/// Only stored; no group panel is drawn here, whatever its value.
		/// </summary>
		public bool ShowGroupPanel { get { return showGroupPanel; } set { showGroupPanel = value; } }
	}

	/// <summary>The grid's view: its columns, default editor, options and the cell alignment event.</summary>
	public class GridView : Component, ISupportInitialize
	{
		private readonly GridColumnCollection columns = new GridColumnCollection();
		private readonly GridOptionsView optionsView = new GridOptionsView();
		private RepositoryItem defaultEdit;
		private string groupPanelText = "";
		internal GridControl GridControl;

		public GridView()
		{
			optionsView.Changed += delegate { if (GridControl != null) GridControl.AktualizujSloupce(); };
		}

		public GridColumnCollection Columns { get { return columns; } }
		public GridOptionsView OptionsView { get { return optionsView; } }
		/// <summary>
		/// Only stored; cells here are plain text, while XtraGrid edits cells with the view's
		/// editors.
		/// </summary>
		public RepositoryItem DefaultEdit { get { return defaultEdit; } set { defaultEdit = value; } }
		public string GroupPanelText { get { return groupPanelText; } set { groupPanelText = value ?? ""; } }

		public event RowCellAlignmentEventHandler RowCellDefaultAlignment;

		internal HorzAlignment VratZarovnani(int rowHandle, GridColumn column)
		{
			RowCellAlignmentEventArgs e = new RowCellAlignmentEventArgs(rowHandle, column, HorzAlignment.Default);
			if (RowCellDefaultAlignment != null) RowCellDefaultAlignment(this, e);
			return e.HorzAlignment;
		}

		public void BeginInit() { }
		public void EndInit() { if (GridControl != null) GridControl.AktualizujSloupce(); }
	}
}

namespace DevExpress.XtraGrid
{
	/// <summary>
	/// A grid over a DataGridView: it shows DataSource through MainView's columns (made from the data when the view has
	/// none), aligned by the view's RowCellDefaultAlignment and formatted by each column's DisplayFormat.
	/// </summary>
	public class GridControl : UserControl, ISupportInitialize
	{
		private readonly DataGridView dataGridView = new DataGridView();
		private GridView mainView;
		private PersistentRepository externalRepository;
		private object dataSource;

		public GridControl()
		{
			dataGridView.Dock = DockStyle.Fill;
			// Always read-only here, while XtraGrid views are editable by default.
			dataGridView.ReadOnly = true;
			dataGridView.AllowUserToAddRows = false;
			dataGridView.AllowUserToDeleteRows = false;
			dataGridView.RowHeadersVisible = false;
			dataGridView.AutoGenerateColumns = false;
			dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridView_CellFormatting);
			dataGridView.MouseDown += delegate(object s, MouseEventArgs e) { OnMouseDown(e); };
			Controls.Add(dataGridView);
		}

		public GridView MainView
		{
			get { return mainView; }
			set
			{
				if (mainView != null) mainView.GridControl = null;
				mainView = value;
				if (mainView != null) mainView.GridControl = this;
				AktualizujSloupce();
			}
		}

		/// <summary>
		/// Only stored; no repository item in it is used by this grid.
		/// </summary>
		public PersistentRepository ExternalRepository { get { return externalRepository; } set { externalRepository = value; } }

		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				dataGridView.DataSource = value;
				AktualizujSloupce();
				RaiseDataSourceChanged();
			}
		}

		public event EventHandler DataSourceChanged;

		protected void RaiseDataSourceChanged()
		{
			if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty);
		}

		/// <summary>The grid under the control (for the client's own list controls).</summary>
		protected DataGridView DataGridView { get { return dataGridView; } }

		/// <summary>Tells where a point (in this control's coordinates) lies.</summary>
		public DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo CalcHitInfo(Point pt)
		{
			DataGridView.HitTestInfo hit = dataGridView.HitTest(pt.X, pt.Y);
			GridColumn column = null;
			if (hit.ColumnIndex >= 0 && mainView != null)
				column = mainView.Columns[dataGridView.Columns[hit.ColumnIndex].DataPropertyName];
			return new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo(hit.Type == DataGridViewHitTestType.Cell, column);
		}

		public void BeginInit() { }
		public void EndInit() { }

		internal void AktualizujSloupce()
		{
			dataGridView.Columns.Clear();
			if (mainView == null) return;
			DataTable table = vratTabulku();
			if (mainView.Columns.Count == 0 && table != null)
				foreach (DataColumn dc in table.Columns)
					mainView.Columns.AddField(dc.ColumnName);
			foreach (GridColumn gc in mainView.Columns)
			{
				if (table != null && table.Columns.Contains(gc.FieldName))
					gc.ColumnType = table.Columns[gc.FieldName].DataType;
				DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
				col.DataPropertyName = gc.FieldName;
				col.Name = gc.FieldName;
				col.HeaderText = gc.Caption;
				col.Visible = gc.Visible;
				col.Width = gc.Width;
				if (mainView.OptionsView.ColumnAutoWidth) col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				dataGridView.Columns.Add(col);
			}
		}

		private DataTable vratTabulku()
		{
			if (dataSource is DataTable) return (DataTable)dataSource;
			if (dataSource is DataView) return ((DataView)dataSource).Table;
			if (dataSource is DataSet && ((DataSet)dataSource).Tables.Count > 0) return ((DataSet)dataSource).Tables[0];
			return null;
		}

		private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (mainView == null || e.ColumnIndex < 0) return;
			GridColumn gc = mainView.Columns[dataGridView.Columns[e.ColumnIndex].DataPropertyName];
			if (gc == null) return;
			switch (mainView.VratZarovnani(e.RowIndex, gc))
			{
				case HorzAlignment.Near: e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft; break;
				case HorzAlignment.Center: e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; break;
				case HorzAlignment.Far: e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; break;
			}
			if (gc.DisplayFormat.FormatType != FormatType.None && gc.DisplayFormat.FormatString.Length > 0)
			{
				e.Value = gc.DisplayFormat.Format(e.Value);
				e.FormattingApplied = true;
			}
		}
	}
}
