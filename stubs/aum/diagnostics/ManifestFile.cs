// Replacement for AUM (the client's auto-update manager), which can't be had here: one file listed in a manifest.
using System.Xml.Serialization;

namespace org.fentetix.cmcf.aum.diagnostics
{
	/// <summary>
	/// A file listed in a manifest: its path (relative to the aum folder) and its expected MD5 hash.
	/// </summary>
	public class ManifestFile
	{
		private string myName = null;
		private string myHash = null;

		[XmlAttribute]
		public string Name
		{
			get
			{
				return myName;
			}
			set
			{
				myName = value;
			}
		}

		[XmlAttribute]
		public string Hash
		{
			get
			{
				return myHash;
			}
			set
			{
				myHash = value;
			}
		}
	}
}
