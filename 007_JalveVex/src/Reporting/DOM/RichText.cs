/*
 * A report box that shows RTF text. A hidden RichTextBox parses the RTF and lays it out through
 * the EM_FORMATRANGE message. Painting records that layout into a cached EMF metafile and draws it
 * into the content rectangle; the metafile is rebuilt only when the text or the content size
 * changes. The render height comes from a binary search of measured heights and is applied
 * according to CanGrow and CanShrink. Because the box is shared, Text, PaintContent, CalcMaxHeight
 * and FindText each reload box.Rtf from RTFText first.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Drawing.Design;
using JalveVex.Basics;
using JalveVex.Basics.Drawing;
using JalveVex.Basics.Serialization;
using JalveVex.Reporting.DOM.Design;
using JalveVex.Reporting.View;

namespace JalveVex.Reporting.DOM {
	[ToolboxBitmap(typeof(RichText))]
	public class RichText: Box {
		/// <summary>
		/// refreshMetafile, oldSize and metaFile together form the paint cache that DoControlImage
		/// checks and refills.
		/// </summary>
		bool refreshMetafile = true;
		string rtfText = String.Empty;
		bool canGrow = false;
		bool canShrink = false;
		RichTextBox box =  new RichTextBox();
		Vector oldSize = new Vector(0,0);
		Image metaFile = null;

		[ReportBindable]
		[Category("Appearance")]
		[DefaultValue("")]
		[Editor(typeof(JalveVex.Reporting.DOM.Design.RichTextEditor), typeof(UITypeEditor))]
		[Stored(StoredModes.Value)]
		public string RTFText {
			get { return rtfText; }
			set {
				// Only a real change marks the cached metafile stale, so assigning the same text
				// does not force a rebuild.
				if (rtfText != value)
				{
					rtfText =  value;
					refreshMetafile = true;
				}
			}
		}

		[Browsable(false)]
		public string Text {
			get {
				box.Rtf = RTFText;
				return box.Text;
			}
		}

		[Category("Render")]
		[DefaultValue(false)]
		[Stored(StoredModes.Value)]
		[ReportBindable]
		public bool CanGrow {
			get { return canGrow; }
			set { canGrow = value; }
		}

		[Category("Render")]
		[DefaultValue(false)]
		[Stored(StoredModes.Value)]
		[ReportBindable]
		public bool CanShrink {
			get { return canShrink; }
			set { canShrink = value; }
		}

		protected override void PopulateProperties(ReportControl production) {
			base.PopulateProperties(production);
			RichText placeholder = production as RichText;
			placeholder.RTFText = RTFText;
		}
		
		/// <summary>
		/// Builds a separate RichText carrying this box's properties and position, and adds it to
		/// the production page.
		/// </summary>
		public override void Render() {
			RichText tmp =  new RichText();
			PopulateProperties(tmp);
			RenderLocation(tmp);
			Engine.ProductionPage.Controls.Add(tmp);
		}

		void DoControlImage(Vector sizeRect) 
		{
			// Rebuilds when the text changed or the size differs from the one used last time,
			// disposing the previous image first.
			if (refreshMetafile || oldSize != sizeRect) {
				if (metaFile != null) metaFile.Dispose();

				using(System.Drawing.Graphics graph = box.CreateGraphics()) {
					IntPtr hdc = graph.GetHdc();
					metaFile = new System.Drawing.Imaging.Metafile(new MemoryStream(), hdc, System.Drawing.Imaging.EmfType.EmfOnly);                
					graph.ReleaseHdc(hdc);
				
					using (Graphics mGraph = Graphics.FromImage(metaFile)) {
						mGraph.PageUnit = GraphicsUnit.Document;
						FormatRange(false, mGraph, sizeRect);
						refreshMetafile = false;
					}
					oldSize = sizeRect;
				}
			}
		}

		protected override void PaintContent(PaintArguments args) {
			Graphics graph = args.Graphics;
			box.Rtf = RTFText;
			DoControlImage(ContentRectangle.Size);
			
			if (metaFile != null) {
				// The metafile size is treated as 96-dpi pixels and scaled to 1/300-inch units, so
				// a width of 96 becomes 300.
				VectorRect dstRect =  new VectorRect(ContentRectangle.TopLeft, 
					new Vector(metaFile.Width/96f*300f, metaFile.Height/96f*300f));

				graph.DrawImage(metaFile, dstRect);
			}
		}

		/// <summary>
		/// Empty text gives 0. When the search returns under 2, the height falls back to the
		/// tallest font height at 300 dpi, found by selecting each character in turn.
		/// </summary>
		int CalcMaxHeight() {
			box.Rtf = RTFText;
			int max = 0;

			if (box.Text.Length != 0) {
				max = CalcMaxHeight1();
				if (max < 2) {
					for (int i = 0; i < box.TextLength; i++) {
						box.SelectionStart = i;
						box.SelectionLength = 1;
						max = Math.Max(max, (int) box.SelectionFont.GetHeight(300f));
					}
				}
			}
			return max;
		}

		/// <summary>
		/// Binary search between 0 and the page height for the smallest height at which FormatRange
		/// reports a fit. A fit means the returned index minus one equals the text length. Example
		/// with a page height of 1000: the search tries 500, and if that fits it tries 250; if 500
		/// does not fit it tries 750 instead. It stops once the bounds are 1 apart and returns the
		/// upper bound.
		/// </summary>
		int CalcMaxHeight1() {
			Graphics graph = box.CreateGraphics();
			graph.PageUnit = GraphicsUnit.Document;

			int minimalHeight = (int) Page.Size.Height;
			int minT = 0;

			int maxT = (minimalHeight - minT)/2;
			int currentCharIndex = 0;
			Vector sizeRect = new Vector(ContentRectangle.Width, maxT);
					
			do {
				sizeRect.Height =  maxT;
				currentCharIndex = FormatRange(true, graph, sizeRect);
					
				if (currentCharIndex-1 == box.Text.Length) {
					minimalHeight = maxT;
					maxT -= (minimalHeight - minT)/2;
				}
				else {
					minT = maxT;
					maxT += (minimalHeight - minT)/2;
				}
			} while (minimalHeight - minT > 1);
			
			return minimalHeight;
		}

		/// <summary>
		/// Example: Size.Height 200, a measured 300 and margins of 10 and 10 give 320, which is
		/// used only with CanGrow. Otherwise the height stays 200.
		/// </summary>
		protected override void CalculateRenderHeight() {
			RenderHeight = Size.Height;
			if (CanGrow || CanShrink) {
				float maxHeight = CalcMaxHeight() + Margins.Top + Margins.Bottom;
				if (CanGrow && maxHeight > Size.Height) {
					RenderHeight = maxHeight;
				}
				if (CanShrink && maxHeight < Size.Height) {
					RenderHeight = maxHeight;
				}
			}
		}
		
		/// <summary>
		/// Null text or a null pattern counts as empty, and an empty pattern matches any text. Case
		/// is ignored by upper-casing both strings.
		/// </summary>
		public override bool FindText(string pattern, FindTextOptions options) 
		{
			box.Rtf = RTFText;

			string text = box.Text == null ? "": box.Text;
			string ptt = pattern == null ? "": pattern;

			if (!options.MatchCase)
			{
				text =  text.ToUpper();
				ptt =  ptt.ToUpper();
			}
			return (text.IndexOf(ptt) != -1);
		}
		
		/// <summary>
		/// Sequential layout keeps these structs in the order the Win32 RECT, CHARRANGE and
		/// FORMATRANGE structures expect.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		struct STRUCT_RECT {
			public int left,top,right,bottom;
		}

		[StructLayout(LayoutKind.Sequential)]
		struct STRUCT_CHARRANGE {
			public int cpMin;
			public int cpMax;
		}

		[StructLayout(LayoutKind.Sequential)]
		struct STRUCT_FORMATRANGE {
			public IntPtr hdc; 
			public IntPtr hdcTarget; 
			public STRUCT_RECT rc;
			public STRUCT_RECT rcPage;
			public STRUCT_CHARRANGE chrg;
		}

		[DllImport("user32.dll")]
		static extern int SendMessage(IntPtr hWnd, int msg, int wParam, 
			IntPtr lParam);

		const int WM_USER = 1024;
		const int EM_FORMATRANGE = WM_USER + 57;

		/// <summary>
		/// cpMax -1 covers the whole text. wParam 0 only measures and 1 also draws into the device
		/// context. The returned value is the character index the message reports. The final call
		/// with a zero lParam clears the control's cached formatting.
		/// </summary>
		int FormatRange(bool measure, Graphics g, Vector sizeRect) 
		{
			STRUCT_CHARRANGE cr;
			cr.cpMin = 0;
			cr.cpMax = -1;
				
			STRUCT_RECT rcArea;
					
			rcArea.top = HundredthInchToTwips(0);
			rcArea.bottom = HundredthInchToTwips((int) sizeRect.Y);
			rcArea.left = HundredthInchToTwips(0);
			rcArea.right = HundredthInchToTwips((int) sizeRect.X);
					
			STRUCT_RECT rcPage =  rcArea;
			IntPtr hdc = g.GetHdc();

			STRUCT_FORMATRANGE fr;
			fr.chrg = cr;
			fr.hdc = hdc;
			fr.hdcTarget = hdc;
			fr.rc = rcArea;
			fr.rcPage = rcPage;
				
			IntPtr lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(fr));
			Marshal.StructureToPtr(fr, lParam, false);
					
			int res = SendMessage(box.Handle, EM_FORMATRANGE, measure ? 0:1, 
				lParam);
			Marshal.FreeCoTaskMem(lParam);
			g.ReleaseHdc(hdc);
			SendMessage(box.Handle, EM_FORMATRANGE, 0, IntPtr.Zero);

			return res;
		}

		/// <summary>
		/// Multiplies by 4.8 and truncates, so 300 becomes 1440 and 100 becomes 480.
		/// </summary>
		int HundredthInchToTwips(int n) {
			return (int) (n * 14.4f/3f);
		}
	}
}
