/*
 * A label derived from AvLabel that stores two integers, TopProSimple and TopProDetail, which its
 * own code never reads or uses.
 */
using System;

namespace CYVETO.WinControls.Filter
{
  internal class AvLabelProFilter : CYVETO.WinControls.Basic.AvLabel
  {
    public AvLabelProFilter()
    {}

		/// <summary>
		/// Starts at -1, while TopProDetail starts at 0.
		/// </summary>
		private Int32 topProSimple = -1;
		public Int32 TopProSimple
		{
			get
			{
				return topProSimple;
			}
			set
			{
				topProSimple = value;
			}
		}
		private Int32 topProDetail = 0;
		public Int32 TopProDetail
		{
			get
			{
				return topProDetail;
			}
			set
			{
				topProDetail = value;
			}
		}
	}
}
