/*
 * Repeats its child bands once for each item of a data navigator and acts as the data-driven band
 * of a report. Render picks the navigator: a named data source, or a plain count of InstanceCount
 * when no source is set. It also sets and later restores the engine's multi-column state, then
 * enters the band and renders each item. For each item, the GetData and Generate scripts run
 * first, and only a visible item that passes its conditions is counted and has its child bands
 * rendered, in sorted order. Page and column breaks call back into OnNewPage and OnNewColumn,
 * which re-render the header bands. The navigator and lineNumber are per-render state read by the
 * indexer and the line properties.
 */
namespace JalveVex.Reporting.DOM 
{
	using System ;
	using System.Collections ;
	using JalveVex.Reporting.Data ;
	using JalveVex.Reporting.Rendering ;
	using JalveVex.Basics;
	using System.ComponentModel ;
	using System.Drawing ;
	using Drawing = JalveVex.Basics.Drawing ;
	using Design = JalveVex.Reporting.DOM.Design ;

	#region class DataBand

	[ToolboxBitmap( typeof( DataBand ) )]
	public class DataBand : RegularBand, IDataBand
	{
		/// <summary>
		/// Values above 1 put the engine into multi-column mode during Render and draw column
		/// guides in the designer; 0 or 1 mean a single column.
		/// </summary>
		private int columnsCount = 0 ;
		private float columnsGap = 0 ;
		
		[System.ComponentModel.DefaultValue( 0 )]
		[Category( "Layout" )]
		[Stored( StoredModes.Value )]
		public int ColumnsCount
		{
			get { return columnsCount ; }
			set { columnsCount = value; }
		}

		[Category( "Layout" )]
		[TypeConverter( typeof( JalveVex.Basics.Drawing.Design.MeasuredFloatConverter ) )]
		[Stored( StoredModes.Value )]
		[System.ComponentModel.DefaultValue( (float)0 )]
		public float ColumnsGap
		{
			get { return columnsGap ; }
			set { columnsGap = value ; }
		}

		private bool showBottom = true ;

		[Stored( StoredModes.Value )]
		[Category( "Design" )]
		[System.ComponentModel.DefaultValue( true )]
		public bool ShowBottom
		{
			get { return showBottom ; }
			set { showBottom = value;}
		}

		private string dataSource = string.Empty ;
		
