using System.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Band that ends a group: the GroupHeader renders it when the group changes, and it renders after the last record.
	/// </summary>
	[ToolboxBitmap(typeof(GroupFooter))]
	public class GroupFooter : RegularBand
	{
		public override int SortPriority { get { return 3; } }

		protected override Color GetSectionCaptionColor()
		{
			return Color.Khaki;
		}

		protected override bool CheckConditions()
		{
			DataBand band = OwnerBand;
			return band == null || band.IsLastLine;
		}
	}
}
