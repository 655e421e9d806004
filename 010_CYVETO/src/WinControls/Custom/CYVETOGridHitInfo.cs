using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Klíče označující pozici myši nad gridem.
	/// </summary>
	public class CYVETOGridHitInfo
	{
		/// <summary>
		/// Handled starts false and is set only by callers.
		/// </summary>
		private bool handled;
		private bool inRow=false;
		private string column_FieldName = null;

		/// <summary>
		/// The constructor copies InRow and the column's field name from the grid hit info, so
		/// later reads do not depend on the grid.
		/// </summary>
		internal CYVETOGridHitInfo (GridHitInfo info)
		{
            inRow = info.InRow;

			// The field name stays null when the pointer is not over a column.
			if (info.Column != null)
				column_FieldName = info.Column.FieldName;
		}
	
		/// <summary>
		/// Curosr nad datovou řádkou?
		/// </summary>
		public bool InRow { get { return inRow; } }

		/// <summary>
		/// FieldName sloupce, nad kterým je myš
		/// </summary>
		public string Column_FieldName { get{ return column_FieldName; } }

		/// <summary>
		/// Příznak, že událost byla zpracována - stiskla-nepustila-neodchytáváme
		/// </summary>
		public bool Handled { get {return handled; } set { handled = value;} }
	}
}
