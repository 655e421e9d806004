// Stand-in for the Excel interop assembly: the open workbooks.
using System.Collections.Generic;

namespace MSExcel
{
	public class Workbooks
	{
		private Application application;
		private List<Workbook> items = new List<Workbook>();

		internal Workbooks(Application application)
		{
			this.application = application;
		}

		public int Count { get { return items.Count; } }

		/// <summary>
		/// The template is ignored, while Excel's Add bases the new workbook on it.
		/// </summary>
		public Workbook Add(object template)
		{
			Workbook w = new Workbook();
			items.Add(w);
			return w;
		}

		internal void Clear()
		{
			items.Clear();
		}
	}
}
