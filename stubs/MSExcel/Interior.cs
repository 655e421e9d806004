// Stand-in for the Excel interop assembly: the fill of a range.
namespace MSExcel
{
	public class Interior
	{
		public object Color { get; set; }
		public object ColorIndex { get; set; }
	}
}
