/*
 * Holds a report document: its pages, grid and unit settings, script settings and style sheet.
 * Binary serialization wraps the whole document as XML bytes under the key "Data", and
 * deserialization rebuilds it through a temporary document and Assign. RenderInstance turns a
 * template into a production document: it copies the settings, clones the styles, and lets each
 * page render into the new document through the shared Engine. The Design namespace also supplies
 * the modal script text editor used by the script properties.
 */
namespace JalveVex.Reporting.DOM 
{
	using System ;
	using System.ComponentModel ;
	using System.Runtime.Serialization ;
	using Serialization = JalveVex.Basics.Serialization ;
	using JalveVex.Reporting.Rendering ;
	using JalveVex.Reporting.Data ;
	using Drawing = JalveVex.Basics.Drawing ;
	using JalveVex.Basics;

	[TypeConverter( typeof( Design.DocumentTypeConverter ) )]
	[Serializable]	
	public class Document : ReportComponent, ISerializable
	{
		#region Construction 

		public Document()
		{
			pages = new PageCollection( this ) ;
		}

		/// <summary>
		/// Chains to the default constructor so that pages exists before Assign adds to it. When
		/// the stored bytes are null, the result is an empty default document.
		/// </summary>
		protected Document( SerializationInfo info, StreamingContext context ) 
			: this()
		{
			byte[] b = (byte[])info.GetValue( "Data", typeof( byte[] ) );
			if( b != null )
			{
				System.IO.MemoryStream stream = new System.IO.MemoryStream( b ) ;
				Document doc = (Document)new Serialization.XmlSerializationManager().DeSerialize( stream ) ;
				this.Assign( doc ) ;
			}
		}

		/// <summary>
		/// The whole document goes through the XML serializer into one byte array, which the
		/// constructor above reads back.
		/// </summary>
		public void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			System.IO.MemoryStream stream = new System.IO.MemoryStream() ;
			new Serialization.XmlSerializationManager().Serialize( this, stream ) ;
			info.AddValue( "Data", stream.ToArray(), typeof( byte[] ) );
		}
		#endregion

		/// <summary>
		/// Source must be a Document or the cast throws. Scalar settings are overwritten, and pages
		/// are added to those already present.
		/// </summary>
		public virtual void Assign( object source )
		{
			Document d = (Document)source;
			this.GridStep = d.GridStep ;
			this.MetricUnit = d.MetricUnit ;
			this.Name = d.Name ;
			this.SnapToGrid = d.SnapToGrid ;
			this.ScriptLanguage = d.ScriptLanguage ;
			this.ShowGrid = d.ShowGrid ;
			this.DoublePass = d.DoublePass ;
			this.CommonScript = d.CommonScript ;
			this.IsTemplate = d.IsTemplate ;
			this.MetricUnit = d.MetricUnit ;
			// Set after ScriptLanguage, so a non-empty provider name switches the language to
			// Custom no matter what was assigned just before.
			this.CustomLanguageProvider = d.CustomLanguageProvider ;
			this.Title = d.Title ;
			this.Description = d.Description ;
			this.GenerateScript = d.GenerateScript ;
			this.ImportsString = d.ImportsString ;
			this.StyleSheet = d.StyleSheet ;

			foreach( Page source_p in d.Pages )
			{
				Pages.Add( source_p );
			}
		}

		[Stored( StoredModes.Entity )]
		[Browsable( false ) ]
		public PageCollection Pages
		{ 
			get	{ return pages ; } 
		}
		
		private PageCollection pages ;
		
		[RefreshProperties( RefreshProperties.All )]
		[Stored( StoredModes.Value )]
		[DefaultValue( typeof( Drawing.Unit ), "Centimeter" ) ]
		public Drawing.Unit MetricUnit
		{
			get	{ return metricUnit ; }
			set	{ metricUnit = value ; }
		}

		private Drawing.Unit metricUnit = Drawing.Unit.Centimeter ;

		[Stored( StoredModes.Value )]
		[Browsable( false ) ]
		public bool IsTemplate
		{
			get	{ return isTemplate ; }
			set	{ isTemplate = value ; }
		}
		/// <summary>
		/// Defaults to true; RenderInstance marks the documents it produces as non-templates.
		/// </summary>
		private bool isTemplate = true;

