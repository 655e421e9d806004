/*
 * Exports a report document to a spreadsheet file, using a static registry to map each control
 * type to an adapter type. The static constructor creates the registry, adds this filter's factory
 * to ExportFilters, and registers adapters for ReportControl and TextBox. Export makes two passes
 * over the pages. The first feeds every page and control rectangle into the ExcelFile layout, and
 * EndMatrix then closes that layout. The second pass has each control's adapter render into the
 * file, and the file is then saved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.Export.Excel.Adapters;
using System.Collections;
using System.Reflection;

namespace JalveVex.Reporting.Export.Excel
{
	[ToolboxBitmap(typeof(ExcelExportFilter))]
	public class ExcelExportFilter : ExportFilter
	{
		/// <summary>
		/// Maps a control Type to the adapter Type that renders it; it is filled only through
		/// RegisterAdapter.
		/// </summary>
		static public readonly Hashtable Adapters;

		public ExcelExportFilter()
		{
		}

		public ExcelExportFilter(IContainer container)
		{
			container.Add(this);
		}

		static ExcelExportFilter()
		{
			Adapters = new Hashtable();
			ExportFilters.Add(ExcelExportFilterFactory.Factory);
			
			RegisterAdapter(typeof(ReportControl), typeof(ReportControlExcelAdapter));
			RegisterAdapter(typeof(TextBox), typeof(TextBoxExcelAdapter));
		}

		public override ExportFilterFactory GetFactory()
		{
			return ExcelExportFilterFactory.Factory;
		}
		
		private void ExportDocument(Document document, string fileName)
		{
			using(ExcelFile excel = new ExcelFile())
			{
				foreach(Page page in document.Pages)
				{
					excel.AddRect(page.Bounds);
					foreach(ReportControl control in page.Controls)
					{
						excel.AddRect(control.PageBounds);
					}
					// Both passes end each page with the same heights, so the page offsets in the
					// second pass match those from the first.
					excel.EndPage(page.Bounds.Height);
				}

				excel.EndMatrix();

				foreach(Page page in document.Pages)
				{
					foreach(ReportControl control in page.Controls)
					{
						ExcelAdapter adapter = CreateAdapter(control);
						if (adapter != null)
						{
							adapter.Render(excel);
						}
					}

					excel.EndPage(page.Bounds.Height);
				}
				
				excel.Save(fileName);
			}
		}

		public override void Export(Document document, string fileName, bool showDialog)
		{
			ExportDocument(document, fileName);
		}

		public override void ShowDialog()
		{
		}

		static public void RegisterAdapter(System.Type controlType, System.Type adapterType)
		{
			// Hashtable.Add throws if the control type is already registered.
			Adapters.Add(controlType, adapterType);
		}

		static public System.Type FindAdapterType(System.Type type)
		{
			// Walks up the base-type chain, so a control without its own entry uses the adapter of
			// its nearest registered ancestor; for example, a TextBox subclass gets
			// TextBoxExcelAdapter, and other ReportControl subclasses get
			// ReportControlExcelAdapter.
			while (type != typeof(object))
			{
				if (Adapters.ContainsKey(type))
					return (System.Type)Adapters[type];

				type = type.BaseType;
			}
			return null;
		}

		static public ExcelAdapter CreateAdapter(ReportControl control)
		{
			Type type = FindAdapterType(control.GetType());
			// Adapter types must have a public constructor that takes a single ReportControl.
			ConstructorInfo constructor = type.GetConstructor(new Type[] {typeof(ReportControl)});
			return (ExcelAdapter)constructor.Invoke(new object[] {control});
		}
	}
}
