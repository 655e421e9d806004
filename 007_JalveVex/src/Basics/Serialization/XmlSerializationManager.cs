/*
 * Writes a tree of Atom objects as indented UTF-8 XML and reads it back. Writing starts at a
 * "root" element and dispatches on runtime type. An Atom becomes an element with a "type"
 * attribute, value-stored properties become attributes, and entity-stored properties become child
 * elements. Enumerables become elements of "item" children, and images become base64 text. Reading
 * goes to the first element, creates the Atom from its type name, sets its attributes through
 * metadata converters, and matches child elements to CLR properties by name. The writer or reader
 * is held in a field only for one call, so one instance cannot run two calls at once.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using JalveVex.Basics.Utils;

namespace JalveVex.Basics.Serialization
{
	// Serialize atom to XML.
	public class XmlSerializationManager
	{
		/// <summary>
		/// Set by each Serialize overload and cleared in its finally block; every Serialize* helper
		/// depends on it being set.
		/// </summary>
		private XmlTextWriter w;
		/// <summary>
		/// Set by each DeSerialize overload; all DeSerialize* helpers read from it.
		/// </summary>
		private XmlTextReader r;

		public XmlSerializationManager()
		{
		}
		
		public void Serialize(object serilizableObject, Stream stream)
		{
			w = new XmlTextWriter(stream, Encoding.UTF8);
			try
			{
				SerializeRoot(serilizableObject);
			}
			finally
			{
				w.Close();
				w = null;
			}
		}
		public void Serialize(object serilizableObject, string fileName )
		{
			w = new XmlTextWriter( fileName , Encoding.UTF8 );
			try
			{
				SerializeRoot(serilizableObject);
			}
			finally
			{
				w.Close();
				w = null;
			}
		}
		public void Serialize(object serilizableObject, TextWriter writer)
		{
			w = new XmlTextWriter( writer );
			try
			{
				SerializeRoot( serilizableObject );
			}
			finally
			{
				w.Close();
				w = null;
			}
		}

		private void SerializeRoot(object serilizableObject)
		{
			// Passing true to WriteStartDocument writes standalone="yes" in the XML declaration.
			w.Formatting = Formatting.Indented;
			w.WriteStartDocument(true);
			SerializeEntity( serilizableObject , "root" );
			w.WriteEndDocument();
		}
		private void SerializeEntity( object o , string tagName )
		{
			// The order of checks matters: an Atom that is also enumerable is written as an Atom.
			// Objects of any other type write nothing.
			if( o is Atom )
				SerializeGenieObject( o , tagName );
			else if( o is IEnumerable )
				SerializeEnumerable( o , tagName );
			else if( o is System.Drawing.Image )
				SerializeImage( o , tagName );
		}
		private void SerializeImage( object o , string tagName )
		{
			w.WriteStartElement( tagName );
			System.Drawing.Image image = (System.Drawing.Image)o;
			TypeConverter converter = TypeDescriptor.GetConverter( typeof( System.Drawing.Image ) );
			// The length attribute lets DeSerializeImage allocate the exact buffer before it
			// decodes.
			byte[] buf = (byte[])converter.ConvertTo( image , typeof(byte[]));
			w.WriteAttributeString( "length" , buf.Length.ToString() );
			w.WriteBase64( buf , 0 , buf.Length );
			w.WriteEndElement();
		}
		private void SerializeEnumerable( object o , string tagName )
		{
			// Despite its name, this flag records whether the start tag was written. The tag is
			// written lazily, so an empty collection produces no element, and on reading the
			// property keeps its constructed value.
			bool firstItem = false;
			IEnumerable list = o as IEnumerable;
			IEnumerator e = list.GetEnumerator();
			while( e.MoveNext() )
			{
				if( !firstItem )
				{
					firstItem = true;
					w.WriteStartElement( tagName );
				}
				SerializeEntity( e.Current , "item" );
			}
			if( firstItem )
				w.WriteEndElement();
		}
		private void SerializeGenieObject( object o , string tagName )
		{
			w.WriteStartElement( tagName );
			w.WriteAttributeString( "type" , o.GetType().FullName );
			MetaType metaType = TypeUtils.FindMetaType( o.GetType() );
			// Entity values are held back until every attribute is written, because attributes
			// must come before any child element of the open tag. Child order then follows
			// Hashtable key order.
			Hashtable valueCache = new Hashtable();
			foreach( MetaProperty prop in metaType.Properties.Values )
			{
				object value = prop.GetValue( o );
				// Null values are never written, so on reading such a property keeps its default.
				if( prop.NeedSerialize( o , value ) )
				{			
					if( value != null )
					{
						if( prop.StoredMode == StoredModes.Value )
						{
							SerializeValue( value , prop );
						}
						if( prop.StoredMode == StoredModes.Entity )
						{
							valueCache.Add( prop.Name , value );
						}
					}
				}
			}		
			foreach( string propName in valueCache.Keys )
			{
				SerializeEntity( valueCache[ propName ] , propName );
			}				
			w.WriteEndElement();
		}
		private void SerializeValue( object value , MetaProperty prop )
		{
			// The invariant form keeps the file independent of the current culture; reading uses
			// ConvertFromInvariantString to match.
			string strValue = prop.Converter.ConvertToInvariantString( value );
			w.WriteAttributeString( prop.Name , strValue );
		}

		public object DeSerialize(Stream stream)
		{
			r = new XmlTextReader(stream);
			// With no resolver, external DTDs and entities are not fetched.
			r.XmlResolver = null;
			object result = DeSerializeRoot();
			r = null;
			return result;
		}
		public object DeSerialize(string fileName)
		{
			Stream stream = new FileStream( fileName , FileMode.Open , FileAccess.Read );
			object result = DeSerialize(stream);
			stream.Close();
			return result;
		}
		public object DeSerialize(TextReader reader)
		{
			r = new XmlTextReader(reader);
			r.XmlResolver = null;
			object result = DeSerializeRoot();
			r = null;
			return result;
		}
		private MethodInfo FindAddMethod(Type t)
		{
			// The method is used only if it takes exactly one parameter; otherwise null is
			// returned.
			MethodInfo add = t.GetMethod("Add");
			if( add != null && add.GetParameters().Length == 1 )
				return add;
			else
				return null;
		}
		private void ReadElement()
		{
			while( r.Read() )
				if( r.NodeType == XmlNodeType.Element )
					return;
		}
		private void ReadEndElement()
		{
			while( r.Read() )
				if( r.NodeType == XmlNodeType.EndElement )
					return;
		}
		private object DeSerializeRoot()
		{
			// Skips the declaration and whitespace up to the root element, where
			// DeSerializeGenieObject expects to stand.
			ReadElement();
			return DeSerializeGenieObject();
		}
		private object DeSerializeImage()
		{
			string strLen = r.GetAttribute( "length" );
			int len = int.Parse( strLen );
			byte[] buffer = new byte[len];
			// Reads the element's base64 content into the buffer sized by the stored length.
			r.ReadBase64( buffer , 0 , len );
			MemoryStream stream = new MemoryStream( buffer );
			return System.Drawing.Image.FromStream( stream );
		}
		private object DeSerializeGenieObject()
		{
			// The reader must be on an element start. An unknown type name, or a type that is not
			// an Atom, gives null.
			string typeName = r.GetAttribute( "type" );
			Type type = TypeUtils.FindType( typeName );
			if( type != null && typeof( Atom ).IsAssignableFrom( type ) )
			{
				// Atom types need a public parameterless constructor.
				Object o = type.GetConstructor( new Type[]{} ).Invoke( null );
				MetaType metaType = TypeUtils.FindMetaType( type );
				while( r.MoveToNextAttribute() )
				{
					// "type" and "id" are skipped, and attributes with no matching MetaProperty
					// are ignored.
					if( r.Name != "type" && r.Name != "id" )
					{
						MetaProperty prop = metaType.FindProperty( r.Name );
						if( prop != null )
						{
							object val = prop.Converter.ConvertFromInvariantString(r.Value);
							prop.SetValue( o , val );
						}
					}
				}
				// Returns from the attributes to the element, so IsEmptyElement refers to the
				// element itself.
				r.MoveToElement();
				if( ! r.IsEmptyElement )
				{
					// Nested elements are consumed by the branches below, so the first end tag
					// seen at this level closes this object.
					while( r.Read() )
					{
						if( r.NodeType == XmlNodeType.EndElement )
							break;
						if( r.NodeType == XmlNodeType.Element )
						{
							PropertyInfo propInfo = type.GetProperty( r.Name );
							bool handled = false;
							if( propInfo != null )
							{
								// Items are added to the collection returned by the getter, not to
								// a new one. Each child element is read as an Atom and passed to
								// Add.
								if( propInfo.PropertyType.GetInterface( "IEnumerable" ) != null )
								{
									MethodInfo AddMethod = FindAddMethod( propInfo.PropertyType );
									object collection = propInfo.GetValue( o , null );
									handled = AddMethod != null && collection != null;
									if( AddMethod != null && collection != null )
										if( ! r.IsEmptyElement  )
										{
											while( r.Read() )
											{
												if( r.NodeType == XmlNodeType.EndElement )
													break;
												if( r.NodeType == XmlNodeType.Element )
												{
													object val = DeSerializeGenieObject();
													AddMethod.Invoke( collection , new object[] { val } );
												}
											}
										}
								}
								// The property is replaced by a newly read Atom, which is null if
								// its type could not be resolved.
								if( propInfo.PropertyType == typeof( Atom ) || propInfo.PropertyType.IsSubclassOf( typeof( Atom ) ) )
								{
									handled = true;
									object val = DeSerializeGenieObject();
									propInfo.SetValue( o , val , null );
								}

								if( 
									propInfo.PropertyType.IsSubclassOf( typeof( System.Drawing.Image ) ) ||
									propInfo.PropertyType == typeof( System.Drawing.Image ) 
									)
								{
									handled = true;
									object val = DeSerializeImage();
									propInfo.SetValue( o , val , null );
								}
							}
							// An element that no branch handled is skipped through the end tag at
							// its own depth. For example, an element at depth 2 is skipped until
							// the EndElement at depth 2, so its children are not taken as this
							// object's properties.
							if( ! handled && ! r.IsEmptyElement )
							{
								int depth = r.Depth;
								while( r.Read() && !( r.NodeType == XmlNodeType.EndElement && r.Depth == depth ) )
									;
							}
						}					
					}
				}
				return o;
			}
			else
				return null;
		}
	}
}
