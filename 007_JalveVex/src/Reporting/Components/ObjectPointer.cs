namespace JalveVex.Reporting.Components
{
	/// <summary>
	/// A named data object of a report.
	/// </summary>
	public class ObjectPointer
	{
		private string name;
		private object item;

		public ObjectPointer(string name, object item)
		{
			this.name = name;
			this.item = item;
		}

		public string Name { get { return name; } set { name = value; } }
		public object Item { get { return item; } set { item = value; } }

		public override string ToString()
		{
			return name;
		}
	}
}
