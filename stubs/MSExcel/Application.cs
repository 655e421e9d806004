// Stand-in for the Excel interop assembly: the application object (no Excel runs; workbooks live in memory).
namespace MSExcel
{
	public class Application
	{
		private Workbooks workbooks;
		private Window activeWindow = new Window();

		public Application()
		{
			workbooks = new Workbooks(this);
		}

		public bool Visible { get; set; }
		public bool DisplayAlerts { get; set; }
		public bool Interactive { get; set; }
		public bool EnableAnimations { get; set; }
		public bool EnableEvents { get; set; }
		public bool EnableAutoComplete { get; set; }
		public Window ActiveWindow { get { return activeWindow; } }
		public Workbooks Workbooks { get { return workbooks; } }

		public void Quit()
		{
			workbooks.Clear();
		}
	}
}
