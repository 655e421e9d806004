/*
 * A detail section type that differs from its base only by drawing its section caption in
 * lavender.
 */
using System.CodeDom;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.Components;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.DOM
{
	#region Detail
	[ToolboxBitmap(typeof(Detail))]
	public class Detail : DetailBase
	{
		protected override Color GetSectionCaptionColor()
		{
			return Color.Lavender;
		}
	}
	#endregion
}
