// Replacement for AUM (the client's auto-update manager), which can't be had here: one connection profile (the update URLs and settings).

namespace org.fentetix.cmcf.aum
{
	/// <summary>
	/// A connection profile: where to get updates from, and how.
	/// </summary>
	public class AUMUrlConfiguration
	{
		private string myName = null;
		private string myMetaManifestURL = null;
		private string myManifestURL = null;
		private string myVersionURL = null;
		private string myBootstrapMetaManifestURL = null;
		private string myBootstrapManifestURL = null;
		private string myBootstrapVersionURL = null;
		private string myMaintenancePage = null;
		private int myTimeoutIntervalInMS = 0;
		private bool myOverrideProxy = false;

		public AUMUrlConfiguration( string name )
		{
			myName = name;
		}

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

		public string MetaManifestURL
		{
			get
			{
				return myMetaManifestURL;
			}
			set
			{
				myMetaManifestURL = value;
			}
		}

		public string ManifestURL
		{
			get
			{
				return myManifestURL;
			}
			set
			{
				myManifestURL = value;
			}
		}

		public string VersionURL
		{
			get
			{
				return myVersionURL;
			}
			set
			{
				myVersionURL = value;
			}
		}

		public string BootstrapMetaManifestURL
		{
			get
			{
				return myBootstrapMetaManifestURL;
			}
			set
			{
				myBootstrapMetaManifestURL = value;
			}
		}

		public string BootstrapManifestURL
		{
			get
			{
				return myBootstrapManifestURL;
			}
			set
			{
				myBootstrapManifestURL = value;
			}
		}

		public string BootstrapVersionURL
		{
			get
			{
				return myBootstrapVersionURL;
			}
			set
			{
				myBootstrapVersionURL = value;
			}
		}

		public string MaintenancePage
		{
			get
			{
				return myMaintenancePage;
			}
			set
			{
				myMaintenancePage = value;
			}
		}

		public int TimeoutIntervalInMS
		{
			get
			{
				return myTimeoutIntervalInMS;
			}
			set
			{
				myTimeoutIntervalInMS = value;
			}
		}

		public bool OverrideProxy
		{
			get
			{
				return myOverrideProxy;
			}
			set
			{
				myOverrideProxy = value;
			}
		}
	}
}
