/*
 * A navigator that describes a type rather than data. It has no records: Current and FirstRecord
 * are null, HasMoreItems is false, and MoveNext and Reset do nothing. GetChildNavigators creates
 * one TypeNavigator per property of the item type, named after that property, so the property tree
 * unfolds one level per call.
 */
using System;
using System.ComponentModel;

namespace JalveVex.Reporting.Data
{
	/// <summary>
	/// Summary description for TypeNavigator.
	/// </summary>
	internal class TypeNavigator: DataNavigator
	{
		private Type itemType;
		public TypeNavigator(Type itemType)
		{
			this.itemType=itemType;
		}
		public Type ItemType
		{
			get{return itemType;}
		}
		
		public override object Current
		{
			get{return null;}
		}

		public override object FirstRecord
		{
			get{return null;}
		}

		public override void MoveNext()
		{
		}

		public override void Reset()
		{
		}

		public override bool HasMoreItems
		{
			get{return false;}
		}

		public override int RecordNumber
		{
			get{return 0;}
		}

		public override DataNavigator[] GetChildNavigators()
		{
			PropertyDescriptorCollection props=GetTypePropertiesDescriptors(itemType);
			DataNavigator[] nav=new DataNavigator[props.Count];
			int i=0;
			foreach(PropertyDescriptor p in props)
			{
				nav[i]=new TypeNavigator(p.PropertyType);
				nav[i++].Name=p.Name;
			}
			return nav;
		}

	}
}
