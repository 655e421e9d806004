using System;
using System.ComponentModel;
using JalveVex.Basics;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// A running total of a field of a data band (sum, count, average, minimum, maximum);
	/// scripts read it as Band.Aggregates("name").Value.
	/// </summary>
	public class Aggregate : Atom
	{
		private string name = string.Empty;
		private string dataField = string.Empty;
		private AggregateFunction function = AggregateFunction.Sum;
		private decimal sum;
		private int count;
		private object min;
		private object max;

		[Stored(StoredModes.Value)]
		[DefaultValue("")]
		public string Name { get { return name; } set { name = value; } }

		[Stored(StoredModes.Value)]
		[DefaultValue("")]
		public string DataField { get { return dataField; } set { dataField = value; } }

		[Stored(StoredModes.Value)]
		[DefaultValue(AggregateFunction.Sum)]
		public AggregateFunction Function { get { return function; } set { function = value; } }

		public void Reset()
		{
			sum = 0;
			count = 0;
			min = null;
			max = null;
		}

		/// <summary>
		/// Adds the band's current value of DataField (null and DBNull are skipped, Count counts records).
		/// </summary>
		public void Process(DataBand band)
		{
			if (band != null && band.LineNumber == 1)
				Reset();
			if (function == AggregateFunction.Count)
			{
				count++;
				return;
			}
			object value = band == null || dataField == string.Empty ? null : band[dataField];
			if (value == null || value is DBNull)
				return;
			count++;
			if (value is IConvertible && !(value is string) && !(value is DateTime))
				sum += Convert.ToDecimal(value);
			IComparable c = value as IComparable;
			if (c != null)
			{
				if (min == null || c.CompareTo(min) < 0) min = value;
				if (max == null || c.CompareTo(max) > 0) max = value;
			}
		}

		[Browsable(false)]
		public object Value
		{
			get
			{
				switch (function)
				{
					case AggregateFunction.Count: return count;
					case AggregateFunction.Avg: return count == 0 ? 0m : sum / count;
					case AggregateFunction.Min: return min;
					case AggregateFunction.Max: return max;
					default: return sum;
				}
			}
		}
	}
}
