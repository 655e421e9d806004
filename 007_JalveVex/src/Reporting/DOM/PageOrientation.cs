/*
 * The orientation of a page, either portrait or landscape.
 */
namespace JalveVex.Reporting.DOM
{
	public enum PageOrientation
	{
		Portrait,
		Landscape
	}
}
