/*
 * Holds a named set of appearance values (font, background fill, text fill and border) that
 * controls read when they have no value of their own. The font starts as a 12-point Arial, created
 * per style, while fill, text fill and border start null, meaning the style supplies none.
 * ToString returns the name, so the style appears by name wherever it is shown as text.
 */
using System.Drawing;
using System.ComponentModel;
using JalveVex.Basics;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.DOM.Design;

namespace JalveVex.Reporting.DOM
{
    public class Style: Atom
    {
        //----------------Fields-------------------------
        private string name = string.Empty;
        private Font font = new Font("Arial", 12);
        /// <summary>
        /// Null means no background: Box.Fill then yields null for controls that use this style,
        /// and PaintBackground skips filling.
        /// </summary>
        private FillPattern fill = null;
        /// <summary>
        /// Null here leads TextBox.PaintContent to draw with a solid black brush for controls
        /// without their own text fill.
        /// </summary>
        private FillPattern textFill = null;
        /// <summary>
        /// Null means Box.PaintBorder draws no border for controls that rely on this style.
        /// </summary>
        private Border border = null;
        //---------------Properties----------------------------
        [Stored(StoredModes.Value)]
        [DefaultValue("")]
        [Category("Appearance")]
        [Description("Get and set font value")]
        public string Name{
            get{
                return name;
            }
            set{
                name = value;
            }
        }

        [Stored(StoredModes.Value)]
        [Category("Appearance")]
        [Description("Get and set font value")]
        public Font Font{
            get
            {
                return font;
            }
            set
            {
                font=value;
            }
        }
		
        [Stored(StoredModes.Entity), DefaultValue(null)]
        [Category("Appearance")]
        [Description("Get and set fill style")]
        public FillPattern Fill
        {
            get
            {
                return fill;
            }
            set
            {
				fill = value;
            }
        }

        [Stored(StoredModes.Entity), DefaultValue(null)]
        [Category("Appearance")]
        [Description("Get and set text fill style")]
        public FillPattern TextFill
        {
            get
            {
                return textFill;
            }
            set
            {
                textFill = value;
            }
        }

        [Stored(StoredModes.Entity), DefaultValue(null)]
        [Category("Appearance")]
		[Description("Get and set border style")]
		public Border Border{
			get
			{
				return border; 
			}
			set
			{
				border = value;
			}
		}

		//------------Methods------------------
		public override string ToString()
		{
			return Name;
		}
    }
}
