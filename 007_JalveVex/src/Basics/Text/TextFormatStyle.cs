/*
 * Names the styles a value can be formatted with, from general to custom.
 */
namespace JalveVex.Basics.Text
{
	public enum TextFormatStyle
	{
		General,
		Number,
		Currency,
		Percentage,
		Date,
		Time,
		Custom
	}
}
