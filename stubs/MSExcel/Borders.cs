// Stand-in for the Excel interop assembly: the edge lines of a range.
using System.Collections.Generic;

namespace MSExcel
{
	public class Borders
	{
		private Dictionary<XlBordersIndex, Border> edges = new Dictionary<XlBordersIndex, Border>();

		public Border this[XlBordersIndex index]
		{
			get
			{
				Border b;
				if (!edges.TryGetValue(index, out b))
					edges[index] = b = new Border();
				return b;
			}
		}
	}
}
