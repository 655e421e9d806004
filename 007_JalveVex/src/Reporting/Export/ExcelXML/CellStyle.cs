/*
 * Holds the formatting of one exported Excel XML cell: font, alignment, border, rotation angle,
 * and fill and text colors. It gives these value equality, so cells formatted alike compare equal.
 */
using System;
using System.Drawing;
 
using JalveVex.Basics;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.Export.ExcelXML
{
	/// <summary>
	/// Summary description for Style.
	/// </summary>
	public class CellStyle
	{
		private ContentAlignment textAlign;
		private Font font;
		private Border border;
		private int angle = 0;
		private Color fillColor;
		private Color textColor;
		public CellStyle(Font font, ContentAlignment textAlign, Border border, int angle, Color fillColor, Color textColor)
		{
			this.font = font;
			this.textAlign = textAlign;
			this.border = border;
			this.angle = angle;
			this.fillColor = fillColor;
			this.textColor = textColor;
		}
		public ContentAlignment TextAlign
		{
			get
			{
				return textAlign;
			} 
			set
			{
				textAlign = value;
			} 

		}
		public Font Font
		{
			get
			{
				return font;
			} 
			set
			{
				font = value;
			} 

		}
		public Border Border
		{
			get
			{
				return border;
			} 
			set
			{
				border = value;
			} 

		}
		public int Angle
		{
			get
			{
				return angle;
			} 
			set
			{
				angle = value;
			} 

		}
		public Color FillColor
		{
			get
			{
				return fillColor;
			} 
			set
			{
				fillColor = value;
			} 

		}
		public Color TextColor
		{
			get
			{
				return textColor;
			} 
			set
			{
				textColor = value;
			} 

		}
		/// <summary>
		/// Every instance returns the same hash, so any two styles that Equals accepts always share
		/// a hash.
		/// </summary>
		public override int GetHashCode()
		{
			return 0;
		}
		public override bool Equals(object o)
		{
			if(o is CellStyle)
			{
				CellStyle style = o as CellStyle;
				// Border and the colors go through static object.Equals, which also treats two
				// null borders as equal. Font uses its own Equals, and Angle is compared with this
				// instance's field.
				return style.TextAlign == TextAlign 
					&& style.Font.Equals(Font)
					&& Equals(style.Border, Border)
					&& style.Angle == angle
					&& Equals(style.FillColor, FillColor)
					&& Equals(style.TextColor, TextColor);
			}
			return false;
		}
	}
}
