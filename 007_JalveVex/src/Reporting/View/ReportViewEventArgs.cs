using System;
 
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.View
{
	/// <summary>
	/// Provides data for the MouseDoubleClick, the Click and other
	/// events of a ViewController
	/// </summary>
	public class ReportViewEventArgs : EventArgs
	{
		private ReportControl control;
		/// <summary>
		/// The control may be null; the value is passed through unchecked.
		/// </summary>
		public ReportViewEventArgs(ReportControl control)
		{
			this.control = control;
		}
		public ReportControl Control
		{
			get
			{
				return control;
			}
		}
	}
}