		[Category( "Grid Settings" )]
		[Stored( StoredModes.Value )]
		[ DefaultValue( true )]
		public bool ShowGrid 
		{ 
			get { return showGrid ; } 
			set { showGrid = value ; }
		}

		private bool showGrid = true;

		[Stored( StoredModes.Value )]
		[ DefaultValue( true )]
		[Category( "Grid Settings" )]
		public bool SnapToGrid
		{ 
			get { return snapToGrid ; } 
			set { snapToGrid = value ; }
		}
		private bool snapToGrid = true ;

		[Category( "Grid Settings" )]
		[Stored( StoredModes.Value )]
		[DefaultValue( (float)10f *  1f / 25.4f * 150 )]
		[TypeConverter( typeof( Drawing.Design.MeasuredFloatConverter ) )]
		public float GridStep 
		{ 
			get { return gridStep ; }
			set 
			{ 
				gridStep = value ; 
			}
		}

		/// <summary>
		/// 10 mm is 10 / 25.4 = 0.3937 inch, which at 150 units per inch gives a step of about
		/// 59.06.
		/// </summary>
		private float gridStep = (float)10f * 1f/25.4f * 150 ; //equals to 10 mm at 150 dpi

		
		[DefaultValue( ScriptLanguage.VisualBasicNET )]
		[Stored( StoredModes.Value )]
		[Category( "Script" )]
		public ScriptLanguage ScriptLanguage
		{ 
			get { return scriptLanguage ; } 
			set { scriptLanguage = value ; }
		}
		private ScriptLanguage scriptLanguage = ScriptLanguage.VisualBasicNET ;

		[Stored( StoredModes.Value )]
		[DefaultValue( "" )]
		[Category( "Script" )]
		public string CustomLanguageProvider
		{ 
			get { return customLanguageProvider ; }
			set 
			{ 
				customLanguageProvider = value ;
				// Only a non-empty name changes the language; clearing the provider leaves the
				// language set to Custom.
				if( value != string.Empty ) scriptLanguage = ScriptLanguage.Custom ;
			}
		}
		private string customLanguageProvider = string.Empty ;

