using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using JalveVex.Basics;
using JalveVex.Basics.Serialization;

namespace JalveVex.Basics.Drawing
{
	/// <summary>
	/// Represents a fill pattern which is filled with the solid color.
	/// </summary>
	public class SolidFill : FillPattern
	{
		private Color color = Color.White;

		/// <summary>
		/// Creates the SolidFill object.
		/// </summary>
		public SolidFill()
		{
		}

		/// <summary>
		/// Creates the SolidFill object to be filled with the specified 
		/// color.
		/// </summary>
		/// <param name="color"></param>
		public SolidFill(Color color)
		{
			this.color = color;
		}

		/// <summary>
		/// The filling color.
		/// </summary>
		[Stored(StoredModes.Value)]
		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		/// <summary>
		/// White is the default, so it is left out of serialization; a fill explicitly set to white
		/// reads back as the default.
		/// </summary>
		public bool ShouldSerializeColor()
		{
			return color != Color.White;
		}

		/// <summary>
		/// Creates a Brush that can be used in drawing operations to fill shapes.
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		public override Brush CreateBrush(RectangleF rect)
		{
			return new SolidBrush(color);
		}

		/// <summary>
		/// Gets color that can replace fill image if fill cannot be exported on this media (excel).
		/// </summary>
		/// <returns></returns>
		public override Color GetReplaceColor()
		{
			// A solid fill needs no approximation; the exact color is used wherever patterns
			// cannot be exported.
			return color;
		}

		/// <summary>
		/// Returns a clone of the object.
		/// </summary>
		/// <returns></returns>
		public override Object Clone()
		{
			return new SolidFill(Color);
		}
	}
}
