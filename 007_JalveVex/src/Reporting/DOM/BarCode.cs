/*
 * Draws a barcode as a report box, with the drawing done by a single painter object. Every
 * appearance property except Font reads and writes that painter directly, so the box holds no copy
 * of those values. Font is kept apart: it is resolved from an explicit value, then the control's
 * style, then Arial 12. During rendering, Render builds a fresh BarCode, copies the settings into
 * it, positions it and adds it to the production page. Painting hands the resolved font and the
 * content rectangle to the painter.
 */
namespace JalveVex.Reporting.DOM
{
	using System.Drawing ;
	using System.ComponentModel ;
	using JalveVex.Reporting.Rendering ;
	using JalveVex.Basics;
	using Drawing = JalveVex.Basics.Drawing ;


	
	/// <summary>
	/// Summary description for BarCode.
	/// </summary>
	[ToolboxBitmap( typeof( BarCode ) )]
	public class BarCode : Box
	{
		/// <summary>
		/// Backs all appearance properties except Font, so setting a property here changes what the
		/// painter draws on the next paint.
		/// </summary>
		private Drawing.BarCodePainter barCode = new Drawing.BarCodePainter() ;

		[Stored( StoredModes.Value )]
		[Category( "Appearance" )]
		[ReportBindable]
		[DefaultValue( false )]
		public bool ShowCheckDigit
		{
			get { return barCode.ShowCheckDigit ; }
			set { barCode.ShowCheckDigit = value ; }
		}

		[Stored( StoredModes.Value )]
		[ReportBindable]
		[DefaultValue( 0 )]
		[Category( "Appearance" )]
		public int Angle
		{
			get { return barCode.Angle ; }
			set { barCode.Angle = value ; }
		}

		[DefaultValue( true )]
		[Category( "Appearance" )]
		[Stored( StoredModes.Value )]
		[ReportBindable]
		public bool ShowLabel
		{
			get { return barCode.ShowLabel ; }
			set { barCode.ShowLabel = value ; }
		}

		[Stored( StoredModes.Value )]
		[ReportBindable ]
		[DefaultValue( false )]
		[Category( "Appearance" )]
		public bool CalcCheckSumm
		{
			get { return barCode.CheckSumm ; }
			set { barCode.CheckSumm = value ; }
		}

		[Stored( StoredModes.Value )]
		[ReportBindable]
		[DefaultValue( Drawing.BarCodeType.Code39 )]
		[Category( "Appearance" )]
		public Drawing.BarCodeType CodeType
		{
			get { return barCode.CodeType ; }
			set { barCode.CodeType = value ; }
		}

		
		[Stored( StoredModes.Value )]
		[Category( "Appearance" )]
		[ReportBindable]
		public Color BarColor
		{
			get { return barCode.BarColor ; }
			set { barCode.BarColor = value ; }
		}
	
		/// <summary>
		/// The property grid and designer serializer find this ShouldSerialize/Reset pair by name:
		/// Black counts as the default, so only other colours are saved, and Reset returns to
		/// Black.
		/// </summary>
		public bool ShouldSerializeBarColor(){return BarColor != Color.Black ;}
		public void ResetBarColor(){BarColor = Color.Black ;}

		[Category( "Appearance" )]
		[ReportBindable]
		[Stored( StoredModes.Value )]
		public Color BackColor
		{
			get { return barCode.BackColor ; }
			set { barCode.BackColor = value ; }
		}

		/// <summary>
		/// Transparent is the default background here, so only an opaque or other colour is saved.
		/// </summary>
		public bool ShouldSerializeBackColor(){return BackColor != Color.Transparent ;}
		public void ResetBackColor(){BackColor = Color.Transparent ;}

		[Stored( StoredModes.Value )]
		[ReportBindable]
		[Category( "Appearance" )]
		public Drawing.BarCodeLabelPosition LabelPosition
		{
			get { return barCode.LabelPosition ; }
			set { barCode.LabelPosition = value ; }
		}
		

