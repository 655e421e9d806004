/*
 * Holds an aggregate expression, which is stored and edited in the designer with the script
 * editor, plus a Value slot that is hidden from the property grid.
 */
using System.Drawing.Design;
using System.ComponentModel;
using JalveVex.Basics;
using JalveVex.Reporting.Data;

namespace JalveVex.Reporting.DOM
{
	public class AggregateGroup : Atom
	{
		string expression = string.Empty;

		[Stored(StoredModes.Value)]
		[Editor(typeof(Design.ScriptEditor), typeof(UITypeEditor))]
		[DefaultValue("")]
		public string Expression
		{
			get { return expression; } 
			set { expression = value;	}
		}

		object value = null;
		[Browsable(false)]
		public object Value
		{
			get { return this.value; }
			set { this.value = value; }
		}
	}
}
