using System;

using JalveVex.Basics.Drawing;

namespace JalveVex.Basics
{
	/// <summary>
	/// Attribute to mark properties to be writing in XmlStorable.
	/// By default properties are marked as writable by value (StroreMode.Value). This is
	/// not true for complex properties. All of the properties marked with this
	/// attribute mus be wrote by name (StoreMode.Ref)
	/// ObjectCollections must be wrote as collection (StoreMode.Collection)
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class StoredAttribute : Attribute
	{
		/// <summary>
		/// With no arguments, a property is stored by value for all stored types.
		/// </summary>
		private StoredTypes storedType = StoredTypes.All;
		private StoredModes storedMode = StoredModes.Value;
		public StoredAttribute()
		{
		}
		public StoredAttribute(StoredModes storedMode)
		{
			this.storedMode = storedMode;
		}
		/// <summary>
		/// The mode comes first in the argument order, even though the type field is assigned
		/// first.
		/// </summary>
		public StoredAttribute(StoredModes storedMode, StoredTypes storedType)
		{
			this.storedType = storedType;
			this.storedMode = storedMode;
		}
		public StoredTypes StoredType
		{
			get
			{
				return storedType;
			} 

		}
		public StoredModes StoredMode
		{
			get
			{
				return storedMode;
			} 

		}
}
}
