/*
 * Bar code symbologies; Code39 is the only member.
 */
namespace JalveVex.Basics.Drawing
{
	public enum BarCodeType
	{
		Code39
	}
}
