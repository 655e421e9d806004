/*
 * Moves from a field of a data row to a field of its parent row. It finds the dataset relation
 * whose only child column is this field in the row's table, then reads the requested column from
 * the related parent row. It returns null when there is no such relation or no parent row.
 */
using System.Data;

namespace JalveVex.Reporting.Data
{
	internal class DataFieldNavigator : SingleObjectDataNavigator
	{
		private DataRow dataRow;

		public DataFieldNavigator(DataRow row, string fieldName, object value) : base(value)
		{
			Name = fieldName;
			dataRow = row;
		}

		public override DataNavigator GetFieldNavigator(string name)
		{
			DataRelation rel = null;
			foreach (DataRelation dataRelation in dataRow.Table.DataSet.Relations)
			{
				if (dataRelation.ChildTable == dataRow.Table && 
					dataRelation.ChildColumns.Length == 1 &&
					dataRelation.ChildColumns[0].ColumnName == this.Name)
				{
					rel = dataRelation;
					break;
				}
			}
			if (rel != null)
			{
				DataRow parentRow = dataRow.GetParentRow(rel);
				if (parentRow != null)
					return new DataFieldNavigator(parentRow, name, parentRow[name]);
				else
					return null;
			}
			else
				return null;
		}
	}
}
