/*
 * Exports a rendered document to CSV. A per-control adapter renders each control of each page into
 * a CSVFile, which is then saved to a file or a stream. Adapters are chosen by control type from a
 * static registry filled in the static constructor, which also registers the CSV and TXT filter
 * factories.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.Export.CSV.Adapters;

namespace JalveVex.Reporting.Export.CSV
{
	[ToolboxBitmap(typeof(CSVExportFilter))]
	public class CSVExportFilter : ExportFilter
	{
		string separator = @",";
		/// <summary>
		/// Maps a control Type to its adapter Type and is shared by all instances.
		/// </summary>
		public static readonly Hashtable Adapters = new Hashtable();

		public CSVExportFilter()
		{
		}

		public CSVExportFilter(IContainer container)
		{
			container.Add(this);
		}

		static CSVExportFilter()
		{
			ExportFilter.ExportFilters.Add(CSVExportFilterFactory.Factory);
			ExportFilter.ExportFilters.Add(TXTExportFilterFactory.Factory);
			RegisterAdapter(typeof(ReportControl), typeof(Adapters.ReportControlCSVAdapter));
			RegisterAdapter(typeof(TextBox), typeof(Adapters.TextBoxCSVAdapter));
		}

		public override ExportFilterFactory GetFactory()
		{
			return CSVExportFilterFactory.Factory;
		}


		public string Separator
		{
			get { return separator; }
			set { separator = value; }
		}

		CSVFile ExportDocument(Document document)
		{
			CSVFile file = new CSVFile();
			file.Separator = Separator;

			foreach (Page page in document.Pages)
			{
				foreach (ReportControl control in page.Controls)
				{
					CSVAdapter adapter = CreateAdapter(control);
					if (adapter != null)
						adapter.Render(file);
				}
				// Each page is closed with its size after all of its controls have rendered.
				file.EndPage((SizeF)page.Size);
			}

			return file;
		}

		void ExportDocument(Document document, Stream stream)
		{
			ExportDocument(document).Save(stream);
		}

		void ExportDocument(Document document, string fileName)
		{
			ExportDocument(document).Save(fileName);
		}

		#region Interface Implementation

		public override void Export(Document document, string fileName, bool showDialog)
		{
			ExportDocument(document, fileName);
		}
		public void Export(Document document, Stream stream)
		{
			ExportDocument(document, stream);
		}

		public override void ShowDialog()
		{
		}

		public static void RegisterAdapter(Type controlType, Type adapterType)
		{
			// Hashtable.Add throws on a duplicate key, so a control type can be registered only
			// once.
			Adapters.Add(controlType, adapterType);
		}

		public static Type FindAdapterType(Type type)
		{
			// Walks from the control's own type up the base chain, so the most specific
			// registration wins: a class derived from TextBox gets the TextBox adapter before
			// ReportControl is reached. Returns null when no ancestor below Object is registered.
			for (; type != typeof(Object); type = type.BaseType)
				if (Adapters.ContainsKey(type)) return (Type)Adapters[type];
			return null;
		}

		public static CSVAdapter CreateAdapter(ReportControl control)
		{
			Type adapterType = CSVExportFilter.FindAdapterType(control.GetType());
			// The adapter type must have a public constructor that takes a single ReportControl.
			System.Reflection.ConstructorInfo ci = adapterType.GetConstructor(new Type[] { typeof(ReportControl) });
			return (CSVAdapter)ci.Invoke(new object[] { control });
		}
		#endregion		
	}
}
