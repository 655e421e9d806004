/*
 * A Box control that draws the Text digits as segments through its own ZipCodePainter. The digit
 * geometry and colour properties hold no state of their own: they read and write the painter's
 * values. Text is kept in the control and handed to the painter at paint time. When rendered, it
 * copies these settings into a new ZipCode and adds that copy to the production page.
 */
using System.ComponentModel;
using System.Drawing;
using JalveVex.Basics;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Postal code digits drawn as segments (as on envelopes).
	/// </summary>
	[ToolboxBitmap(typeof(ZipCode))]
	public class ZipCode : Box
	{
		/// <summary>
		/// Each ZipCode owns its painter, so the settings below belong to this one control.
		/// </summary>
		private ZipCodePainter painter = new ZipCodePainter();
		/// <summary>
		/// Never null: the Text setter stores an empty string in place of null, so the painter
		/// always gets a string.
		/// </summary>
		private string text = string.Empty;

		[Stored(StoredModes.Value)]
		[Category("Appearance")]
		[ReportBindable]
		[DefaultValue("")]
		public string Text { get { return text; } set { text = value == null ? string.Empty : value; } }

		[Stored(StoredModes.Value)]
		[Category("Appearance")]
		[DefaultValue(12f)]
		public float DigitWidth { get { return painter.DigitWidth; } set { painter.DigitWidth = value; } }

		[Stored(StoredModes.Value)]
		[Category("Appearance")]
		[DefaultValue(24f)]
		public float DigitHeight { get { return painter.DigitHeight; } set { painter.DigitHeight = value; } }

		[Stored(StoredModes.Value)]
		[Category("Appearance")]
		[DefaultValue(3f)]
		public float DigitSpace { get { return painter.DigitSpace; } set { painter.DigitSpace = value; } }

		[Stored(StoredModes.Value)]
		[Category("Appearance")]
		[DefaultValue(2f)]
		public float SegmentThickness { get { return painter.SegmentThickness; } set { painter.SegmentThickness = value; } }

		[Stored(StoredModes.Value)]
		[Category("Appearance")]
		public Color ActiveColor { get { return painter.ActiveColor; } set { painter.ActiveColor = value; } }

		/// <summary>
		/// This follows the designer's ShouldSerialize naming pattern, and the decision of whether
		/// ActiveColor is stored is left to the painter.
		/// </summary>
		public bool ShouldSerializeActiveColor()
		{
			return painter.ShouldSerializeActiveColor();
		}

		public override void InitNew()
		{
			// A newly added control gets sample digits, so it shows something on the design
			// surface.
			Text = "123456";
		}

		protected override void PaintContent(PaintArguments args)
		{
			// Only the top-left corner of the content rectangle is passed. The drawn size comes
			// from the digit settings, not from the box size.
			painter.PaintString(args.Graphics, ContentRectangle.Location, text);
		}

		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties(production);
			ZipCode target = production as ZipCode;
			// The values are set through the target's properties, so they land in the target's own
			// painter.
			target.Text = Text;
			target.DigitWidth = DigitWidth;
			target.DigitHeight = DigitHeight;
			target.DigitSpace = DigitSpace;
			target.SegmentThickness = SegmentThickness;
			target.ActiveColor = ActiveColor;
		}

		public override void Render()
		{
			ZipCode production = new ZipCode();
			PopulateProperties(production);
			RenderLocation(production);
			Engine.ProductionPage.Controls.Add(production);
		}
	}
}
