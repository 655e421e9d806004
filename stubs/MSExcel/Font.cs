// Stand-in for the Excel interop assembly: font settings of a range.
namespace MSExcel
{
	public class Font
	{
		public object Name { get; set; }
		public object FontStyle { get; set; }
		public object Size { get; set; }
		public object Strikethrough { get; set; }
		public object Underline { get; set; }
		public object Italic { get; set; }
		public object Bold { get; set; }
		public object Color { get; set; }
	}
}
