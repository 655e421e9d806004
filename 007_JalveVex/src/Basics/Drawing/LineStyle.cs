/*
 * Line styles; BorderLine.CreatePen maps Dash through DashDotDot to pen dash styles.
 */
namespace JalveVex.Basics.Drawing
{
	public enum LineStyle
	{
		None,
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot
	}
}
