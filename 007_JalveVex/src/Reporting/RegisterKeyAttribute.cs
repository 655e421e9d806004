/*
 * A class-only attribute holding one string key, set through its constructor and read back through
 * Key.
 */
using System;

namespace JalveVex.Reporting
{
	[AttributeUsage(AttributeTargets.Class)]
	public class RegisterKeyAttribute : Attribute
	{
		private string key = string.Empty;
		public RegisterKeyAttribute(string key)
		{
			this.key = key;
		}
		
		public string Key
		{
			get { return key; }
		}
	}	
}
