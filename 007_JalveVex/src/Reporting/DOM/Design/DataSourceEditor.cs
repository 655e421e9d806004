/*
 * Drop-down editor that lists an empty entry, then each data source name of the designer's manager
 * and, under each name, its non-type child navigators as "source.child". A click stores the
 * selection in result and closes the drop-down, and EditValue returns result once DropDownControl
 * returns.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using JalveVex.Reporting.Data;
using JalveVex.Reporting.Designer;

namespace JalveVex.Reporting.DOM.Design
{
	/// <summary>
	/// Picks the data source of a data band: the sources of the report and their tables ("source.table").
	/// </summary>
	internal class DataSourceEditor : UITypeEditor
	{
		private IWindowsFormsEditorService edSvc;
		private object result;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			edSvc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			ReportDesigner designer = provider == null ? null : provider.GetService(typeof(IReportDesignerService)) as ReportDesigner;
			// Without the editor service, or without a designer that has a data source manager,
			// the value is left as it is.
			if (edSvc == null || designer == null || designer.DataSourceManager == null)
				return value;
			ListBox list = new ListBox();
			list.Items.Add(string.Empty);
			IDataSourceManager manager = designer.DataSourceManager;
			foreach (string name in manager.DataSourceNames)
			{
				list.Items.Add(name);
				try
				{
					// A source that fails to open still lists its own name; the exception is
					// swallowed and only its children are missing.
					foreach (DataNavigator child in DataNavigator.CreateNavigator(manager.GetDataSource(name)).GetChildNavigators())
						if (!(child is TypeNavigator))
							list.Items.Add(name + "." + child.Name);
				}
				catch (Exception)
				{
				}
			}
			list.SelectedItem = value;
			// If the drop-down closes without a click, the original value is returned.
			result = value;
			list.Click += new EventHandler(ListClick);
			edSvc.DropDownControl(list);
			return result;
		}

		private void ListClick(object sender, EventArgs e)
		{
			ListBox list = (ListBox)sender;
			if (list.SelectedIndex != -1)
				result = list.SelectedItem;
			edSvc.CloseDropDown();
		}
	}
}
