namespace JalveVex.Reporting.CommandModel
{
	/// <summary>
	/// A change of the designed document that can be undone and done again.
	/// </summary>
	public abstract class Command
	{
		public abstract void Undo();
		public abstract void Redo();
	}
}
