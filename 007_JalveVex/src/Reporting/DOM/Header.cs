using System.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Band before the first record of its data band, repeated at the top of each new page and column.
	/// </summary>
	[ToolboxBitmap(typeof(Header))]
	public class Header : RegularBand
	{
		public override int SortPriority { get { return 0; } }

		protected override Color GetSectionCaptionColor()
		{
			return Color.PaleGreen;
		}

		protected override bool CheckConditions()
		{
			DataBand band = OwnerBand;
			return band == null || band.NewPageRender || band.NewColumnRender || band.LineNumber == 1;
		}
	}
}
