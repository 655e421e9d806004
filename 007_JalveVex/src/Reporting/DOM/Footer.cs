using System.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Band after the last record of its data band.
	/// </summary>
	[ToolboxBitmap(typeof(Footer))]
	public class Footer : RegularBand
	{
		public override int SortPriority { get { return 4; } }

		protected override Color GetSectionCaptionColor()
		{
			return Color.PaleGreen;
		}

		protected override bool CheckConditions()
		{
			DataBand band = OwnerBand;
			return band == null || band.IsLastLine;
		}
	}
}
