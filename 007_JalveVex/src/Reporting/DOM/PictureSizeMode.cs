/*
 * How a picture fits its box, with Normal and Stretch as the choices.
 */
namespace JalveVex.Reporting.DOM
{
	public enum PictureSizeMode
	{
		Normal,
		Stretch
	}
}
