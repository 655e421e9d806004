// Stand-in for the Excel interop assembly: a workbook with one sheet; Close(true, name) saves it as SpreadsheetML.
using System.Xml;

namespace MSExcel
{
	public class Workbook
	{
		private Worksheet sheet = new Worksheet();

		public object ActiveSheet { get { return sheet; } }

		public void Close(object saveChanges, object fileName, object routeWorkbook)
		{
			// Excel also saves when no file name is given; here saving needs a true flag and a
			// string name, and every cell is written as a String in one sheet.
			if (saveChanges is bool && (bool)saveChanges && fileName is string)
				Save((string)fileName);
		}

		private void Save(string fileName)
		{
			const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
			XmlTextWriter w = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
			try
			{
				w.Formatting = Formatting.Indented;
				w.WriteStartDocument();
				w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
				w.WriteStartElement("Workbook", ss);
				w.WriteAttributeString("xmlns", "ss", null, ss);
				w.WriteStartElement("Worksheet", ss);
				w.WriteAttributeString("ss", "Name", ss, "Sheet1");
				w.WriteStartElement("Table", ss);
				for (int row = 1; row <= sheet.RowCount; row++)
				{
					w.WriteStartElement("Row", ss);
					w.WriteAttributeString("ss", "Index", ss, row.ToString());
					for (int col = 1; col <= sheet.ColumnCount; col++)
					{
						string text = sheet.GetText(row, col);
						if (text == null)
							continue;
						w.WriteStartElement("Cell", ss);
						w.WriteAttributeString("ss", "Index", ss, col.ToString());
						w.WriteStartElement("Data", ss);
						w.WriteAttributeString("ss", "Type", ss, "String");
						w.WriteString(text);
						w.WriteEndElement();
						w.WriteEndElement();
					}
					w.WriteEndElement();
				}
				w.WriteEndElement();
				w.WriteEndElement();
				w.WriteEndElement();
				w.WriteEndDocument();
			}
			finally
			{
				w.Close();
			}
		}
	}
}
