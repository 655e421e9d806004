// Stand-in for DevExpress.Utils and DevExpress.Data (a grid library that can't be had): the enums the client uses.
namespace DevExpress.Utils
{
	/// <summary>Horizontal alignment of a cell's content.</summary>
	public enum HorzAlignment { Default, Near, Center, Far }

	/// <summary>How a column's display format is applied.</summary>
	public enum FormatType { None, Numeric, DateTime, Custom }

	/// <summary>A display format: its kind and its .NET format string.</summary>
	public class FormatInfo
	{
		private FormatType formatType = FormatType.None;
		private string formatString = "";

		public FormatType FormatType { get { return formatType; } set { formatType = value; } }
		public string FormatString { get { return formatString; } set { formatString = value ?? ""; } }

		/// <summary>Formats a value with FormatString; without a format the value's own text.</summary>
		public string Format(object value)
		{
			if (value == null || value == System.DBNull.Value) return "";
			if (formatType == FormatType.None || formatString.Length == 0 || !(value is System.IFormattable))
				return value.ToString();
			string f = formatString.StartsWith("{") ? formatString : "{0:" + formatString + "}";
			return string.Format(f, value);
		}
	}
}

namespace DevExpress.Data
{
	/// <summary>The aggregate shown in a column's footer.</summary>
	public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}
