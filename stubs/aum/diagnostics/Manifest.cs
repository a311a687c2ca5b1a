// Replacement for AUM (the client's auto-update manager), which can't be had here: a manifest (a version and the files it installs, with their expected hashes).
using System.Collections.Generic;
using System.Xml.Serialization;

namespace org.fentetix.cmcf.aum.diagnostics
{
	/// <summary>
	/// A manifest: the version installed and the files that make it up, as read by XmlSerializer.
	/// </summary>
	public class Manifest
	{
		private string myVersion = null;
		private List<ManifestFile> myFiles = new List<ManifestFile>();

		public string Version
		{
			get
			{
				return myVersion;
			}
			set
			{
				myVersion = value;
			}
		}

		[XmlArrayItem( "File" )]
		public List<ManifestFile> Files
		{
			get
			{
				return myFiles;
			}
			set
			{
				myFiles = value;
			}
		}
	}
}
