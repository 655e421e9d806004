/*
 * Declares three marker attributes: one for constructors or properties, one for constructors that
 * carries an AutoConstructorKind, and one that names a source property for a constructor
 * parameter.
 */
using System;

namespace JalveVex.Basics.Utils
{
	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Property)]
	public class EntityPropertyAttribute : Attribute
	{
		public EntityPropertyAttribute()
		{
		}
	}

	[AttributeUsage(AttributeTargets.Constructor)]
	public class AutoConstructorAttribute : Attribute
	{
		/// <summary>
		/// Stays Special when the parameterless constructor is used.
		/// </summary>
		AutoConstructorKind kind = AutoConstructorKind.Special;
		public AutoConstructorAttribute()
		{
		}

		public AutoConstructorAttribute(AutoConstructorKind kind)
		{
			this.kind = kind;
		}

		public AutoConstructorKind Kind { get { return kind; } }
	}
	
	[AttributeUsage(AttributeTargets.Parameter)]
	public class ConstructorParamAttribute : Attribute
	{
		string sourceProperty;

		public ConstructorParamAttribute(string sourceProperty)
		{
			this.sourceProperty = sourceProperty;
		}

		public string SourceProperty { get { return sourceProperty; } }
	}
}
