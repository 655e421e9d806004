/*
 * Mode held by Zoom beside its scale: fit page width, fit whole page, or given scale.
 */
namespace JalveVex.Reporting.View
{
	public enum ZoomMode
	{
		Scale,
		PageWidth,
		WholePage
	}
}
