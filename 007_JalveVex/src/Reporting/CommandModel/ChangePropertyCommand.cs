/*
 * Records one property change as a Command: Undo writes back the old value and Redo writes the new
 * one, both through reflection on the target.
 */
using System.Reflection;

namespace JalveVex.Reporting.CommandModel
{
	/// <summary>
	/// A property set from one value to another.
	/// </summary>
	public class ChangePropertyCommand : Command
	{
		private object target;
		private string propertyName;
		private object newValue;
		private object oldValue;

		public ChangePropertyCommand(object target, string propertyName, object newValue, object oldValue)
		{
			this.target = target;
			this.propertyName = propertyName;
			this.newValue = newValue;
			this.oldValue = oldValue;
		}

		private void Set(object value)
		{
			// The property is looked up by name on the target's runtime type at each call, so it
			// must still exist and be writable then.
			PropertyInfo pi = target.GetType().GetProperty(propertyName);
			pi.SetValue(target, value, null);
		}

		public override void Undo()
		{
			Set(oldValue);
		}

		public override void Redo()
		{
			Set(newValue);
		}
	}
}
