/*
 * Exports a rendered document to PDF. Each report page gets a PDF page of the same size. Every
 * visible control on it is drawn by an adapter, found by walking up the control's class chain in a
 * type-to-adapter table. The static constructor registers the format's factory and fills that
 * table. The finished file goes to a path or a stream.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.Export.PDF.Adapters;

namespace JalveVex.Reporting.Export.PDF
{
	/// <summary>
	/// Exports a rendered document to PDF, one PDF page per report page.
	/// </summary>
	[ToolboxBitmap(typeof(PDFExportFilter))]
	public class PDFExportFilter : ExportFilter
	{
		public static readonly Hashtable Adapters = new Hashtable();

		/// <summary>
		/// Runs once, before the type is first used. It adds the factory to the global filter list
		/// and maps control types to adapter types.
		/// </summary>
		static PDFExportFilter()
		{
			ExportFilters.Add(PDFExportFilterFactory.Factory);
			// The ReportControl entry is the fallback: any control type without a closer
			// registration is drawn as a plain box.
			RegisterAdapter(typeof(ReportControl), typeof(BoxPDFAdapter));
			RegisterAdapter(typeof(TextControl), typeof(TextControlPDFAdapter));
			RegisterAdapter(typeof(Picture), typeof(PicturePDFAdapter));
			RegisterAdapter(typeof(RichText), typeof(RichTextPDFAdapter));
		}

		public PDFExportFilter()
		{
		}

		public PDFExportFilter(IContainer container)
		{
			container.Add(this);
		}

		public override ExportFilterFactory GetFactory()
		{
			return PDFExportFilterFactory.Factory;
		}

		private PdfFile ExportDocument(Document document)
		{
			PdfFile file = new PdfFile();
			foreach (Page page in document.Pages)
			{
				// NewPage must come before the adapters run, because PdfFile writes every drawing
				// into the page opened last.
				file.NewPage(page.Size.Width, page.Size.Height);
				foreach (ReportControl control in page.Controls)
				{
					if (control.Visible)
						CreateAdapter(control).Render(file);
				}
				// While the registered edition is Trial, every page gets the trial notice in red
				// 12pt Arial, 100 report units in from the top left corner.
				if (JalveVex.Reporting.Register.Version == ProductVersion.Trial)
					file.OutText(Page.TrialNotice, new JalveVex.Basics.Drawing.Vector(100, 100), new Font("Arial", 12), Color.Red);
			}
			return file;
		}

		/// <summary>
		/// showDialog has no effect here; export goes straight to the file.
		/// </summary>
		public override void Export(Document document, string fileName, bool showDialog)
		{
			ExportDocument(document).Save(fileName);
		}

		public void Export(Document document, Stream stream)
		{
			ExportDocument(document).Save(stream);
		}

		public override void ShowDialog()
		{
		}

		public static void RegisterAdapter(Type controlType, Type adapterType)
		{
			// A later registration for the same control type replaces the earlier one.
			Adapters[controlType] = adapterType;
		}

		/// <summary>
		/// Walks from the control's own type through its base types to the first one with an entry.
		/// It then calls that adapter's public constructor, which takes a single ReportControl.
		/// </summary>
		public static BoxPDFAdapter CreateAdapter(ReportControl control)
		{
			Type type = control.GetType();
			while (!Adapters.ContainsKey(type))
				type = type.BaseType;
			return (BoxPDFAdapter)((Type)Adapters[type]).GetConstructor(new Type[] { typeof(ReportControl) }).Invoke(new object[] { control });
		}
	}
}
