using System;
using System.Reflection;
using System.ComponentModel;

namespace JalveVex.Basics
{
	/// <summary>
	/// Base of all objects participating in Serialization.
	/// </summary>
	public class Atom : ICloneable
	{
		/// <summary>
		/// Konstructor
		/// </summary>
		public Atom()
		{
		}

		// clonování je jednoduché, protože u všech komponent jsou všechna data uložená VALUE
		// toto ale breakne, jakmile použiji typy, které nejsou kopírovatené (graphics objects...)
		/// <summary>
		/// Default implementation - clones public stored properties.
		/// </summary>
		/// <returns></returns>
		public virtual object Clone()
		{
			System.Type t = GetType();
			object result = t.GetConstructor(new System.Type[] {}).Invoke(null);
			
			PropertyInfo[] properties = t.GetProperties(BindingFlags.Instance | BindingFlags.Public);
			foreach (PropertyInfo pi in properties)
			{
				StoredAttribute sa = (StoredAttribute)Attribute.GetCustomAttribute(pi, typeof(StoredAttribute));
				if(sa != null)
				{
					object got = pi.GetValue(this, null);

					// Only properties whose StoredType includes the Copy flag are copied. The
					// others keep whatever the new instance's constructor gave them.
					if((sa.StoredType & StoredTypes.Copy) == 0)
						continue;

					// výchozí hodnota se nekopíruje
					DefaultValueAttribute att = (DefaultValueAttribute)Attribute.GetCustomAttribute(pi, typeof(DefaultValueAttribute));
					if(att != null)
					{
						object tester = att.Value;
						if(object.Equals(got, tester))
							continue;
					}

					// hodnota, kterou ShouldSerialize vylučuje, se nekopíruje
					MethodInfo shouldSerialize = GetType().GetMethod("ShouldSerialize" + pi.Name);
					// The ShouldSerialize<Name> method is looked up by reflection and must be
					// public, parameterless and return bool, or the cast throws.
					if(shouldSerialize != null && !((bool)shouldSerialize.Invoke(this, null)))
						continue;

					if(got == null)
						pi.SetValue(result, got, null);
					else
					{
					 // ICloneable values are cloned; any other reference is shared between the
					 // original and the copy.
					 if (got is ICloneable)
						 	pi.SetValue(result, (got as ICloneable).Clone(), null);
					 else
						 pi.SetValue(result, got, null);
					}
				}
			}
			return result;
		}
	} // Atom
} // namespace
