namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// A click on an item known by its id.
	/// </summary>
	public delegate void StringClickDelegate(string id);
}
