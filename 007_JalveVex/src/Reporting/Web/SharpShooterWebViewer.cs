/*
 * Shows a report Document in a web page, either as HTML with a pager or as an object tag for a
 * client-side viewer. It also answers requests for the cached document as PDF, serialized document
 * or image bytes. On pre-render it takes the Document from Source, rendering it if needed, and
 * stores it in the page Cache under a new GUID. That GUID is kept in ViewState so postbacks reuse
 * the same entry. Requests carrying "guid" and "format" query values are handled when the page
 * raises Init, where the response is written and ended. Pager links post back "+1", "-1" or a
 * one-based page number, which RaisePostBackEvent turns into the zero-based PageIndex.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing.Imaging;

using JalveVex.Reporting.DOM;
using JalveVex.Reporting.Export.Html;
using JalveVex.Reporting.Components;

namespace JalveVex.Reporting.Web{
	/// <summary>
	/// Web viewer control to preview <see cref="JalveVex.Reporting.DOM.Document"/> 
	/// document.
	/// </summary>
	[ToolboxData("<{0}:SharpShooterWebViewer runat=server></{0}:SharpShooterWebViewer>")]
	public class SharpShooterWebViewer : WebControl, IPostBackEventHandler {

		/// <summary>
		/// Only Gif, Jpeg or Png are accepted. ToString of the chosen format builds the content
		/// type in OutputAsImage, for example "image/Gif".
		/// </summary>
		ImageFormat imageFormat = ImageFormat.Gif;
		/// <summary>
		/// Gets or sets image format.
		/// </summary>
		/// <value></value>
		public ImageFormat ImageFormat {
			get { return imageFormat; }
			set { 
				if (value != ImageFormat.Gif && value != ImageFormat.Jpeg && value != ImageFormat.Png) throw new ArgumentException("Invalid image format for WebViewer"); 
					imageFormat = value; 
			}
		}

		ViewMode viewMode = ViewMode.HtmlSinglePage;
		[Category("Appearance"), DefaultValue(ViewMode.HtmlSinglePage),Bindable(true)]
		public ViewMode ViewMode {
			get { return viewMode; }
			set { viewMode = value; }
		}

		PagerPosition pagerPosition= PagerPosition.Top;
		[Category("Pager"),DefaultValue(PagerPosition.Top),Bindable(true)]
		public PagerPosition PagerPosition {
			get { return pagerPosition; }
			set { pagerPosition = value; }
		}

		string nextText = "Next >>";
		[Category("Pager"),DefaultValue("Next >>"),Bindable(true)]
		public string NextText {
			get { return nextText;}
			set { nextText = value; }
		}

		string previousText="<< Previous";
		[Category("Pager"),DefaultValue("<< Previous"),Bindable(true)]
		public string PreviousText {
			get { return previousText; }
			set { previousText = value; }
		}

		/// <summary>
		/// Format string for the pager: {0} receives the one-based current page and {1} the page
		/// count.
		/// </summary>
		string pageText="Stránka {0} z {1}";
		[Category("Pager"),DefaultValue("Stránka {0} z {1}"),Bindable(true)]
		public string PageText {
			get { return pageText; }
			set { pageText = value; }
		}

		string pagesText = "Pages";
		[Category("Pager"),DefaultValue("Pages"),Bindable(true)]
		public string PagesText {
			get { return pagesText; }
			set { pagesText = value; }
		}

		string pdfText = "View as PDF";
		[Category("Pager"),DefaultValue("View as PDF"),Bindable(true)]
		public string PdfText {
			get { return pdfText; }
			set { pdfText = value; }
		}

		ReportBase source;
		[Category("Data"),DefaultValue(null),Bindable(true)]
		public object Source {
			get { return source; }
			set { 
				// Accepts null or a ReportBase and rejects any other type. It is stored typed so
				// GetCachedDocument can call RenderDocument on it.
				if (value != null && !(value is ReportBase)) throw new ArgumentException("Source type should be inherited from ReportBase.");
				source = value as ReportBase; 
			}
		}

		public int PageIndex {
			get {
				object pageIndex = ViewState["PageIndex"];
				// Zero-based and kept in ViewState so it survives postbacks. It reads as 0 until
				// first set.
				if (pageIndex != null) return int.Parse(pageIndex.ToString());
				else return 0;
			}
			set {
				ViewState["PageIndex"] = value;
			}
		}

		[Browsable(false)]
		public string CachedReportName {
			get {
				// Cache key of the current document. An empty string means nothing has been cached
				// yet.
				string s = (string)ViewState["CachedReportName"];
				if (s != null) return s; else return string.Empty;
			}
			set {
				ViewState["CachedReportName"] = value;
			}
		}

		/// <summary>
		/// Used as the sliding expiration of the cache entry, so the document stays cached while it
		/// keeps being read within 2 hours.
		/// </summary>
		TimeSpan cacheTimeOut = new TimeSpan(2,0,0);
		[Category("Behavior"),Bindable(true)]
		public TimeSpan CacheTimeOut {
			get { return cacheTimeOut;}
			set { cacheTimeOut = value; }
		}

		Document document;
		internal Document Document {
			get { return document; }
		}

		string pagerCssClass = string.Empty;

		[Browsable(false)]
		public string PdfLink {
			// The same URL the pager's PDF link uses. Page_Init on that request sends the cached
			// document as PDF.
			get { return Page.Request.Url.AbsolutePath + "?guid=" + CachedReportName + "&format=pdf"; }
		}

		[Category("Appearance"), DefaultValue("")]
		public string PagerCssClass {
			get { return pagerCssClass; }
			set { pagerCssClass = value; }
		}

		public void ResetCachedDocument() {
			// Clearing the key makes the next pre-render fetch the document from Source again and
			// cache it under a new GUID. The old entry is left to expire.
			CachedReportName = "";
			PageIndex = 0;
			document = null;
		}

		protected override void OnPreRender(EventArgs e) {
			// Must run before RenderContents, which reads only the document field.
			document = GetCachedDocument();
			base.OnPreRender (e);
		}

		private Document GetCachedDocument() {
			// With no key yet, the code uses Source.Document or renders one. A key is assigned and
			// the entry cached only if the result is not null. It returns null when Source is
			// null.
			if (this.CachedReportName == string.Empty) {
				if (this.Source != null) {
					Document doc = (this.Source as ReportBase).Document;
					if (doc == null) doc = source.RenderDocument();
					if (doc != null) {
						CachedReportName = Guid.NewGuid().ToString();
						Page.Cache.Insert(CachedReportName,doc, null, System.Web.Caching.Cache.NoAbsoluteExpiration, CacheTimeOut);
					}
					return doc;
				}
			} else {
				// With a key, the document is read from the cache. An expired entry yields null
				// and a failed cast is swallowed, so both render as "No report".
				try {
					Document doc = (Document)Page.Cache[CachedReportName];
					return doc;
				} catch {
				}
			}
			return null;
		}

		protected override void RenderContents(HtmlTextWriter output) {
			Document doc = Document;

			if (ViewMode != ViewMode.WindowsForms) {
				output.RenderBeginTag(HtmlTextWriterTag.Table);
				// Adds a red unregistered banner row for the Trial, Standard and Lite versions.
				if (Register.Version == ProductVersion.Trial || Register.Version == ProductVersion.Standard || Register.Version == ProductVersion.Lite) {
					output.RenderBeginTag(HtmlTextWriterTag.Tr);
					output.RenderBeginTag(HtmlTextWriterTag.Td);
					output.Write("<font color=\"red\">Report Sharp Shooter Web Viewer - Unregistered </font>");
					output.RenderEndTag();
					output.RenderEndTag();
				}

				// The top pager appears only in single-page mode with Top or Both. Exceptions it
				// raises are written into the cell as text.
				if (ViewMode == ViewMode.HtmlSinglePage &&(PagerPosition == PagerPosition.Top || PagerPosition == PagerPosition.Both)) {
					output.RenderBeginTag(HtmlTextWriterTag.Tr);
					output.RenderBeginTag(HtmlTextWriterTag.Td);
					try {
						RenderPager(output, doc);
					} catch (Exception ex) {
						output.Write(ex.Message);
					}
					output.RenderEndTag();
					output.RenderEndTag();
				}

				// Guards the page index. Example: with 3 pages, PageIndex 2 passes, while
				// PageIndex 3 shows "No report".
				if (doc != null && doc.Pages.Count >= PageIndex + 1) {
					output.RenderBeginTag(HtmlTextWriterTag.Tr);
					output.RenderBeginTag(HtmlTextWriterTag.Td);

					HtmlExportFilter filter = new HtmlExportFilter();
					// The export goes into a string buffer first and is then copied into this
					// table cell.
					System.IO.StringWriter sw = new System.IO.StringWriter();
					WebHtmlContext context = new WebHtmlContext(sw, this);
					// Single-page mode exports only the current page; every other HTML mode
					// exports the whole document.
					if (ViewMode == ViewMode.HtmlSinglePage) 
						filter.ExportPage(doc.Pages[PageIndex], context); 
					else 
						filter.Export(doc, context);
					sw.Flush();
					output.Write (sw.GetStringBuilder().ToString());

					output.RenderEndTag();
					output.RenderEndTag();
				} else {
					output.RenderBeginTag(HtmlTextWriterTag.Tr);
					output.RenderBeginTag(HtmlTextWriterTag.Td);
					output.Write("No report");
					output.RenderEndTag();
					output.RenderEndTag();
				}

				if (ViewMode == ViewMode.HtmlSinglePage &&(PagerPosition == PagerPosition.Bottom || PagerPosition == PagerPosition.Both)) {
					output.RenderBeginTag(HtmlTextWriterTag.Tr);
					output.RenderBeginTag(HtmlTextWriterTag.Td);
					RenderPager(output, doc);
					output.RenderEndTag();
					output.RenderEndTag();
				}
				output.RenderEndTag();
			} else {
				// Windows Forms mode shows placeholder text in the designer. Otherwise it emits an
				// object tag whose DocumentUrl points back to this page with format=rsd, which
				// OutputAsDocument serves.
				if (DesignMode) {
					output.WriteLine("Windows Forms Viewer");
				}
				else {
					output.WriteLine("<OBJECT id=\"RepView1\" height=\"100.00%\" width=\"100.00%\" classid=\"WebReportViewer.dll#WebReportViewer.ReportViewer\" VIEWASTEXT>");
					output.WriteLine("<param name=\"DocumentUrl\" value=\"" + Page.Request.Url.AbsoluteUri + "?guid=" + CachedReportName + "&format=rsd\">");
					output.WriteLine("</OBJECT>");
				}
			}
		}

		protected override void OnInit(EventArgs e) {
			base.OnInit(e);
			// Subscribing here lets Page_Init look at the query string when the page raises its
			// Init event.
			Page.Init += new EventHandler(Page_Init);
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// Evaluates any data-binding expressions on this control before OnPreRender reads
			// Source.
			DataBind();
		}

		private void Page_Init(object sender, EventArgs e) {
			string guid = Page.Request.QueryString["guid"];
			string format = Page.Request.QueryString["format"];
			// Needs both values and a non-empty guid. "image" reads a byte array from the cache,
			// while other formats read a Document. "html", "svg" and unknown formats do nothing,
			// so the page renders normally.
			if (guid != null && format != null && guid != string.Empty) {
				if (format == "image") {
					byte[] bytes = (byte[])Page.Cache[guid];
					if (bytes != null) OutputAsImage(bytes); 
				} else {
					Document doc = (Document)Page.Cache[guid];
					if (doc != null) {
						switch (format) {
							case "html":
								break;
							case "pdf":
								OutputAsPdf(doc);
								break;
							case "svg": 
								break;
							case "rsd":
								OutputAsDocument(doc);
								break;
							}
					}
				}
				
			}
		}

		private void OutputAsDocument(Document doc) {
			// Clearing buffered content and headers keeps the reply to just the serialized bytes.
			// Response.End then stops the rest of the page from rendering.
			Page.Response.Buffer = true;
			Page.Response.ClearContent();
			Page.Response.ClearHeaders();
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			JalveVex.Basics.Serialization.XmlSerializationManager m = new JalveVex.Basics.Serialization.XmlSerializationManager();
			m.Serialize(doc, ms);
			Page.Response.ContentType = "application/rsd";
			Page.Response.BinaryWrite(ms.ToArray());
			Page.Response.End();
		}

		private void OutputAsPdf(Document doc) {
			Page.Response.Buffer = true;
			Page.Response.ClearContent();
			Page.Response.ClearHeaders();
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			// The PDF is built in memory first so its whole byte array can be written at once.
			JalveVex.Reporting.Export.PDF.PDFExportFilter filter = new JalveVex.Reporting.Export.PDF.PDFExportFilter();
			filter.Export(doc,ms);
			Page.Response.ContentType = "application/pdf";
			Page.Response.BinaryWrite(ms.ToArray());
			Page.Response.End();
		}

		private void OutputAsImage(byte[] bytes) {
			Page.Response.ContentType = "image/" + ImageFormat.ToString();
			Page.Response.BinaryWrite(bytes);
			Page.Response.End();
		}

		private void OutputAsHtml(Document doc, int pageIndex) {
		}

		private void OutputAsSvg(Document doc, int pageIndex) {
		}

		private bool DesignMode {
			// True only when the control is sited in a designer.
			get { return Site != null && Site.DesignMode; }
		}

		private string GetPostBackEventReference(string eventArgument) {
			// Returns a placeholder in the designer instead of asking Page for postback script.
			if (DesignMode) return "--";
			else return Page.GetPostBackEventReference(this, eventArgument);
		}

		private void RenderPager(HtmlTextWriter output, Document doc) {
			int pagesCount;
			if (doc == null) pagesCount = 0; else pagesCount = doc.Pages.Count;
			// One-based for display and for comparison with page numbers.
			int pageIndex = PageIndex + 1;

			output.RenderBeginTag(HtmlTextWriterTag.Table);
			output.RenderBeginTag(HtmlTextWriterTag.Tr);
			//PAGE
			if (pagerCssClass != string.Empty) output.AddAttribute(HtmlTextWriterAttribute.Class, pagerCssClass);
			// Attributes added just before RenderBeginTag apply to this cell, so each cell gets
			// the pager CSS class separately.
			output.RenderBeginTag(HtmlTextWriterTag.Td);
			output.Write(PageText, pageIndex, pagesCount);
			output.RenderEndTag();
			//PREVIOUS NEXT
			if (pagerCssClass != string.Empty) output.AddAttribute(HtmlTextWriterAttribute.Class, pagerCssClass);
			output.RenderBeginTag(HtmlTextWriterTag.Td);
			// A Previous link is shown only after page 1, and a Next link only before the last
			// page.
			if (pageIndex > 1) {
				output.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:" + this.GetPostBackEventReference("-1"));
				output.RenderBeginTag(HtmlTextWriterTag.A);
				output.Write(PreviousText);
				output.RenderEndTag();
				output.Write("&nbsp;&nbsp;");
			}
			if (pageIndex < pagesCount) {
				output.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:" + this.GetPostBackEventReference("+1"));
				output.RenderBeginTag(HtmlTextWriterTag.A);
				output.Write(NextText);
				output.RenderEndTag();
			} 
			output.RenderEndTag();
			//PAGES
			if (pagerCssClass != string.Empty) output.AddAttribute(HtmlTextWriterAttribute.Class, pagerCssClass);
			output.RenderBeginTag(HtmlTextWriterTag.Td);

			// Three ranges of page numbers: the first two pages, the current page ±2, and the last
			// two pages. Ranges that overlap or touch are merged, and -1000 marks a dropped range.
			// Example: page 10 of 20 keeps [1,2], [8,12] and [19,20] and shows "1 2 ... 8-12 ...
			// 19 20".
			int[,] intervals = new int[3,2];
			intervals[0,0] = 1; //from the beginning
			intervals[0,1] = 2; //to
			intervals[1,0] = pageIndex - 2; //a few pages around current page
			intervals[1,1] = pageIndex + 2; //to
			intervals[2,0] = pagesCount - 1; //to the end
			intervals[2,1] = pagesCount; //to


			// Merges the middle range into the first. Example: page 3 of 20 gives [1,2] and [1,5],
			// so the first range becomes [1,5] and the middle one is dropped.
			if (intervals[0,1] + 1 >= intervals[1,0]) {
				if (intervals[0,1] < intervals[1,1]) intervals[0,1] = intervals[1,1];
				intervals[1,0] = -1000;
			}
			// Merges the middle range into the last. Example: page 17 of 20 gives [15,19] and
			// [19,20], so the last range starts at 15 and the display is "1 2 ... 15-20".
			if (intervals[1,0] != intervals[1,1] && intervals[1,1] + 1 >= intervals[2,0]) {
				if (intervals[2,0] > intervals[1,0]) intervals[2,0] = intervals[1,0];
				intervals[1,0] = -1000;
			}
			// Merges everything into one range when the first range reaches the last. Example:
			// page 3 of 5 ends as 1-5 with no ellipsis.
			if (intervals[0,1] + 1 >= intervals[2,0]) {
				intervals[0,1] = intervals[2,1];
				intervals[2,0] = -1000;
			}

			output.RenderBeginTag(HtmlTextWriterTag.B);
			output.Write(PagesText + ":");
			output.RenderEndTag();
			output.Write("&nbsp;");
			for (int interval = 0; interval <= 2; interval ++) {
				// Dropped ranges are skipped and each later range is preceded by an ellipsis. The
				// current page is shown bold and unlinked, while other pages post back their
				// one-based number.
				if (intervals[interval,0] != -1000) {
					if (interval != 0) output.Write(".&nbsp;.&nbsp;.&nbsp;");
					int i = intervals[interval,0];
					do {
						if (i == pageIndex) {
							output.RenderBeginTag(HtmlTextWriterTag.B);
							output.Write(i.ToString());
							output.RenderEndTag();
							output.Write("&nbsp;");
						} else {
							output.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:" + this.GetPostBackEventReference(i.ToString()));
							output.RenderBeginTag(HtmlTextWriterTag.A);
							output.Write(i.ToString());
							output.RenderEndTag();
							output.Write("&nbsp;");
						}
						i ++;
					} while (i <= intervals[interval,1]);
				}
			}

			output.RenderEndTag();

			if (pagerCssClass != string.Empty) output.AddAttribute(HtmlTextWriterAttribute.Class, pagerCssClass);
			output.RenderBeginTag(HtmlTextWriterTag.Td);
			// In the designer the anchor has no href.
			if (!DesignMode) 
				output.AddAttribute(HtmlTextWriterAttribute.Href, Page.Request.Url.AbsolutePath + "?guid=" + CachedReportName + "&format=pdf");
			output.RenderBeginTag(HtmlTextWriterTag.A);
			output.Write(PdfText);
			output.RenderEndTag();
			output.RenderEndTag();

			output.RenderEndTag();
			output.RenderEndTag();
		}

		#region IPostBackEventHandler Members

		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			// "+1" and "-1" step PageIndex. Any other argument is read as a one-based page number,
			// so "7" sets PageIndex to 6. A non-numeric argument makes int.Parse throw.
			switch (eventArgument) {
				case "+1": 
					PageIndex = PageIndex + 1; 
					break;
				case "-1": 
					PageIndex = PageIndex - 1; 
					break;
				default: 
					PageIndex = int.Parse(eventArgument) - 1; 
					break;
			}
		}

		#endregion
	}
}
