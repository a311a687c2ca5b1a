// Replacement for AUM (the client's auto-update manager), which can't be had here: the ways Serializer can write an object.

namespace org.fentetix.cmcf.aum.utilities
{
	/// <summary>
	/// How Serializer writes an object (only XML here).
	/// </summary>
	public enum SerializationMethod
	{
		Xml
	}
}
