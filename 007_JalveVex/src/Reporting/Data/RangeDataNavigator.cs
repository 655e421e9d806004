/*
 * A navigator over count records that carry no data. Current is simply the position. It runs from
 * 0 with no "before first" state, and it has no fields.
 */
namespace JalveVex.Reporting.Data
{
	/// <summary>
	/// A given number of records without data; Current is the record number.
	/// </summary>
	internal class RangeDataNavigator : DataNavigator
	{
		private int count;
		/// <summary>
		/// This starts at 0, not at -1 as in the list and table navigators. RecordNumber is
		/// therefore the position itself, with no +1.
		/// </summary>
		private int position = 0;

		public RangeDataNavigator(int count)
		{
			this.count = count;
		}

		public override object Current
		{
			get { return position; }
		}

		public override object FirstRecord
		{
			get { return count > 0 ? (object)1 : null; }
		}

		public override void MoveNext()
		{
			position++;
		}

		public override void Reset()
		{
			position = 0;
		}

		public override bool HasMoreItems
		{
			// For a count of 3 this is true at positions 0, 1 and 2, so MoveNext runs three times
			// before it turns false. A count of 0 yields no records.
			get { return position < count; }
		}

		public override int RecordNumber
		{
			get { return position + (PropogateMode ? 1 : 0); }
		}

		public override DataNavigator[] GetChildNavigators()
		{
			return new DataNavigator[0];
		}
	}
}
