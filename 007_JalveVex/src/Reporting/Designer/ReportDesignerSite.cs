using System;
using System.ComponentModel;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.Designer
{
	/// <summary>
	/// Site of the designer's property grid: it hands the designer to the property editors
	/// (change notification, data sources, measure unit).
	/// </summary>
	public class ReportDesignerSite : ISite
	{
		private IContainer container;
		private IComponent component;
		private string name;
		private ReportDesigner designer;

		public ReportDesignerSite(IContainer container, IComponent component, string name, ReportDesigner designer)
		{
			this.container = container;
			this.component = component;
			this.name = name;
			this.designer = designer;
		}

		public IComponent Component { get { return component; } }
		public IContainer Container { get { return container; } }
		public bool DesignMode { get { return false; } }
		public string Name { get { return name; } set { name = value; } }

		public object GetService(Type serviceType)
		{
			if (designer != null && (serviceType == typeof(IReportDesignerService) || serviceType == typeof(IMeasureUnitService)))
				return designer;
			return null;
		}
	}
}
