/*
 * Fill pattern that paints with a GDI+ hatch brush made from a foreground color, a background
 * color and a hatch style. The three properties are stored as values, and the ShouldSerialize
 * methods leave out colors still at their defaults of black and white.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JalveVex.Basics.Drawing {
	public class HatchFill : FillPattern {
		private Color foreColor = Color.Black;
		private Color backColor = Color.White;
		private HatchStyle style = HatchStyle.BackwardDiagonal;

		public HatchFill() {
		}

		public HatchFill(Color foreColor, Color backColor, HatchStyle style) {
			this.backColor = backColor;
			this.foreColor = foreColor;
			this.style = style;
		}

		[Description("Foreground color")]
		[Stored(StoredModes.Value)]
		public Color ForeColor {
			get {return foreColor;}
			set {foreColor = value;}
		}

		public bool ShouldSerializeForeColor() {
			return foreColor != Color.Black;
		}

		[Description("Background color")]
		[Stored(StoredModes.Value)]
		public Color BackColor {
			get {return backColor;}
			set {backColor = value;}
		}

		public bool ShouldSerializeBackColor() {
			return backColor != Color.White;
		}

		[Description("Hatch style")]
		[Stored(StoredModes.Value)]
		[Editor(typeof(JalveVex.Basics.Drawing.Design.HatchStyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue(HatchStyle.BackwardDiagonal)]
		public HatchStyle Style {
			get {return style;}
			set {style = value;}
		}

		/// <summary>
		/// rect is not used; every call returns a new HatchBrush built from the current three
		/// values.
		/// </summary>
		public override Brush CreateBrush(RectangleF rect) {
			return new HatchBrush(style, foreColor, backColor);
		}

		/// <summary>
		/// Gives a single color standing for the whole pattern, computed from the background and
		/// foreground colors together.
		/// </summary>
		public override Color GetReplaceColor() {
			return GraphicsUtils.MiddleColor(backColor, foreColor);
		}

		public override object Clone() {
			return new HatchFill(ForeColor, BackColor, Style);
		}
	}
}