		/// <summary>
		/// BottomCenter is the default label position, so only other positions are saved.
		/// </summary>
		public bool ShouldSerializeLabelPosition()
		{
			return LabelPosition != Drawing.BarCodeLabelPosition.BottomCenter ;
		}

		public void ResetLabelPosition()
		{
			LabelPosition = Drawing.BarCodeLabelPosition.BottomCenter ;
		}

		[Category( "Appearance" )]
		[Stored( StoredModes.Value )]
		[ReportBindable]
		public Color TextColor
		{
			get { return barCode.TextColor ; }
			set { barCode.TextColor = value ; }
		}

		public bool ShouldSerializeTextColor(){return TextColor != Color.Black ;}
		public void ResetTextColor(){TextColor = Color.Black ;}


		[Category( "Appearance" )]
		[DefaultValue( (float)2 )]
		[ReportBindable]		
		[Stored( StoredModes.Value )]
		public float BarRatio
		{
			get { return barCode.BarRatio ; }
			set { barCode.BarRatio = value ; }
		}

		[ReportBindable]		
		[Stored( StoredModes.Value )]
		[Category( "Appearance" )]
		[Editor( typeof( JalveVex.Reporting.DOM.Design.TextEditor), typeof( System.Drawing.Design.UITypeEditor ) )]
		[DefaultValue( "" )]
		public string Code
		{
			get { return barCode.Code ; }
			set { barCode.Code = value ; }
		}

		readonly protected Font DefaultFont = new Font( "Arial", 12f ) ;

		private Font font = null ;

		[ReportBindable]		
		[Stored( StoredModes.Value )]
		[Category( "Appearance" )]
		public Font Font
		{
			// Resolution order: an explicitly set font wins; otherwise the style's font is used,
			// and Arial 12 only when GetStyle returns null. Setting null makes the font inherited
			// again.
			get
			{
				if( font == null )
				{
					Style st = this.GetStyle() ;
					if( st == null ) return DefaultFont ;
					else return st.Font ;
				}
				else return font ;
			}
			set{ font = value ; }
		}
		/// <summary>
		/// True only for an explicitly set font, so a font inherited from a style is neither saved
		/// nor copied into the production control.
		/// </summary>
		public bool ShouldSerializeFont(){return font != null ;}
		public void ResetFont(){font= null;}

		protected override void PopulateProperties( ReportControl production )
		{
			base.PopulateProperties( production ) ;
			
			BarCode x = production as BarCode ;
			// The font is copied only when set explicitly, so the production copy resolves an
			// inherited font through its own style lookup.
			if( this.ShouldSerializeFont() ) x.Font = this.Font ;
			x.BackColor = this.BackColor ;
			x.BarColor = this.BarColor ;
			x.BarRatio = this.BarRatio ;
			x.Code = this.Code ;
			x.CodeType = this.CodeType ;
			x.ShowLabel = this.ShowLabel ;
			x.LabelPosition = this.LabelPosition ;
			x.TextColor = this.TextColor ;
			x.ShowCheckDigit = this.ShowCheckDigit ;
			x.Angle = this.Angle ;
			x.CalcCheckSumm = this.CalcCheckSumm ;
		}

		public override void Render()
		{
			// Each call creates a new production control; this template instance is never placed
			// on the production page itself.
			BarCode r = new BarCode();
			this.PopulateProperties(r); 
			this.RenderLocation(r);
			Engine.ProductionPage.Controls.Add(r); 
		}

		public override void InitNew()
		{
			// A newly created box starts with the code "123456" rather than the empty default.
			this.Code = "123456";
		}

		protected override void PaintContent (PaintArguments args)
		{
			base.PaintContent (args);
			Graphics g = args.Graphics ;
			RectangleF r = (RectangleF)ContentRectangle ;
			// The font is pushed into the painter on every paint, because the resolved value can
			// change when the style or the explicit font changes.
			barCode.Font = this.Font ;
			barCode.DrawBarCode( g, r );
		}
	}
}
