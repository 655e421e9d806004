/*
 * Two diagonal directions, named after the slash and backslash characters.
 */
namespace JalveVex.Basics.Drawing
{
	public enum LineDirection
	{
		Slash,
		BackSlash
	}
}
