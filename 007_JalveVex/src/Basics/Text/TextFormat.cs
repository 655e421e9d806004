/*
 * Describes how a value becomes display text: a style, a mask, and optional overrides of the
 * culture's number and date settings. FormatValue returns General values as plain ToString. For
 * other styles it parses string input into a double, a decimal or a DateTime according to the
 * style. It then formats through copies of the current culture's NumberFormatInfo and
 * DateTimeFormatInfo, which it overwrites with this object's separators, digits and patterns only
 * when UseCultureSettings is off. Any exception raised while formatting comes back as its message
 * text instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using JalveVex.Basics.Utils;
using JalveVex.Basics.Text.Design;

namespace JalveVex.Basics.Text
{
	[TypeConverter(typeof(UniTypeConverter))]
	[Editor(typeof(FormatEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public class TextFormat:Atom
	{
		private TextFormatStyle style = TextFormatStyle.General;
		private string formatMask=string.Empty;
		private int decimalPlaces = 2;
		private string groupSeparator = " ";
		private string decimalSeparator = ".";
		private string dateSeparator = ".";
		private string currencySymbol = "$";
		private bool useCultureSettings=true;
		private bool useGroupSeparator = true;
		/// <summary>
		/// The five pattern ints are copied straight into the matching NumberFormatInfo pattern
		/// properties. A value outside the range that class accepts throws there, and FormatValue
		/// then returns the exception message.
		/// </summary>
		private int currencyPositivePattern = 0;
		private int currencyNegativePattern = 0;
		private int percentPositivePattern = 0;
		private int percentNegativePattern = 0;
		private int numberNegativePattern = 0;
		[DefaultValue(TextFormatStyle.General)]
		[Stored(StoredModes.Value)]
			public TextFormatStyle FormatStyle
		{
			get{return style;}
			set
			{
				if(style != value)
				{
					style = value;
					// Switching to Date or Time replaces the mask with the standard short date "d"
					// or short time "t" pattern. Other styles leave the mask untouched, and
					// setting the current style again does nothing.
					switch(style)
					{
						case TextFormatStyle.Date:
							FormatMask = "d";
							break;
						case TextFormatStyle.Time:
							FormatMask = "t";
							break;
					}
				}
					
			}
		}
		[Stored(StoredModes.Value)]
		[DefaultValue("")]
			public string FormatMask
		{
			get{return formatMask;}
			set{formatMask = value;}
		}
		[DefaultValue(2)]
		[Stored(StoredModes.Value)]
		public int DecimalPlaces
		{
			get{return decimalPlaces;}
			set{decimalPlaces = value;}
		}
		[DefaultValue(" ")]
		[Stored(StoredModes.Value)]
		public string GroupSeparator
		{
			get{return groupSeparator;}
			set{groupSeparator = value;}
		}
		[DefaultValue(".")]
		[Stored(StoredModes.Value)]
		public string DecimalSeparator
		{
			get{return decimalSeparator;}
			set{decimalSeparator = value;}
		}
		[Stored(StoredModes.Value)]
		[DefaultValue(".")]
			public string DateSeparator
		{
			get{return dateSeparator;}
			set{dateSeparator = value;}
		}
		[Stored(StoredModes.Value)]
		[DefaultValue("$")]
			public string CurrencySymbol
		{
			get{return currencySymbol;}
			set{currencySymbol = value;}
		}
		[Stored(StoredModes.Value)]
		[DefaultValue("true")]
			public bool UseCultureSettings
		{
			get{return useCultureSettings;}
			set{useCultureSettings = value;}
		}
		[Stored(StoredModes.Value)]
		[DefaultValue("true")]
		public bool UseGroupSeparator 
		{
			get { return useGroupSeparator; }
			set { useGroupSeparator = value; }
		}
		[DefaultValue(0)]
		[Stored(StoredModes.Value)]
		public int CurrencyPositivePattern
		{
			get { return currencyPositivePattern; }
			set { currencyPositivePattern = value; }
		}
		[Stored(StoredModes.Value)]
		[DefaultValue(0)]
		public int CurrencyNegativePattern
		{
			get { return currencyNegativePattern; }
			set { currencyNegativePattern = value; }
		}
		[Stored(StoredModes.Value)]
		[DefaultValue(0)]
		public int PercentPositivePattern
		{
			get { return percentPositivePattern; }
			set { percentPositivePattern = value; }
		}
		[Stored(StoredModes.Value)]
		[DefaultValue(0)]
		public int PercentNegativePattern
		{
			get { return percentNegativePattern; }
			set { percentNegativePattern = value; }
		}
		[Stored(StoredModes.Value)]
		[DefaultValue(0)]
		public int NumberNegativePattern
		{
			get { return numberNegativePattern; }
			set { numberNegativePattern = value; }
		}
		public string FormatValue(object value)
		{
			try
			{
				// Null always yields an empty string, whatever the style.
				if(value == null)
					return string.Empty;
				if(style == TextFormatStyle.General)
					return value.ToString(); 
				// String input is parsed with invariant rules, so "1234.5" becomes a double for
				// Number or Percentage and a decimal for Currency. If parsing fails, the string is
				// kept and ends in its own ToString, because strings are not IFormattable.
				if(value is string)
				{
					switch(style)
					{
						case TextFormatStyle.Number:
						case TextFormatStyle.Percentage:
							try
							{
								value = double.Parse((string)value,NumberStyles.Any,NumberFormatInfo.InvariantInfo);
							}
							catch
							{
							}
							break;
						case TextFormatStyle.Currency:
							try
							{
								value = decimal.Parse((string)value,NumberStyles.Any,NumberFormatInfo.InvariantInfo);
							}
							catch
							{
							}
							break;
						case TextFormatStyle.Date:
						case TextFormatStyle.Time:
							try
							{
								value = DateTime.Parse((string)value,DateTimeFormatInfo.InvariantInfo);
							}
							catch
							{
							}
							break;
					}
				}
				if(value is IFormattable)
				{
					// Working on clones leaves the current culture's format objects unchanged; a
					// clone is also writable even when the original is read-only.
					NumberFormatInfo ni = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
					DateTimeFormatInfo di = (DateTimeFormatInfo)DateTimeFormatInfo.CurrentInfo.Clone();
					if(!UseCultureSettings)
					{
						ni.NumberDecimalDigits = DecimalPlaces;
						if(UseGroupSeparator)
						{
							// A group size of 3 groups digits in threes, so 1234567 prints as 1
							// 234 567 with the default separator. An empty GroupSeparator keeps
							// the culture's separator.
							ni.NumberGroupSizes = new int[]{3,3,3,3,3};
							ni.CurrencyGroupSizes = new int[]{3,3,3,3,3};
							ni.PercentGroupSizes = new int[]{3,3,3,3,3};	
							if(GroupSeparator.Length!=0)
							{
								ni.NumberGroupSeparator = GroupSeparator;
								ni.CurrencyGroupSeparator = GroupSeparator;
								ni.PercentGroupSeparator = GroupSeparator;
							}
						}
						else
						{
							// A single group size of zero turns grouping off, so 1234567 prints
							// with no separators.
							ni.NumberGroupSizes = new int[1];
							ni.CurrencyGroupSizes = new int[1];
							ni.PercentGroupSizes = new int[1];	
						}
						ni.NumberDecimalSeparator = DecimalSeparator;
						ni.PercentDecimalDigits = DecimalPlaces;
						ni.PercentDecimalSeparator = DecimalSeparator;
						ni.CurrencySymbol = CurrencySymbol;
						ni.CurrencyDecimalDigits = DecimalPlaces;
						ni.CurrencyDecimalSeparator = DecimalSeparator;
						ni.CurrencyPositivePattern = CurrencyPositivePattern;
						ni.CurrencyNegativePattern = CurrencyNegativePattern;
						ni.NumberNegativePattern = NumberNegativePattern;
						ni.PercentPositivePattern = PercentPositivePattern;
						ni.PercentNegativePattern = PercentNegativePattern;
						// On the date side only the separator is overridden; the patterns still
						// come from the culture.
						di.DateSeparator = DateSeparator;
					}
					switch(style)
					{
						case TextFormatStyle.Number:
							// With the default settings and UseCultureSettings off, 1234.5 formats
							// as "1 234.50".
							return ((IFormattable)value).ToString("n",ni);
						case TextFormatStyle.Currency:
							// With the defaults, pattern 0 puts the symbol first, so 1234.5
							// formats as "$1 234.50".
							return ((IFormattable)value).ToString("c",ni); 
						case TextFormatStyle.Percentage:
							// "p" multiplies by 100, so 0.125 formats as "12.50 %" with the
							// defaults.
							return ((IFormattable)value).ToString("p",ni);
						case TextFormatStyle.Date:
							// Date and Time use the mask that the FormatStyle setter filled with
							// "d" or "t" unless it was changed later; an empty mask gives the
							// general date format.
							return ((IFormattable)value).ToString(formatMask,di);
						case TextFormatStyle.Time:
							return ((IFormattable)value).ToString(formatMask,di);
						case TextFormatStyle.Custom:
							// A null provider means the current culture applies, so none of this
							// object's overrides reach Custom output.
							return ((IFormattable)value).ToString(FormatMask,null);
						default:
							return value.ToString();
					}
				}
				else
					return value.ToString();
			}
			catch(Exception e)
			{
				return e.Message;
			}
		}
		public override string ToString()
		{
			return FormatStyle.ToString();
		}
	}
}
