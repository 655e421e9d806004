using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// The editable grid: AvROGrid whose cells can be changed, except the read-only columns;
	/// look-up columns show a drop-down of a code list (AvCiselnik) and store its key.
	/// </summary>
	public class AvRWGrid : AvROGrid
	{
		private string[] readOnlyColumns;
		private string[] dbReadOnlyColumns;
		private readonly Dictionary<string, KeyValuePair<AvCiselnik, string>> lookUps = new Dictionary<string, KeyValuePair<AvCiselnik, string>>();

		public AvRWGrid()
		{
			VnitrniGrid.ReadOnly = false;
			VnitrniGrid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
		}

		/// <summary>Columns the user may not change.</summary>
		[DefaultValue(null)]
		public string[] ReadOnlyColumns { get { return readOnlyColumns; } set { readOnlyColumns = value; PoVytvoreniSloupcu(); } }

		/// <summary>Columns the database computes; shown read-only as well.</summary>
		[DefaultValue(null)]
		public string[] DBReadOnlyColumns { get { return dbReadOnlyColumns; } set { dbReadOnlyColumns = value; PoVytvoreniSloupcu(); } }

		/// <summary>Database object the rows are saved through.</summary>
		[DefaultValue(null)]
		public string SqlObjectName { get; set; }

		/// <summary>Shows the column as a drop-down of the code list, displaying its DisplayField.</summary>
		public void AddLookUpColumn(string columnName, AvCiselnik avc)
		{
			AddLookUpColumn(columnName, avc, null);
		}

		/// <summary>Shows the column as a drop-down of the code list, displaying detailColumnName.</summary>
		public void AddLookUpColumn(string columnName, AvCiselnik avc, string detailColumnName)
		{
			lookUps[columnName] = new KeyValuePair<AvCiselnik, string>(avc, detailColumnName);
			PoVytvoreniSloupcu();
		}

		private static bool obsahuje(string[] pole, string s)
		{
			return pole != null && System.Array.IndexOf(pole, s) >= 0;
		}

		protected override void PoVytvoreniSloupcu()
		{
			DataGridView g = VnitrniGrid;
			foreach (var kv in lookUps)
			{
				if (!g.Columns.Contains(kv.Key) || g.Columns[kv.Key] is DataGridViewComboBoxColumn) continue;
				DataGridViewColumn puvodni = g.Columns[kv.Key];
				AvCiselnik c = kv.Value.Key;
				DataTable data = c.Data;
				DataGridViewComboBoxColumn combo = new DataGridViewComboBoxColumn
				{
					Name = puvodni.Name,
					DataPropertyName = puvodni.DataPropertyName,
					HeaderText = puvodni.HeaderText,
					DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox,
					ValueMember = c.KeyField,
					DisplayMember = kv.Value.Value ?? c.DisplayField
				};
				if (data != null && data.Columns.Contains(combo.ValueMember) && data.Columns.Contains(combo.DisplayMember))
					combo.DataSource = data;
				int index = puvodni.Index;
				g.Columns.RemoveAt(index);
				g.Columns.Insert(index, combo);
			}
			foreach (DataGridViewColumn col in g.Columns)
				col.ReadOnly = obsahuje(readOnlyColumns, col.Name) || obsahuje(dbReadOnlyColumns, col.Name);
		}
	}
}
