// Stand-in for the Excel interop assembly: a workbook window.
namespace MSExcel
{
	public class Window
	{
		public bool DisplayGridlines { get; set; }
	}
}
