/*
 * Records an insertion of target into list at position so that it can be reverted and replayed;
 * constructing it does not change the list.
 */
using System.Collections;
using JalveVex.Basics.Utils;

namespace JalveVex.Reporting.CommandModel
{
	class AddCommand : Command
	{
		int position;
		object target;
		IList list;

		public AddCommand(object target, IList list, int position)
		{
			this.target = target;
			this.list = list;
			this.position = position;
		}

		/// <summary>
		/// Removes by index, so the list must still hold target at position when Undo runs.
		/// </summary>
		public override void Undo()
		{
			list.RemoveAt(position);
		}

		public override void Redo()
		{
			list.Insert(position, target);
		}
	}
}
