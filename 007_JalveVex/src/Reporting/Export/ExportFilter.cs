/*
 * Abstract base for exporters that write a rendered Document to a file, plus a static list of the
 * factories that describe them. The name, format and file extension each come from the factory a
 * subclass returns through GetFactory, which is called on every use. Register adds the factories
 * of the built-in image exporters once. RegisterExportFilter can add other factories.
 */
using System.Collections;
using System.ComponentModel;

using JalveVex.Reporting.DOM;
using JalveVex.Basics;

namespace JalveVex.Reporting.Export
{
	/// <summary>
	/// Summary description for ExportFilter.
	/// </summary>
	[NeedRegister()]
	public abstract class ExportFilter : System.ComponentModel.Component
	{
		public abstract void Export(Document document, string fileName, bool showDialog);
		public void Export(Document document, string fileName)
		{
			// Same as the three-argument form with the dialog turned off.
			this.Export(document, fileName, false);
		} // Export()
		public abstract void ShowDialog();
		public abstract ExportFilterFactory GetFactory();
		private void InitializeComponent()
		{
		}
		public string GetFilterName()
		{
			return GetFactory().GetFilterName();
		}
		public string GetFilterFormat()
		{
			return GetFactory().GetFilterFormat();
		}
		public string GetFilterFileExtension()
		{
			return GetFactory().GetFilterFileExtension();
		}
		public static readonly ArrayList ExportFilters = new ArrayList();
		public static void RegisterExportFilter(ExportFilterFactory factory)
		{
			// Appends without checking for an existing entry.
			ExportFilters.Add(factory);
		}
		private static bool isRegistered = false;
		public static void Register()
		{
			// The four image factories are added on the first call only; the flag is set after
			// they are all in the list.
			if (!isRegistered)
			{
				RegisterExportFilter(JalveVex.Reporting.Export.Graph.GifExportFilterFactory.Factory);
				RegisterExportFilter(JalveVex.Reporting.Export.Graph.JpgExportFilterFactory.Factory);
				RegisterExportFilter(JalveVex.Reporting.Export.Graph.BitmapExportFilterFactory.Factory);
				RegisterExportFilter(JalveVex.Reporting.Export.Graph.EmfExportFilterFactory.Factory);
				isRegistered = true;
			}
		}
	} // abstract class ExportFilter
} // namespace
