// Stand-in for the Excel interop assembly: the creatable application class.
namespace MSExcel
{
	public class ApplicationClass : Application
	{
	}
}
