namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// The two-list picker: rows move between the left list (available) and the right list
	/// (chosen) with the arrow buttons or a double click, and Save writes the chosen ones. It is
	/// AvGrig2GridW whose right list is not edited in place: every right column is read-only.
	/// </summary>
	public class AvGrig2Grid : AvGrig2GridW
	{
		public AvGrig2Grid()
		{
			gridRight.ReadOnlyColumns = null;
			gridRight.IsMultiSelect = true;
		}

		/// <summary>Makes every column of the right list read-only once the data are there.</summary>
		public override void NactiData(string uid)
		{
			base.NactiData(uid);
			System.Data.DataTable t = gridRight.GetDataTable();
			if (t == null) return;
			string[] sloupce = new string[t.Columns.Count];
			for (int i = 0; i < sloupce.Length; i++) sloupce[i] = t.Columns[i].ColumnName;
			gridRight.ReadOnlyColumns = sloupce;
		}
	}
}
