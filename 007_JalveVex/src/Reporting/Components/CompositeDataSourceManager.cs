using System;
using System.Collections;
using JalveVex.Reporting.Data;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Components
{
	/// <summary>
	/// The data sources of a report: the objects handed to the generator, then the data bands of the template by name.
	/// </summary>
	public class CompositeDataSourceManager : IDataSourceManager
	{
		private ObjectPointerCollection objects;
		private Document template;

		public CompositeDataSourceManager(ObjectPointerCollection objects, Document template)
		{
			this.objects = objects == null ? new ObjectPointerCollection() : objects;
			this.template = template;
		}

		/// <summary>
		/// The objects handed to the generator.
		/// </summary>
		public ObjectPointerCollection Objects { get { return objects; } }

		public string[] DataSourceNames
		{
			get
			{
				ArrayList names = new ArrayList(objects.Keys);
				return (string[])names.ToArray(typeof(string));
			}
		}

		public object GetDataSource(string name)
		{
			if (objects.Contains(name))
				return objects[name];
			if (template != null)
			{
				ReportControl c = template.ControlByName(name);
				if (c is IDataBand)
					return ((IDataBand)c).DataItem;
			}
			throw new DataNavigationException(name, "Data source '" + name + "' not found", null);
		}
	}
}
