// Stand-in for the Excel interop assembly: one edge line of a range.
namespace MSExcel
{
	public class Border
	{
		public object Color { get; set; }
		public object LineStyle { get; set; }
		public object Weight { get; set; }
	}
}
