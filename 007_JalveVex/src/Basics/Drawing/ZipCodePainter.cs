/*
 * Draws text as zip-code-style digits, where each character maps to a set of up to nine line
 * segments held as bit flags. PaintString places digits left to right, advancing by DigitWidth
 * plus DigitSpace per character. Drawing happens inside a graphics container, so the page-unit and
 * smoothing changes are undone afterwards. Every segment is drawn: lit ones with a solid
 * ActiveColor pen twice the segment thickness, unlit ones with a dotted InactiveColor pen. The
 * properties only store values, which take effect at the next PaintString call.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.ComponentModel;

#endregion 

namespace JalveVex.Basics.Drawing
{
    /// <summary>
    /// Paints zip code digits built from line segments.
    /// </summary>
    public class ZipCodePainter
    {
        #region Painter variable and default values constants

        /// <summary>
        /// Sizes are in Document page units of 1/300 inch, because PaintString sets that unit
        /// before drawing.
        /// </summary>
        private float	digitWidth = 12;
        private float	digitHeight = 24;
        private float	digitSpace = 3;
        private float	segmentThickness = 2;
        private float	segmentSpace = 1;

        /// <summary>
        /// Both colours start as Black, which is the baseline the ShouldSerialize methods compare
        /// against.
        /// </summary>
        Color			activeColor = Color.Black;
        Color			inactiveColor = Color.Black;
        bool			antiAlias = false;

        #endregion

        /// <summary>
        /// Segments of a digit as bit flags
        /// </summary>
       [Flags]
        private enum Segments
        {
            /// <summary>
            /// Bit order must match the case numbers in PaintSegment: the flag with value
            /// 1&lt;&lt;i draws case i, so Top=1 is case 0, Middle=64 is case 6 and BottomSlash=256
            /// is case 8.
            /// </summary>
            Top = 1,
            Bottom = 2,
            LeftTop = 4,
            RightTop = 8,
            LeftBottom = 16,
            RightBottom = 32,
            Middle = 64,
            TopSlash = 128,
            BottomSlash = 256,

            None = 0,
            /// <summary>
            /// 511 is all nine bits set.
            /// </summary>
            All = 511
        }

        static ZipCodePainter()
        {
        }

        /// <summary>
        /// Characters other than digits and '-' give None, so their slot is drawn with every
        /// segment inactive and still takes up space.
        /// </summary>
        private Segments GetSegments (char c)
        {
            switch (c)
            {
                case '0':
                    // Zero uses the six outer segments and no middle bar.
                    return Segments.Top | Segments.Bottom | Segments.LeftTop | 
                        Segments.RightTop | Segments.LeftBottom | Segments.RightBottom
                        ;

                case '1':
                    // The top slash runs from the top-right corner to the left end of the middle
                    // line, forming the flag of the 1.
                    return Segments.RightTop | Segments.RightBottom | Segments.TopSlash;

                case '2':
                    return Segments.Top | Segments.Bottom | Segments.RightTop | 
                        Segments.BottomSlash;

                case '3':
                    return Segments.Top | Segments.Middle | 
                        Segments.TopSlash | Segments.BottomSlash;

                case '4':
                    return Segments.LeftTop | Segments.RightTop | Segments.RightBottom | 
                        Segments.Middle;

                case '5':
                    return Segments.Top | Segments.Bottom | 
                        Segments.LeftTop | Segments.RightBottom | Segments.Middle;

                case '6':
                    return Segments.Bottom | Segments.LeftBottom | Segments.RightBottom | 
                        Segments.Middle | Segments.TopSlash;

                case '7':
                    return Segments.Top | Segments.LeftBottom | 
                        Segments.TopSlash;

                case '8':
                    return Segments.Top | Segments.Bottom | 
                        Segments.LeftTop | Segments.RightTop |
                        Segments.LeftBottom | Segments.RightBottom |
                        Segments.Middle;

                case '9':
                    return Segments.Top | Segments.LeftTop | Segments.RightTop |
                        Segments.Middle | Segments.BottomSlash;

                case '-':
                    return Segments.Middle;

                default:
                    return Segments.None;
            }
        }

        /// <summary>
        /// dx is the full digit width and dy is half its height. Cases 0 to 6 are the usual bars, 7
        /// is the diagonal from the top-right corner to the middle left, and 8 runs from the middle
        /// right to the bottom-left corner. With defaults at pos (0,0), dx=12 and dy=12, so case 8
        /// draws (12,12) to (0,24). Numbers outside 0 to 8 draw nothing.
        /// </summary>
        private void PaintSegment (Graphics g, PointF pos, Pen p, int segment)
        {
            float x = pos.X;
            float y = pos.Y;  

            // упрощения
            float dx = this.digitWidth;
            float dy = this.digitHeight / 2;
           
            switch (segment)
            {
                case 0:
                    g.DrawLine (p, x, y, x + dx, y);
                    break;

                case 1:
                    g.DrawLine (p, x, y + 2 * dy, x + dx, y + 2 * dy);
                    break;

                case 2:
                    g.DrawLine (p, x, y, x, y + dy);
                    break;

                case 3:
                    g.DrawLine (p, x + dx, y, x + dx, y + dy);
                    break;

                case 4:
                    g.DrawLine (p, x, y + dy, x, y + 2 * dy);
                    break;

                case 5:
                    g.DrawLine (p, x + dx, y + dy, x + dx, y + 2 * dy);
                    break;

                case 6:
                    g.DrawLine (p, x, y + dy, x + dx, y + dy);
                    break;

                case 7:
                    g.DrawLine (p, x + dx, y, x, y + dy);
                    break;

                case 8:
                    g.DrawLine (p, x + dx, y + dy, x, y + 2 * dy);
                    break;
            }
        }

        private void PaintDigit (Graphics g, PointF pos, Segments digit)
        {
            // Each pass tests the lowest bit, paints segment i, then shifts right. For example,
            // '4' is 4+8+32+64=108, binary 1101100, so segments 2, 3, 5 and 6 are active.
            int segment = (int)digit;
            for (int i = 0; i < 9; i++)
            {
                // The active pen is twice the thickness (4 by default) with round joins. Both pens
                // are made and disposed on every pass, so no pen outlives the call.
                Pen active = new Pen (this.activeColor, 2 * segmentThickness);
                active.LineJoin = LineJoin.Round;
                Pen inactive = new Pen (this.inactiveColor, this.segmentThickness);
                inactive.DashStyle = DashStyle.Dot;

                Pen p;
                if ((segment & 0x1) == 1)
                    p = active;
                else
                    p = inactive;

                PaintSegment (g, pos, p, i);
                active.Dispose();
                inactive.Dispose();
                segment >>= 1;
            }
        }

        public void PaintString (Graphics g, PointF pos, string text)
        {
            // EndContainer later restores the page unit and smoothing mode, leaving the caller's
            // Graphics as it was.
            GraphicsContainer gc = g.BeginContainer();
			g.PageUnit = GraphicsUnit.Document;
            // Smoothing is only switched on and never forced off, so a caller's anti-aliased
            // Graphics stays smoothed even when AntiAlias is false.
            if (antiAlias)
                g.SmoothingMode = SmoothingMode.AntiAlias;
            
            
            foreach (char c in text)
            {
                this.PaintDigit (g, pos, GetSegments (c));
                // PointF is a value type, so moving pos here does not affect the caller; with
                // defaults each character advances 3+12=15 units.
                pos.X += digitSpace + digitWidth;
            }

            g.EndContainer (gc);
        }

        #region Painter properties


        /// <summary>
        /// The DefaultValue attributes match the field initializers, so the property grid shows
        /// these values as unchanged until they are edited.
        /// </summary>
        [Description ("Width of partial digit"),
        DefaultValue (12),
        Category("Appearance")]
        public float DigitWidth
        {
            get
            {
                return this.digitWidth;
            }
            set
            {
                if (this.digitWidth != value)
                {
                    this.digitWidth = value;
                }
            }
        }

        [Description ("Height of partial digit"),
        Category ("Appearance"),
        DefaultValue (24)]
        public float DigitHeight
        {
            get
            {
                return this.digitHeight;
            }
            set
            {
                if (this.digitHeight != value)
                {
                    this.digitHeight = value;
                }
            }
        }

        [Category ("Appearance"),
        Description ("Space behind neightbours digits"),
        DefaultValue (3)]
        public float DigitSpace
        {
            get
            {
                return this.digitSpace;
            }
            set
            {
                if (this.digitSpace != value)
                {
                    this.digitSpace = value;
                }
            }
        }

        [Description ("Segment thickness"),
        Category ("Appearance"),
        DefaultValue (2)]
        public float SegmentThickness
        {
            get
            {
                return this.segmentThickness;
            }
            set
            {
                if (this.segmentThickness != value)
                {
                    this.segmentThickness = value;
                }
            }
        }

        [Description ("Space behind led segments"),
        Category ("Appearance"),
        DefaultValue (1)]
        public float SegmentSpace
        {
            get
            {
                return this.segmentSpace;
            }
            set
            {
                if (this.segmentSpace != value)
                {
                    this.segmentSpace = value;
                }
            }
        }

        [Description ("Switch antialiasing mode for drawing digits"),
        Category ("Appearance"),
        DefaultValue (false)]
        public bool AntiAlias
        {
            get
            {
                return this.antiAlias;
            }
            set
            {
                if (this.antiAlias != value)
                {
                    this.antiAlias = value;
                }
            }
        }

        /// <summary>
        /// The colour properties have no DefaultValue attribute; the ShouldSerialize methods below
        /// decide when they are written.
        /// </summary>
        [Description ("Active color"),
        Category ("Appearance")]
        public Color ActiveColor
        {
            get
            {
                return this.activeColor;
            }
            set
            {
                if (this.activeColor != value)
                {
                    this.activeColor = value;
                }
            }
        }

        /// <summary>
        /// The designer serializes ActiveColor only when it differs from the field's starting
        /// value of Black.
        /// </summary>
        public bool ShouldSerializeActiveColor()
        {
            return this.activeColor != Color.Black;
        }

        [Description ("Ininactive color"),
        Category ("Appearance")]
        public Color InactiveColor
        {
            get
            {
                return this.inactiveColor;
            }
            set
            {
                if (this.inactiveColor != value)
                {
                    this.inactiveColor = value;
                }
            }
        }

        /// <summary>
        /// InactiveColor is serialized only when it differs from Black, the field's starting
        /// value.
        /// </summary>
        public bool ShouldSerializeInactiveColor()
        {
            return this.inactiveColor != Color.Black;
        }
        #endregion
    }
}