		[Category( "Data" )]
		[DefaultValue( "" )]
		[Editor( typeof( JalveVex.Reporting.DOM.Design.DataSourceEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[Stored( StoredModes.Value )]
		public string DataSource
		{
			get { return dataSource ; }
			set { dataSource = value; }
		}

		[Browsable( false )]
		public object DataItem
		{
			get { return navigator.Current ; }
		}

		[Browsable( false )]
		public int LineNumber
		{
			get 
			{ 
				// In propagate mode the number reported is one ahead of the instances rendered so
				// far; otherwise it is the count of rendered instances.
				if( navigator.PropogateMode ) return lineNumber + 1 ; 
				else return lineNumber ;
			}
		}

		[Browsable( false )]
		public int RecordNumber
		{
			get { return navigator.RecordNumber ; }
		}
		
		[Browsable( false )]
		public bool IsFirstLine
		{
			// Based on the navigator's record number, not lineNumber, so this is true for the
			// first record even if that record was hidden.
			get { return RecordNumber == 1 ; }
		}

		[Browsable( false )]
		public bool IsLastLine
		{
			// True once the navigator has no further items, that is, while the final item is being
			// rendered.
			get { return !Navigator.HasMoreItems ; }
		}

		/// <summary>
		/// Used only when DataSource is empty: the band then repeats this many times over a range
		/// navigator, and the default 0 renders nothing.
		/// </summary>
		private int instanceCount = 0 ;
		
		[DefaultValue( 0 )]
		[Category( "Data" )]
		[Stored( StoredModes.Value )]
		public int InstanceCount
		{
			get { return instanceCount ; }
			set { instanceCount = value ;}
		}

		private string getDataScript = string.Empty ;

		[DefaultValue( "" )]
		[Stored( StoredModes.Value )]
		[Editor( typeof( JalveVex.Reporting.DOM.Design.ScriptEditor), typeof( System.Drawing.Design.UITypeEditor ) )]
		[Category( "Script" )]
		public string GetDataScript
		{
			get { return getDataScript ; }
			set { getDataScript = value ; }
		}

		/// <summary>
		/// Depth of nested data bands, counting this one. A band with no nested DataBand gives 1;
		/// one whose child holds a further DataBand gives 3. Only direct children are scanned, and
		/// the recursion goes deeper from there.
		/// </summary>
		protected int GetLevel()
		{
			int result = 1 ;
			int level ;
			foreach( ReportControl ctrl in this.Controls )
			{
				if( ctrl is DataBand )
				{
					level = ( ctrl as DataBand ).GetLevel() + 1 ;
					if( level > result ) result = level ;
				}
			}
			return result ;
		}

		#region DesignInterface
		protected override string GetSectionCaption()
		{
			string opt = " " ;
			// The data source name is added to the designer caption only when one is set.
			if( DataSource != string.Empty ) opt = opt + "DataSource = " + DataSource + "  " ;
			return base.GetSectionCaption() + opt ;
		}

		protected override System.Drawing.Color GetSectionCaptionColor()
		{
			return System.Drawing.Color.LightSteelBlue ;
		}		


		
		protected override void OnPaint( PaintArguments args )
		{
			Graphics g = args.Graphics ;

			if( ColumnsCount > 1 )
			{
				// Width of one column between the page margins after removing the gaps. For
				// example, page width 2100, margins 100 and 100, gap 50 and 3 columns give (2100 -
				// 200 - 100) / 3 = 600.
				float columnWidth = ( this.Page.Size.Width - this.Page.Margins.Left - this.Page.Margins.Right - ColumnsGap * ( ColumnsCount - 1 ) ) / ColumnsCount ;
				float x ;
				for( int i = 1 ; i < ColumnsCount ; i++ )
				{
					x = this.Page.Margins.Left + i * ( columnWidth + ColumnsGap ) ;
					g.DrawLine( Pens.Pink, x, 0f, x, Size.Height ) ;
					// Each boundary gets two lines: x is where the next column starts, and x - gap
					// is where the previous one ends. With the numbers above, i = 1 draws at 750
					// and 700.
					g.DrawLine( Pens.Pink, x - ColumnsGap, 0f, x - ColumnsGap, Size.Height ) ;
				}
			}

			base.OnPaint (args);

			const float captionHeight = 45f ;
			Pen gpen = new Pen( Color.Gray, 25f/6f );
			if( ShowBottom )
			{
				// Drawn after base.OnPaint so the "end of" strip, 45 units tall, lies over the
				// bottom of the band's own content.
				g.FillRectangle( new SolidBrush( GetSectionCaptionColor() ), 0 , Size.Height - captionHeight, Size.X, captionHeight );
				g.DrawRectangle( gpen, 0, Size.Height - captionHeight, Size.X, captionHeight );
				g.DrawString( "end of " + this.Name, new Font( "Arial", 8 ), Brushes.Black, .4f, Size.Height - captionHeight + .02f ) ;
			}
		}
		#endregion

		#region Navigtaion 
		internal DataNavigator Navigator
		{
			get { return navigator ; }
		}

		private int lineNumber;
		private DataNavigator navigator ;

		#endregion

		public override void Render()
		{

			// Reset on each Render, so line numbering restarts for every pass of this band.
			lineNumber = 0 ;

			if( DataSource != String.Empty )
			{
				try
				{
					navigator = Engine.DataNavigationManager.StartNavigator( DataSource ) ;
				}
				catch( Exception ex )
				{
					Engine.Handle( new ReportControlException( this, "Can't find DataSource '" + DataSource + "' for " + Name, ex ) ) ;
					// A failed lookup is reported through Engine.Handle, and a zero-length range
					// navigator takes its place, so the loop below renders nothing instead of
					// throwing.
					navigator = DataNavigator.CreateRangeNavigator( 0 ) ;
				}
			}
			else navigator = DataNavigator.CreateRangeNavigator( InstanceCount ) ;

			try
			{
				// The engine's column state is shared; it is set only for multi-column bands and
				// is reset in the finally block below even if rendering throws.
				if( ColumnsCount > 1 )
				{
					Engine.ColumnDX = 0f ;
					Engine.ColumnsCount = ColumnsCount ;
					Engine.ColumnsGap = ColumnsGap ;
					Engine.ColumnStart = Engine.UsedHeight ;
					Engine.ColumnNumber = 1 ;
					Engine.IsClearColumn = true ;
				}
				
				Enter() ;
				try
				{
					while( navigator.HasMoreItems )
					{
						// MoveNext comes before RenderInstance, so the first item is current
						// during the first instance and DataItem and the indexer read it.
						navigator.MoveNext() ;
						RenderInstance() ;
						Engine.CheckCancel() ;
					}
				}
				finally
				{
					// Leave pairs with the Enter above and runs even when rendering or CheckCancel
					// throws.
					Leave() ;

					if( ColumnsCount > 1 )
					{
						Engine.ColumnDX = 0f ;
						Engine.ColumnsCount = 0 ;
						Engine.ColumnsGap = 0f ;
						Engine.ColumnStart = 0 ;
						Engine.ColumnNumber = 1 ;
						Engine.IsClearColumn = true ;
					}
				}

			}
			finally
			{
				// The outer finally ends the navigator in every case, including the fallback range
				// navigator.
				Engine.DataNavigationManager.EndNavigator( navigator ) ;
			}

		
		}

		private void RenderInstance()
		{
			// Scripts run before the Visible and condition test, so a GetData or Generate script
			// can change whether this item is rendered.
			RaiseGetData() ;
			RaiseGenerate() ;

			if( Visible && CheckConditions()  )
			{
				// Only rendered items are counted, so lineNumber can lag behind RecordNumber when
				// items are hidden.
				lineNumber++ ;
				Engine.LineNumber = lineNumber ;
			
				// A column break is taken before a page break, and after the content the order is
				// reversed.
				if( NewColumnBefore ) Engine.NewColumn() ;
				if( NewPageBefore ) Engine.NewPage() ;

				ProcessAggregates() ;
				RenderChilds() ;

				if( NewPageAfter ) Engine.NewPage() ;
				if( NewColumnAfter ) Engine.NewColumn();
			}
		}

		/// <summary>
		/// Collects the child bands and sorts them by ascending SortPriority, breaking ties by
		/// smaller Location.Y; with equal priority, the band placed higher is rendered first.
		/// </summary>
		protected IRegularBand[] GetSortedBands()
		{
			ArrayList ar = new ArrayList() ;
			foreach( ReportControl ctrl in Controls )
			{
				if( ctrl is IRegularBand ) ar.Add( ctrl ) ;
			}

			IRegularBand[] bands = (IRegularBand[])ar.ToArray( typeof( IRegularBand ) );
			int i, j ;
			IRegularBand temp ;
			for( i = 0 ; i < bands.Length ; i++ )
			{
				for( j = i + 1 ; j < bands.Length ; j++ )
				{
					// Each pair i < j is swapped when bands[i] should come later, so after the
					// inner loop position i holds the earliest remaining band.
					if( bands[i].SortPriority > bands[j].SortPriority ||
						( (bands[i].SortPriority == bands[j].SortPriority ) &&
						( ( (ReportControl)bands[i]).Location.Y > ((ReportControl)bands[j]).Location.Y )
						)  )
					{
						temp = bands[i] ;
						bands[i] = bands[j] ;
						bands[j] = temp ;
					}
				}
			}
			return bands ;
		}

		private void RenderChilds()
		{
			RegularBand ctrl ;
			IRegularBand[] bands = GetSortedBands() ;
			for( int i = 0; i != bands.Length; i ++ )
			{
				ctrl = (RegularBand)bands[i] ;
				ctrl.Render() ;
			}

		}

		#region Output
		public void StartPropogate()
		{
			navigator.PropogateMode = true ;
		}

		public void StopPropogate()
		{
			navigator.PropogateMode = false ;
		}

		private void Enter()
		{
			Engine.BandEnter( this);
		}
		
		private void Leave()
		{
			Engine.BandLeave( this ) ;
		}
		#endregion


		#region NewPage & NewColumn
		/// <summary>
		/// Set only while OnNewPage re-renders headers, so children can tell a repeated header from
		/// the normal pass.
		/// </summary>
		internal bool NewPageRender = false ;
		
		internal void OnNewPage()
		{
			NewPageRender = true ;
			IRegularBand[] bands = GetSortedBands() ;
			RegularBand ctrl ;
			foreach( IRegularBand i_ctrl in bands )
			{
				ctrl = (RegularBand)i_ctrl ;
				// A new page repeats both Header and GroupHeader bands; OnNewColumn below repeats
				// only Header bands.
				if( ctrl is Header || ctrl is GroupHeader )
				{
					ctrl.Render();
				}
			}
			NewPageRender = false ;
		}

		internal bool NewColumnRender = false ;
		internal void OnNewColumn()
		{
			NewColumnRender = true ;
			IRegularBand[] bands = GetSortedBands() ;
			RegularBand ctrl ;
			foreach( IRegularBand i_ctrl in bands )
			{
				ctrl = (RegularBand)i_ctrl ;
				if( ctrl is Header )
				{
					ctrl.Render();
				}
			}
			NewColumnRender = false;
		}
		#endregion

		[Browsable( false)]
		public object this[string field]
		{
			get 
			{ 
				try
				{
					// A field read that fails is reported through Engine.Handle and yields null,
					// so report expressions keep running.
					return navigator.GetFieldValue( field ) ;
				}
				catch( Exception ex )
				{
					Engine.Handle( new ReportControlException( this, "Can't get filed '" + field + "' in '" + DataSource + "'", ex ) ) ;
					return null ;
				}
			}
		}

		private EventHandler getData ;
		public event EventHandler GetData { add{ getData += value ; } remove{ getData -= value ; } }
		protected virtual void OnGetData( System.EventArgs e )
		{ 
			if( getData != null ) 
			{
				try
				{
					// Exceptions from GetData handlers are reported through the engine and not
					// rethrown, so rendering goes on with the next step.
					getData( this, e ) ; 
				}
				catch( Exception ex )
				{
					Engine.Handle( new ReportControlException( this, "GetData script failed in " + Name, ex ) ) ;
				}
			}
		}
		protected void RaiseGetData() { OnGetData( System.EventArgs.Empty ) ; }

		public override void GetScripts( ScriptInfoCollection scripts )
		{
			base.GetScripts (scripts);
			// A GetData script is registered only when its text is non-empty, bound to the GetData
			// event with plain EventHandler and EventArgs types.
			if( getDataScript != String.Empty )
			{
				ScriptInfo sci = new ScriptInfo() ;
				sci.Control = this ;
				sci.EventArgType = typeof( EventArgs ) ;
				sci.EventDelegateType = typeof( EventHandler );
				sci.EventName = "GetData" ;
				sci.ScriptText = getDataScript ;

				scripts.Add( sci );
			}
		}

		public override bool IsValidChild( ReportControl c )
		{
			// Only bands can be nested inside a data band; plain controls are rejected.
			return c is RegularBand ;
		}
	}
	#endregion

}
