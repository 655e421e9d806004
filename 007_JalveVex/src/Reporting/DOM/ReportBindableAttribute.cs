/*
 * Attribute that marks whether a member can be bound in a report; it defaults to true. Match
 * compares only the flag, so filtering with Yes selects bindable members.
 */
using System;
using System.Drawing.Design;

namespace JalveVex.Reporting.DOM
{
	public class ReportBindableAttribute : Attribute
	{
		private bool isBindable = true;
		/// <summary>
		/// Shared instance with the flag set to true, returned by Yes.
		/// </summary>
		private static ReportBindableAttribute yes = new ReportBindableAttribute( true );

		public ReportBindableAttribute()
		{}
		public ReportBindableAttribute( bool isBindable )
		{
			this.isBindable = isBindable;
		}
		public bool IsBindable
		{
			get
			{
				return isBindable;
			}
		}
		public override bool Match(object obj)
		{
			if( ! ( obj is ReportBindableAttribute ) )
				return false;
			else
				return this.isBindable == ( (ReportBindableAttribute)obj ).IsBindable;
		}

		public static ReportBindableAttribute Yes
		{
			get
			{
				return yes;
			}
		}
	}
}
