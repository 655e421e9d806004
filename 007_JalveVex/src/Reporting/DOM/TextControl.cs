/*
 * Base for controls that show text. Text and Value share one backing field, so setting either
 * replaces the other, and Text reads as the value's ToString. Font falls back from the own font to
 * the style's font to a 12-point Arial default. It also provides the text search used by find, and
 * copies text, alignment and own font into rendered controls.
 */
using System;
using System.Drawing;
using JalveVex.Basics;
using JalveVex.Reporting.DOM.Design;
using JalveVex.Basics.Drawing;
using JalveVex.Basics.Text;
using System.ComponentModel;
using JalveVex.Reporting.View;

namespace JalveVex.Reporting.DOM{
  public class TextControl:Box{
		#region Fields
		/// <summary>
		/// Backs both Text and Value; null means no text.
		/// </summary>
		private object value=null;
		private TextFormat textFormat=null;
    protected readonly Font DefaultFont=new Font("Arial", 12, GraphicsUnit.Point);

		private Font font=null;
		private ContentAlignment textAlign=ContentAlignment.MiddleCenter;
		#endregion
    #region Properties
    [Stored(StoredModes.Value)]
    [Category("Appearance")]
    [DefaultValue("")]
    [Editor(typeof(TextEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string Text{
      get{
        // The empty string is stored as null, so after Text is set to "" the Value property reads
        // null.
        return (value==null)? string.Empty: value.ToString();
      }
      set{
        this.value=(value==string.Empty)? null: value;
      }
    }
    [Browsable(false)]
	[Category("Appearance")]
	[ReportBindable]
    [DefaultValue(null)]
	public object Value{
		get{return value;}
		set{this.value=value;}
	}

		
		[Category("Appearance")]
		[Stored(StoredModes.Entity)]
		[DefaultValue(null)]
		public TextFormat TextFormat{
			get{return textFormat;}
			set{textFormat=value;}
		}


		[Stored(StoredModes.Value)]
		[Category("Appearance")]
		[ReportBindable]
		public Font Font{
			// Own font first; otherwise the style's font, or DefaultFont when there is no style.
			get
			{
				if (font==null)
				{
					Style style=GetStyle();
					if (style==null) 
						return DefaultFont;
					else
						return style.Font;
				}
				else 
					return font;
			}
			set{font=value;}
		}

		public bool ShouldSerializeFont()
		{
			return (font!=null);
		}

		public void ResetFont()
		{
			font=null;
		}

		[Stored(StoredModes.Value)]
		[Category("Appearance"), ReportBindable]
		[DefaultValue(ContentAlignment.MiddleCenter)]
		public ContentAlignment TextAlign{
			get{return textAlign;}
			set{textAlign=value;}
		}
    #endregion
    protected override void PopulateProperties(ReportControl production)
    {
      base.PopulateProperties (production);
      TextControl target=production as TextControl;
		  target.Text=Text;
		  target.TextAlign=TextAlign;
		  if (ShouldSerializeFont())
			  target.Font=Font;
    }

		/// <summary>
		/// Substring search; without MatchCase both sides are upper-cased first. A null or empty
		/// pattern matches every control, because IndexOf of an empty string returns 0.
		/// </summary>
		public override bool FindText(string pattern, FindTextOptions options)
		{
			string s1=this.Text??"";
			string s2=pattern??"";
			if (!options.MatchCase){
				s1=s1.ToUpper();
				s2=s2.ToUpper();
			}
			return s1.IndexOf(s2)!=-1;
		}
	}
}
