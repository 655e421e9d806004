/*
 * Marker attribute with no data, allowed only on classes.
 */
using System;

namespace JalveVex.Basics
{
	[AttributeUsage(AttributeTargets.Class)]
	public class NeedRegisterAttribute : System.Attribute
	{
		public NeedRegisterAttribute()
		{
		}
	}
}
