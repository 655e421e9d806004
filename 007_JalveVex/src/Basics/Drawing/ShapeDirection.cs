/*
 * The four directions a value of this type can take: Up, Down, Left, Right.
 */
namespace JalveVex.Basics.Drawing
{
	public enum ShapeDirection
	{
		Up,
		Down,
		Left,
		Right
	}
}
