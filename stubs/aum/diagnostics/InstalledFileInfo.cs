// Replacement for AUM (the client's auto-update manager), which can't be had here: the state on disk of one file a manifest lists.
using System;

namespace org.fentetix.cmcf.aum.diagnostics
{
	/// <summary>
	/// The state on disk of a file listed in a manifest: its hash (and whether it is the expected one), size, version and dates.
	/// </summary>
	public class InstalledFileInfo
	{
		private string myFileName = null;
		private string myHash = null;
		private bool myMatches = false;
		private long mySize = 0;
		private string myVersion = null;
		private DateTime? myCreated = null;
		private DateTime? myModified = null;

		public string FileName
		{
			get
			{
				return myFileName;
			}
			set
			{
				myFileName = value;
			}
		}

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

		public bool Matches
		{
			get
			{
				return myMatches;
			}
			set
			{
				myMatches = value;
			}
		}

		public long Size
		{
			get
			{
				return mySize;
			}
			set
			{
				mySize = value;
			}
		}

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

		public DateTime? Created
		{
			get
			{
				return myCreated;
			}
			set
			{
				myCreated = value;
			}
		}

		public DateTime? Modified
		{
			get
			{
				return myModified;
			}
			set
			{
				myModified = value;
			}
		}

		//the columns Filename, Hash, Matches, Size, Version, Date Created, Date Modified
		public string[] getLVEntry()
		{
			return new string[] { myFileName, myHash, myMatches ? "Yes" : "No", mySize.ToString(), myVersion, formatDate( myCreated ), formatDate( myModified ) };
		}

		private static string formatDate( DateTime? date )
		{
			if( !date.HasValue )
			{
				return string.Empty;
			}
			return date.Value.ToShortDateString() + " " + date.Value.ToLongTimeString();
		}
	}
}
