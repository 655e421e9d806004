/*
 * Presents a single object as a one-record data source. Current and FirstRecord always return that
 * object. HasMoreItems stays true only until the first MoveNext, and Reset makes it true again.
 */
using System.ComponentModel;

namespace JalveVex.Reporting.Data
{
	class SingleObjectDataNavigator : DataNavigator
	{
		object dataObject;
		bool moved = false;

		public SingleObjectDataNavigator(object dataObject)
		{
			this.dataObject = dataObject;
			Reset();
		}

		public object DataObject { get { return dataObject; } }

		public override object Current
		{
			get { return dataObject; }
		}

		public override object FirstRecord
		{
			get { return dataObject; }
		}

		public override void MoveNext()
		{
			moved = true;
		}

		public override void Reset()
		{
			moved = false;
		}

		public override bool HasMoreItems
		{
			get { return (!moved); }
		}

		public override int RecordNumber
		{
			get
			{
				// Example: after MoveNext with PropogateMode on, this returns 1 + 1 = 2; before
				// any move with PropogateMode off, it returns 0.
				int res = 0;
				if (moved)
					res += 1;
				if (PropogateMode)
					res += 1;
				return res;
			}
		}
	}
}
