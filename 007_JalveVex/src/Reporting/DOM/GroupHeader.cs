using System.ComponentModel;
using System.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Band that starts a group: it renders when GroupValue (set by a data binding) changes;
	/// before it the footers of the finished group render.
	/// </summary>
	[ToolboxBitmap(typeof(GroupHeader))]
	public class GroupHeader : RegularBand
	{
		private object groupValue;
		private object lastValue;
		private bool started = false;

		public override int SortPriority { get { return 1; } }

		[Browsable(false)]
		[ReportBindable]
		public object GroupValue { get { return groupValue; } set { groupValue = value; } }

		protected override Color GetSectionCaptionColor()
		{
			return Color.Khaki;
		}

		protected override bool CheckConditions()
		{
			DataBand band = OwnerBand;
			if (band == null)
				return true;
			if (band.NewPageRender || band.NewColumnRender)
				return started;
			bool first = band.LineNumber == 1 || !started;
			bool changed = first || !object.Equals(groupValue, lastValue);
			if (changed && !first)
			{
				foreach (ReportControl c in band.Controls)
				{
					GroupFooter footer = c as GroupFooter;
					if (footer != null && footer.Visible)
						footer.RenderBand();
				}
			}
			lastValue = groupValue;
			started = true;
			return changed;
		}
	}
}
