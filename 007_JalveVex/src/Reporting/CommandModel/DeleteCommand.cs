/*
 * Undoable removal of one list item. Redo removes the item at the stored position and Undo
 * reinserts target there, which relies on the list's indices being unchanged in between.
 */
namespace JalveVex.Reporting.CommandModel
{
	/// <summary>
	/// Command object for object deletion
	/// </summary>
	internal class DeleteCommand:Command
	{
		private object target;
		private System.Collections.IList list;
		private int position; 
		
		public DeleteCommand(object target,System.Collections.IList list,int position)
		{
			this.target=target;
			this.list=list;
			this.position=position;
		}
		
		public override void Undo()  
		{
			list.Insert(position,target); 
		}  
		public override void Redo() 
		{
			list.RemoveAt(position); 
		}
	}
}
