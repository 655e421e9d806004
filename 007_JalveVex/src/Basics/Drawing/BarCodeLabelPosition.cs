/*
 * Where a bar code's label sits: above or below, aligned left, center or right.
 */
namespace JalveVex.Basics.Drawing
{
	public enum BarCodeLabelPosition
	{
		TopLeft,
		TopCenter,
		TopRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}
}
