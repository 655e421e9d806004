using System.Collections;
using System.Data;

namespace JalveVex.Reporting.Data
{
	/// <summary>
	/// Walks the rows of a data view; a field path goes on through a column (to the parent row) or a child relation.
	/// </summary>
	internal class DataTableDataNavigator : DataNavigator
	{
		private DataView view;
		private int position = -1;

		public DataTableDataNavigator(DataView view)
		{
			this.view = view;
		}

		public DataView View { get { return view; } }

		public override object Current
		{
			get { return position >= 0 && position < view.Count ? view[position] : null; }
		}

		public override object FirstRecord
		{
			get { return view.Count > 0 ? view[0] : null; }
		}

		public override void MoveNext()
		{
			position++;
		}

		public override void Reset()
		{
			position = -1;
		}

		public override bool HasMoreItems
		{
			get { return position + 1 < view.Count; }
		}

		public override int RecordNumber
		{
			get { return position + 1 + (PropogateMode ? 1 : 0); }
		}

		/// <summary>
		/// The columns (as typed fields) and the child relations of the table.
		/// </summary>
		public override DataNavigator[] GetChildNavigators()
		{
			DataTable table = view.Table;
			ArrayList result = new ArrayList();
			foreach (DataColumn column in table.Columns)
			{
				DataNavigator nav = new TypeNavigator(column.DataType);
				nav.Name = column.ColumnName;
				result.Add(nav);
			}
			foreach (DataRelation relation in table.ChildRelations)
			{
				DataNavigator nav = new DataTableDataNavigator(relation.ChildTable.DefaultView);
				nav.Name = relation.RelationName;
				result.Add(nav);
			}
			return (DataNavigator[])result.ToArray(typeof(DataNavigator));
		}

		public override DataNavigator GetFieldNavigator(string name)
		{
			DataRowView row = (DataRowView)(Current != null ? Current : FirstRecord);
			if (row == null)
				return null;
			if (view.Table.Columns.Contains(name))
				return new DataFieldNavigator(row.Row, name, row[name]);
			DataRelation relation = view.Table.ChildRelations[name];
			if (relation != null)
				return new DataTableDataNavigator(row.CreateChildView(relation));
			return null;
		}
	}
}
