// Replacement for AUM (the client's auto-update manager), which can't be had here: writes an object to a stream as XML.
using System.IO;
using System.Xml.Serialization;

namespace org.fentetix.cmcf.aum.utilities
{
	/// <summary>
	/// Writes objects to streams.
	/// </summary>
	public class Serializer
	{
		public static void SerializeObj( object obj, Stream stream, SerializationMethod method )
		{
			//Xml is the only method
			new XmlSerializer( obj.GetType() ).Serialize( stream, obj );
		}
	}
}
