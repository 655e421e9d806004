/*
 * Walks the items of an IList by index. The position starts before the first item: MoveNext
 * advances it, Current reads the item there, and HasMoreItems looks one step ahead.
 */
using System.Collections;
using System.ComponentModel;
using JalveVex.Basics.Utils;

namespace JalveVex.Reporting.Data
{
	/// <summary>
	/// Walks the items of a list.
	/// </summary>
	internal class ListDataNavigator : DataNavigator
	{
		private IList list;
		/// <summary>
		/// A position of -1 means "before the first item", so Current is null until the first
		/// MoveNext.
		/// </summary>
		private int position = -1;

		public ListDataNavigator(IList list)
		{
			this.list = list;
		}

		public override object Current
		{
			get { return position >= 0 && position < list.Count ? list[position] : null; }
		}

		public override object FirstRecord
		{
			get { return list.Count > 0 ? list[0] : null; }
		}

		public override void MoveNext()
		{
			position++;
		}

		public override void Reset()
		{
			position = -1;
		}

		public override bool HasMoreItems
		{
			// With 3 items this is true at positions -1, 0 and 1, and false once MoveNext has
			// reached position 2.
			get { return position + 1 < list.Count; }
		}

		public override int RecordNumber
		{
			// The number is 1-based, so position 0 gives 1. In propagate mode it counts one ahead,
			// giving 2.
			get { return position + 1 + (PropogateMode ? 1 : 0); }
		}

		public override DataNavigator[] GetChildNavigators()
		{
			// The fields are the item properties of the list, as reported by TypeUtils, rather
			// than the properties of a single record.
			PropertyDescriptorCollection props = TypeUtils.GetListItemProperties(list);
			DataNavigator[] result = new DataNavigator[props.Count];
			for (int i = 0; i < props.Count; i++)
			{
				result[i] = new TypeNavigator(props[i].PropertyType);
				result[i].Name = props[i].Name;
			}
			return result;
		}
	}
}
