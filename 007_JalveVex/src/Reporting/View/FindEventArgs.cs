/*
 * Event data carrying the FindTextArgument of a text search; handlers can replace it through the
 * setter.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.View
{
	public class FindEventArgs: EventArgs
	{
		private FindTextArgument findTextArgument;
		public FindEventArgs(FindTextArgument text)
		{
			findTextArgument = text;
		}

		public FindTextArgument FindTextArgument
		{
			get{return findTextArgument;}
			set{findTextArgument = value;}
		}
	}

}
