/*
 * Bundles several commands into one unit that undoes and redoes its children together.
 */
namespace JalveVex.Reporting.CommandModel
{
	/// <summary>
	/// Summary description for CompositeCommand.
	/// </summary>
	class CompositeCommand : Command
	{
		private CommandCollection commands = new CommandCollection();

		public CompositeCommand()
		{
		}

		public CommandCollection Commands
		{
			get {return commands;}
		}

		public override void Undo()
		{
			// Reverse order reverts the last child first, so each step is undone before the steps
			// it followed.
			for(int i = Commands.Count-1; i >= 0; i--)
			{
				Commands[i].Undo();
			}
		}

		public override void Redo()
		{
			for(int i = 0; i < Commands.Count; i++)
			{
				Commands[i].Redo();
			}
		}
	}
}
