/*
 * Resolves dotted data paths to navigators, using a stack of started navigators and a data source
 * manager. StartNavigator resolves a path, names the navigator with the full path, and pushes it;
 * EndNavigator removes it. GetNavigator finds the longest prefix among started navigators,
 * searching newest first. If none matches, it creates a navigator from the data source named by
 * the first segment, then walks the remaining segments through field navigators.
 */
using System;
using System.Collections;

namespace JalveVex.Reporting.Data
{
	// Implements all data navigation features.
	internal class DataNavigationManager
	{
		public DataNavigationManager(IDataSourceManager dataSourceManager)
		{
			this.dataSourceManager = dataSourceManager;
		}
		public DataNavigator GetNavigator( string path )
		{
			// An empty path means the innermost navigator, the one started last.
			if( path == string.Empty )
			{
				if( navigators.Count == 0 )
					throw new Exception( "There is no navigator on stack" );
				return (DataNavigator)navigators[ navigators.Count - 1 ];
			}
			// find most matching path
			string[] pathItems = StringToPath( path );
			DataNavigator result = null;
			// find most matched navigator
			int matchCount = pathItems.Length;
			// Example: with "A" and "A.B" started, the path "A.B.C" first tries "A.B.C", then
			// finds "A.B" with matchCount 2. It then descends into field "C".
			while( matchCount > 0 && result == null )
			{
				string name = string.Join( "." , SubPath( pathItems , 0 , matchCount ) );
				for( int i = navigators.Count - 1; i >= 0; i-- )
				{
					DataNavigator dataNav = (DataNavigator)navigators[ i ];
					if( dataNav.Name == name )
					{
						result = dataNav;
						break;
					}
				}
				if( result == null )
					matchCount--;
			}
			if( result == null )
			{
				// Nothing is on the stack for any prefix, so the first segment names a data
				// source, and only that one segment counts as matched.
				object dsource = dataSourceManager.GetDataSource( pathItems[0] );
				result = JalveVex.Reporting.Data.DataNavigator.CreateNavigator( dsource );
				matchCount = 1;
			}
			if( pathItems.Length > matchCount )
			{
				result = GetChildNavigator( result , SubPath( pathItems , matchCount , pathItems.Length - matchCount ) );
			}
			return result;
		}
		public JalveVex.Reporting.Data.DataNavigator StartNavigator( string path )
		{
			if( path == string.Empty )
				throw new Exception( "Can't start navigation for empty path." );
			JalveVex.Reporting.Data.DataNavigator dataNav = GetNavigator( path );
			// Because GetNavigator returns the started navigator when the full path matches,
			// starting the same path twice throws here.
			if( navigators.Contains( dataNav ) )
				throw new Exception( "Navigator " + path + " is already started" );
			dataNav.Name = path;
			navigators.Add( dataNav );
			return dataNav;
		}
		public void EndNavigator( DataNavigator dataNavigator )
		{
			navigators.Remove( dataNavigator );
		}
		public object GetFieldValue( string name )
		{
			DataNavigator nav = GetNavigator( RetrieveNavigatorPath( name ) );
			return nav.GetFieldValue( RetrieveFieldPath(name) );
		}

		private DataNavigator GetChildNavigator( DataNavigator parent , string[] path )
		{
			DataNavigator result = parent;
			foreach( string item in path )
			{
				// Each segment moves one field deeper, and an unknown field throws with the
				// segment name.
				result = result.GetFieldNavigator( item );
				if( result == null )
					throw new Exception( "Can't find navigator:" + item );
			}
			return result;
		}
		public static string[] StringToPath( string stringPath )
		{
			return stringPath.Split( '.' );
		}
		public static string[] SubPath( string[] path , int startIndex , int count )
		{
			string[] result = new string[count];
			for( int i = 0; i < count; i++ )
			{
				result[i] = path[ startIndex + i ];
			}
			return result;
		}
		public static string RetrieveNavigatorPath( string path )
		{
			// Example: "A.B.Price" gives navigator path "A.B" and field "Price". A plain "Price"
			// gives an empty path, so the field is read from the innermost navigator.
			int i = path.LastIndexOf( '.' );
			if( i == -1 )
				return string.Empty;
			else
				return path.Substring( 0 , i );
		}
		public static string RetrieveFieldPath( string path )
		{
			int i = path.LastIndexOf( '.' );
			if( i == -1 )
				return path;
			else
				return path.Substring( i + 1 , path.Length - i - 1 );
		}
		private IDataSourceManager dataSourceManager;
		private ArrayList navigators = new ArrayList();
	}
}
