/*
 * Acts as a DataNavigator over an ITypedList that exposes no records: Current and FirstRecord are
 * null, HasMoreItems is false, RecordNumber is 0, and MoveNext and Reset do nothing. It only
 * describes structure, since GetChildNavigators returns a named child navigator for each property
 * reachable through its descriptor.
 */
using System.ComponentModel;

namespace JalveVex.Reporting.Data
{
	internal class TypedListNavigator : DataNavigator
	{
		private ITypedList typedList;
		private PropertyDescriptor descriptor;

		public TypedListNavigator(ITypedList typedList, PropertyDescriptor descriptor)
		{
			this.typedList = typedList;
			this.descriptor = descriptor;
		}


		public override object Current 
		{
			get
			{
				return null;
			}
		}

		public override object FirstRecord
		{
			get
			{
				return null;
			}
		}

		public override void MoveNext()
		{
			
		}

		public override void Reset()
		{
			
		}

		public override bool HasMoreItems 
		{
			get
			{
				return false;
			}
		}

		public override int RecordNumber
		{
			get
			{
				return 0;
			}
		}


		public override DataNavigator[] GetChildNavigators() 
		{
			// The accessor array holds just this navigator's descriptor, so the typed list reports
			// the properties of that member. Each child repeats this with its own descriptor,
			// which lets the schema be walked level by level.
			PropertyDescriptorCollection properties = typedList.GetItemProperties (new PropertyDescriptor[]{descriptor});
			DataNavigator[] navigators = new DataNavigator[properties.Count];
			int n=0;
			foreach (PropertyDescriptor propertyDescriptor in properties)
			{
				navigators[n] = new TypedListNavigator (typedList, propertyDescriptor);
				navigators[n++].Name = propertyDescriptor.Name;
			}
			return navigators;
		}
	}
}
