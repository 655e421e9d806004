/*
 * Describes a rectangle's border as four separately styled lines and draws them with GDI+. The
 * property grid edits it through the attached editor. The ShouldSerialize methods write the single
 * All value when every side matches, or else only the sides that differ and have a style.
 * DrawBorder reads the same four fields: matching sides become one rectangle, and differing sides
 * become separate lines stretched to meet at the corners.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JalveVex.Basics.Drawing {
	[Editor(typeof(JalveVex.Basics.Drawing.Design.BorderEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public class Border : Atom {
		/// <summary>
		/// All four sides start with style None, so a new Border is empty and draws nothing.
		/// </summary>
		private BorderLine topLine = new BorderLine(LineStyle.None, Color.Black, 0);
		private BorderLine bottomLine = new BorderLine(LineStyle.None, Color.Black, 0);
		private BorderLine leftLine = new BorderLine(LineStyle.None, Color.Black, 0);
		private BorderLine rightLine = new BorderLine(LineStyle.None, Color.Black, 0);
		
		public Border() {
		}

		public Border(BorderLine line) {
			topLine = line;
			bottomLine = line;
			leftLine = line;
			rightLine = line;
		}

		public Border(BorderLine topLine, BorderLine bottomLine, BorderLine leftLine, BorderLine rightLine) {
			this.topLine = topLine;
			this.bottomLine = bottomLine;
			this.leftLine = leftLine;
			this.rightLine = rightLine;
		}

		
		[NotifyParentProperty(true)]
		[RefreshProperties(RefreshProperties.All)]
		[Stored(StoredModes.Value)]
		public BorderLine TopLine {
			get {return topLine;}
			set {topLine = value;}
		}

		/// <summary>
		/// A side is serialized only when it has a style and the sides differ; matching sides are
		/// written once through All instead.
		/// </summary>
		public bool ShouldSerializeTopLine() {
			return topLine.Style != LineStyle.None && !AllLinesSameStyle;
		}

		[NotifyParentProperty(true)]
		[RefreshProperties(RefreshProperties.All)]
		[Stored(StoredModes.Value)]
		public BorderLine BottomLine {
			get {return bottomLine;}
			set {bottomLine = value;}
		}
		public bool ShouldSerializeBottomLine() {
			return bottomLine.Style != LineStyle.None && !AllLinesSameStyle;
		}

		[NotifyParentProperty(true)]
		[RefreshProperties(RefreshProperties.All)]
		[Stored(StoredModes.Value)]
		public BorderLine LeftLine {
			get {return leftLine;}
			set {leftLine = value;}
		}
		public bool ShouldSerializeLeftLine() {
			return leftLine.Style != LineStyle.None && !AllLinesSameStyle;
		}

		[NotifyParentProperty(true)]
		[RefreshProperties(RefreshProperties.All)]
		[Stored(StoredModes.Value)]
		public BorderLine RightLine {
			get {return rightLine;}
			set {rightLine = value;}
		}
		public bool ShouldSerializeRightLine() {
			return rightLine.Style != LineStyle.None && !AllLinesSameStyle;
		}

		[NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All)]
		[Stored(StoredModes.Value)]
		public BorderLine All {
			// Reading All returns the top line, which stands for every side only when
			// AllLinesSameStyle holds.
			get {return topLine;}
			set {
				topLine = value;
				bottomLine = value;
				leftLine = value;
				rightLine = value;
			}
		}
		
		/// <summary>
		/// Mirrors the per-side methods: All is written only when every side matches and the shared
		/// style is not None.
		/// </summary>
		public bool ShouldSerializeAll() {			
			return topLine.Style != LineStyle.None && AllLinesSameStyle;
		}
		
		public void DrawBorder(Graphics g, RectangleF rect) {
			// A border whose four sides all have style None is skipped.
			if (IsEmpty) return;
			if (!AllLinesSameStyle) {
				float left = 0;
				float right = 0;
				float top = 0;
				float bottom = 0;

				// Each neighbouring width is scaled by this fixed factor so a line reaches past
				// the corner. For example, a left width of 2 gives left = 4.1666666, so the top
				// line starts about 4.17 units left of rect.Left.
				float i100InchAmount = 2.0833333f;

				if (topLine.Style != LineStyle.None) {
					top = topLine.Width * i100InchAmount;
				}
				if (bottomLine.Style != LineStyle.None) {
					bottom = bottomLine.Width * i100InchAmount;
				}
				if (leftLine.Style != LineStyle.None) {
					left = leftLine.Width * i100InchAmount;
				}

				if (rightLine.Style != LineStyle.None) {
					right = rightLine.Width * i100InchAmount;
				}

				// Horizontal lines are stretched by the left and right amounts, and vertical ones
				// by the top and bottom amounts, so the lines overlap at the corners.
				if (topLine.Style != LineStyle.None) {
					Pen p = topLine.CreatePen();
					g.DrawLine(p, rect.Left - left, rect.Top, rect.Right + right, rect.Top );
					p.Dispose();
				}
				if (bottomLine.Style != LineStyle.None && BottomLine.Width != 0) {
					Pen p = bottomLine.CreatePen();
					g.DrawLine(p, rect.Left - left, rect.Bottom , rect.Right + right, rect.Bottom);
					p.Dispose();
				}

				if (leftLine.Style != LineStyle.None && leftLine.Width != 0) {
					Pen p = leftLine.CreatePen();
					g.DrawLine(p, rect.Left, rect.Top - top, rect.Left, rect.Bottom + bottom);
					p.Dispose();
				}

				if (rightLine.Style != LineStyle.None && rightLine.Width != 0) {
					Pen p = rightLine.CreatePen();
					g.DrawLine(p, rect.Right , rect.Top - top, rect.Right, rect.Bottom + bottom);
					p.Dispose();
				}

			} else {
				// With all sides equal, one rectangle is drawn with that line's pen; it is skipped
				// when the style is None or the width is 0.
				if (topLine.Style != LineStyle.None && topLine.Width != 0) {
					Pen p = rightLine.CreatePen();
					g.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
					p.Dispose();
				}
			}
		}

		public override string ToString() {
			return GetType().Name;
		}

		public bool IsEmpty {
			get {return topLine.Style == LineStyle.None && bottomLine.Style == LineStyle.None && leftLine.Style == LineStyle.None && rightLine.Style == LineStyle.None;}
		}			

		/// <summary>
		/// Compares the sides with ==, while Equals below compares them with Equals.
		/// </summary>
		public bool AllLinesSameStyle {
			get {return topLine == bottomLine && topLine == leftLine && topLine == rightLine;}
		}

		#region ICloneable Members

		/// <summary>
		/// Builds a new Border from the four current lines through the four-line constructor.
		/// </summary>
		public override object Clone() {
			return new Border(TopLine, BottomLine, LeftLine, RightLine);
		}

		#endregion

		public override int GetHashCode() {
			return 0;		
		}

		/// <summary>
		/// Two borders are equal when each matching pair of sides is equal; any object that is not
		/// a Border, including null, gives false.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj is Border) {
				Border b = obj as Border;
				return b.BottomLine.Equals(BottomLine) && b.TopLine.Equals(TopLine) && 
					b.LeftLine.Equals(LeftLine) && b.RightLine.Equals(RightLine);
			} else 
				return false;
		}
	}
}