		[DefaultValue( "" )]
		[Stored( StoredModes.Value )]
		[Editor( typeof( Design.ScriptEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[Category( "Script" )]
		public string CommonScript
		{
			get { return commonScript ; } 
			set { commonScript = value ; }
		}
		private string commonScript = string.Empty ;
		
		[Stored( StoredModes.Value )]
		[Category( "" )]
		[DefaultValue( false )]
		public bool DoublePass
		{
			get { return doublePass ; }
			set { doublePass = value ; }
		}
		private bool doublePass = false ;

		
		[Category( "Script" )]
		[Editor( typeof( Design.ScriptEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[DefaultValue( "" )]
		[Stored( StoredModes.Value )]
		public string GenerateScript
		{ 
			get { return generateScript ; }
			set { generateScript = value ; }
		}
		private string generateScript = string.Empty ;

		[DefaultValue( "" )]
		[Browsable( false ) ]
		[Stored( StoredModes.Value )]
		public string ImportsString
		{ 
			get { return importsString ; }
			set { importsString = value ; }
		}
		private string importsString = string.Empty ;

		[Category( "Script" )]
		public string[] Imports
		{
			// Split on either ',' or ';', and joined back with ','. So "System;System.Data" reads
			// as two entries and is stored again as "System,System.Data". An empty string yields
			// one empty entry.
			get { return importsString.Split( ',', ';' ) ; }
			set { importsString = string.Join( ",", value ) ; }
		}

		[Category( "Render" )]
		[Stored( StoredModes.Entity )]
		public StyleSheet StyleSheet
		{
			get { return styleSheet ; }
			set { styleSheet = value ; }
		}
		private StyleSheet styleSheet = new StyleSheet() ;

		[Browsable( false  )]
		public Rendering.RenderEngine Engine
		{
			get { return engine ; }
			set { engine = value ; }
		}
		private Rendering.RenderEngine engine ; 
		
		[Stored( StoredModes.Value )]
		[DefaultValue( "" )]
		[Editor( typeof( Design.TextEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string Description
		{ 
			get { return description ; }
			set { description = value ; }
		}
		private string description = string.Empty ;
		
		[Stored( StoredModes.Value )]
		[DefaultValue( "" )]
		[Editor( typeof( Design.TextEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string Title
		{ 
			get { return title ; }
			set { title = value ; }
		}
		private string title = string.Empty ;

		/// <summary>
		/// Engine must be set before this call. The new document gets no grid, no snapping and
		/// cloned styles, so changes to the production styles do not reach the template.
		/// </summary>
		public Document RenderInstance()
		{
			Document d = new Document() ;
			
			d.Name = this.Name ;
			d.IsTemplate = false ;
			d.MetricUnit = this.MetricUnit ;
			d.Description = this.Description ;
			d.Title = this.Title ;
			d.SnapToGrid = false ;
			d.ShowGrid = false ;
			d.GridStep = this.GridStep ;
			d.StyleSheet = new StyleSheet() ;
			d.StyleSheet.Title = StyleSheet.Title ;
			d.StyleSheet.Description = StyleSheet.Description ;
			
			foreach( Style s in StyleSheet.Styles )
			{
				d.StyleSheet.Styles.Add( (Style)s.Clone() );
			}
				

			// Pages render into whatever productionDocument the engine holds, so it has to be set
			// before the loop.
			Engine.productionDocument = d ;
			foreach( Page p in this.Pages )
			{
				// The cross-page list is cleared before each page, so its contents never carry
				// over from one template page to the next.
				Engine.crossPages.Clear() ;
				p.Render() ;
			}
			return d ;
		}

		private EventHandler generate ;
		public event EventHandler Generate { add{ generate += value ; } remove{ generate -= value ; } }
		/// <summary>
		/// Handlers are invoked directly here, so an exception from a Generate script reaches the
		/// caller.
		/// </summary>
		protected virtual void OnGenerate( EventArgs e ){ if( generate != null ) generate( this, e ) ; }
		protected void RaiseGenerate() { OnGenerate( new System.EventArgs() ) ; }

		public override void GetScripts( ScriptInfoCollection scripts )
		{
			base.GetScripts (scripts);

			// Registered only for non-empty text, under the Generate event name, after the scripts
			// collected by the base class.
			if( generateScript != String.Empty )
			{
				ScriptInfo sci = new ScriptInfo() ;
				sci.Control = this ;
				sci.EventArgType = typeof( EventArgs ) ;
				sci.EventDelegateType = typeof( EventHandler );
				sci.EventName = "Generate" ;
				sci.ScriptText = generateScript ;

				scripts.Add( sci );
			}
		}

		/// <summary>
		/// Pages are searched in order and the first match wins; null means no page holds a control
		/// with that name.
		/// </summary>
		public ReportControl ControlByName( string controlName )
		{
			ReportControl ctrl ;
			foreach( Page page in Pages )
			{
				ctrl = page.ControlByName( controlName ) ;
				if( ctrl != null ) return ctrl ;
			}
			return null;
		}

	}
}

namespace JalveVex.Reporting.DOM.Design 
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms.Design;

	internal class ScriptEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// Edits only when a context, an instance and a provider are present; otherwise the value
		/// is returned unchanged.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			if ( (context != null) && (context.Instance != null) && (provider != null) )
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                Designer.IReportDesignerService service = (Designer.IReportDesignerService)provider.GetService(typeof(Designer.IReportDesignerService));


				if (edSvc != null)
				{
					string str = (string)value;
					using (ScriptEditorForm form = new ScriptEditorForm( service ) )
					{
						form.textBox.Text = str;

						// The edited text is kept only on OK; on cancel the original string is
						// returned.
						if (edSvc.ShowDialog(form) == System.Windows.Forms.DialogResult.OK)
						{
							str = form.textBox.Text;
						}
					}

					return str;
				}
			}

			return value;
		}

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if ( (context != null) && (context.Instance != null) )
			{
				// Modal editing is offered only for a real instance; otherwise the base class
				// style applies.
				return System.Drawing.Design.UITypeEditorEditStyle.Modal;
			}

            return base.GetEditStyle(context);
		}

		/// <summary>
		/// Holds the editor service from the most recent EditValue call.
		/// </summary>
		private IWindowsFormsEditorService edSvc = null;
	}
}
