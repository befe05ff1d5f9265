using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Base class for all the chart control state classes.
	/// Those classes hold the states of chart properties and can be used as lighweight methods
	/// to save and restore chart configurations from disk files or XML strings.
	/// </summary>
	public class ChartControlStateBase
	{
		/// <summary>
		/// Binds only the types that a state holds: the chart's own, enumerations, the drawing
		/// structures and images, and the lists of values, so that loading makes no other object.
		/// </summary>
		private class StateBinder : SerializationBinder
		{
			public override Type BindToType( string assemblyName, string typeName )
			{
				Type type = Type.GetType( typeName + ", " + assemblyName, true );
				if( type.Assembly == typeof( ChartControlStateBase ).Assembly || type.IsEnum || type.Namespace == "System.Drawing" ||
					type == typeof( ArrayList ) || ( type.IsGenericType && type.GetGenericTypeDefinition( ) == typeof( List<> ) ) ||
					typeName == "System.UnitySerializationHolder" )
				{
					return type;
				}
				throw new SerializationException( "A chart state does not hold " + typeName );
			}
		}

		/// <summary>
		/// Loads a state from a file.
		/// </summary>
		public void LoadFromFile( string filePath )
		{
			IFormatter formatter = new BinaryFormatter( ) { Binder = new StateBinder( ) };
			Stream stream = new FileStream( filePath, FileMode.Open, FileAccess.Read, FileShare.Read );
			OnLoadFromStream( formatter, stream );
			stream.Close( );
		}

		/// <summary>
		/// Loads a state from a stream
		/// </summary>
		public virtual void LoadFromStream( Stream stream )
		{
			IFormatter formatter = new BinaryFormatter( ) { Binder = new StateBinder( ) };
			OnLoadFromStream( formatter, stream );
		}

		/// <summary>
		/// This function loads a stream that contains an XML encoded BinHex representation of a chart control state.
		/// </summary>
		public virtual void LoadStateFromXml( string sXmlState )
		{
			int iRead;
			byte[] buffer = new byte[1024];

			StringReader Reader = new StringReader( sXmlState );
			XmlTextReader XmlReader = new XmlTextReader( Reader );
			XmlReader.XmlResolver = null;
			XmlReader.Read( );

			Stream stream = new MemoryStream( );
			do
			{
				iRead = XmlReader.ReadBinHex( buffer, 0, 1024 );
				stream.Write( buffer, 0, iRead );
			}
			while( iRead != 0 );

			stream.Seek( 0, SeekOrigin.Begin );
			LoadFromStream( stream );

			stream.Close( );
		}

		/// <summary>
		/// Internal use only
		/// </summary>
		[EditorBrowsableAttribute( EditorBrowsableState.Never )]
		public virtual void OnLoadFromStream( IFormatter formatter, Stream stream )
		{
		}

		/// <summary>
		/// Internal use only
		/// </summary>
		[EditorBrowsableAttribute( EditorBrowsableState.Never )]
		public virtual void OnSaveToStream( IFormatter formatter, Stream stream )
		{
		}

		/// <summary>
		/// This function returns an XML encoded BinHex representation of a chart control state.
		/// </summary>
		public virtual string SaveStateToXml( )
		{
			Stream stream = new MemoryStream( );
			SaveToStream( stream );

			stream.Seek( 0, SeekOrigin.Begin );
			byte[] buffer = new byte[ stream.Length ];
			stream.Read( buffer, 0, (int)stream.Length );

			StringWriter Writer = new StringWriter( );
			XmlTextWriter XmlWriter = new XmlTextWriter( Writer );

			XmlWriter.WriteStartElement( "State" );
			XmlWriter.WriteBinHex( buffer, 0, (int)stream.Length );
			XmlWriter.WriteEndElement( );

			return ( Writer.GetStringBuilder( ).ToString( ) );
		}

		/// <summary>
		/// Saves a chart control state to a file
		/// </summary>
		public void SaveToFile( string filePath )
		{
			IFormatter formatter = new BinaryFormatter( );
			Stream stream = new FileStream( filePath, FileMode.Create, FileAccess.Write, FileShare.None );
			OnSaveToStream( formatter, stream );
			stream.Close( );
		}

		/// <summary>
		/// Saves a chart control state to a stream
		/// </summary>
		public void SaveToStream( Stream stream )
		{
			IFormatter formatter = new BinaryFormatter( );
			OnSaveToStream( formatter, stream );
		}
	}
}
