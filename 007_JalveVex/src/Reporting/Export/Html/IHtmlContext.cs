using System.Drawing;
using System.Web.UI;

namespace JalveVex.Reporting.Export.Html
{
	/// <summary>
	/// Where HTML adapters write: the writer, the length units and the place images go.
	/// </summary>
	public interface IHtmlContext
	{
		HtmlTextWriter Writer { get; }
		/// <summary>Returns the address under which the image can be shown.</summary>
		string AddImage(Bitmap bitmap);
		float Scale { get; }
		string Units { get; }
		bool SupportImages { get; }
		string FormatUnits(float value);
	}
}
