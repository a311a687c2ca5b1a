// Replacement for AUM (the client's auto-update manager), which can't be had here: a snapshot of what is installed (both manifests and every listed file).
using System.Collections.Generic;

namespace org.fentetix.cmcf.aum.diagnostics
{
	/// <summary>
	/// A snapshot of the installation: the client's and the bootstrap's manifests and the state of every file they list.
	/// </summary>
	public class DiagnosticDump
	{
		private Manifest myInstalledManifest = null;
		private Manifest myBootstrapManifest = null;
		private List<InstalledFileInfo> myInstalledFileList = new List<InstalledFileInfo>();

		public Manifest InstalledManifest
		{
			get
			{
				return myInstalledManifest;
			}
			set
			{
				myInstalledManifest = value;
			}
		}

		public Manifest BootstrapManifest
		{
			get
			{
				return myBootstrapManifest;
			}
			set
			{
				myBootstrapManifest = value;
			}
		}

		public List<InstalledFileInfo> InstalledFileList
		{
			get
			{
				return myInstalledFileList;
			}
			set
			{
				myInstalledFileList = value;
			}
		}
	}
}
