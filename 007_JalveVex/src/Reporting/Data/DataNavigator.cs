using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using JalveVex.Basics.Utils;

namespace JalveVex.Reporting.Data
{
	/// <summary>
	/// Walks the records of a data source and gives the fields of the current one.
	/// </summary>
	public abstract class DataNavigator
	{
		private string name = string.Empty;
		private bool propogateMode = false;

		public string Name { get { return name; } set { name = value; } }

		/// <summary>
		/// While set, record numbers count the record being propagated (one ahead).
		/// </summary>
		public bool PropogateMode { get { return propogateMode; } set { propogateMode = value; } }

		public abstract object Current { get; }
		public abstract object FirstRecord { get; }
		public abstract void MoveNext();
		public abstract void Reset();
		public abstract bool HasMoreItems { get; }
		public abstract int RecordNumber { get; }

		/// <summary>
		/// Navigators of the fields of a record (for the data sources tree); by default the properties of the first record.
		/// </summary>
		public virtual DataNavigator[] GetChildNavigators()
		{
			object record = FirstRecord;
			if (record == null)
				return new DataNavigator[0];
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(record);
			DataNavigator[] result = new DataNavigator[props.Count];
			for (int i = 0; i < props.Count; i++)
			{
				result[i] = new TypeNavigator(props[i].PropertyType);
				result[i].Name = props[i].Name;
			}
			return result;
		}

		/// <summary>
		/// A navigator over the value of a field of the current record.
		/// </summary>
		public virtual DataNavigator GetFieldNavigator(string name)
		{
			return CreateNavigator(GetFieldValue(name));
		}

		/// <summary>
		/// The value of a field of the current record: a column of a row, a key of a dictionary or a property.
		/// </summary>
		public virtual object GetFieldValue(string field)
		{
			object record = Current;
			if (record == null)
				throw new DataNavigationException(field, "No current record in '" + Name + "'", null);
			if (record is DataRowView)
				return ((DataRowView)record)[field];
			if (record is DataRow)
				return ((DataRow)record)[field];
			if (record is IDictionary)
				return ((IDictionary)record)[field];
			PropertyDescriptor pd = TypeDescriptor.GetProperties(record).Find(field, true);
			if (pd == null)
				throw new DataNavigationException(field, "Field '" + field + "' not found in '" + Name + "'", null);
			return pd.GetValue(record);
		}

		protected static PropertyDescriptorCollection GetTypePropertiesDescriptors(Type type)
		{
			if (type == null || type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime))
				return new PropertyDescriptorCollection(null);
			return TypeDescriptor.GetProperties(type);
		}

		/// <summary>
		/// The navigator that fits a data object: data set, table or view, typed list, list, type or single object.
		/// </summary>
		public static DataNavigator CreateNavigator(object dataObject)
		{
			if (dataObject == null || dataObject is DBNull)
				return CreateRangeNavigator(0);
			if (dataObject is DataSet)
				return new DataSetDataNavigator(dataObject);
			if (dataObject is DataTable)
				return new DataTableDataNavigator(((DataTable)dataObject).DefaultView);
			if (dataObject is DataView)
				return new DataTableDataNavigator((DataView)dataObject);
			if (dataObject is Type)
				return new TypeNavigator((Type)dataObject);
			if (dataObject is IListSource)
				return CreateNavigator(((IListSource)dataObject).GetList());
			if (dataObject is IList)
				return new ListDataNavigator((IList)dataObject);
			return new SingleObjectDataNavigator(dataObject);
		}

		/// <summary>
		/// A navigator over count empty records (a band repeated count times).
		/// </summary>
		public static DataNavigator CreateRangeNavigator(int count)
		{
			return new RangeDataNavigator(count);
		}
	}
}
