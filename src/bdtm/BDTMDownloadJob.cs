/*
 * Holds the state of one BITS download of a single URL, which every BDTMFileRequest asking for
 * that URL shares. A job starts queued at normal priority, with a new ID and its creation time as
 * last access. Its state, completion flag, last access and byte counts change only through the
 * property setters.
 */
using System;
using System.Collections.Generic;

namespace org.fentetix.cmcf.bdtm
{
	/// <summary>
	/// class BDTMDownloadJob
	/// 
	/// A BITS job of BDTM: one URL downloaded for all the requests
	/// that ask for it
	/// </summary>
	[Serializable]
	public class BDTMDownloadJob
	{
		//data members
		private Guid myBITSJobID = Guid.NewGuid();
		private string myURL;
		private BITSInterop.BG_JOB_PRIORITY myJobPriority = BITSInterop.BG_JOB_PRIORITY.BG_JOB_PRIORITY_NORMAL;
		private BITSInterop.BG_JOB_STATE myJobState = BITSInterop.BG_JOB_STATE.BG_JOB_STATE_QUEUED;
		/// <summary>
		/// Requests hands out this list itself, so callers add or remove requests on it directly.
		/// </summary>
		private List<BDTMFileRequest> myRequests = new List<BDTMFileRequest>();
		private bool myCompleted = false;
		private DateTime myLastAccess = DateTime.Now;
		private long myBytesTransferred = 0;
		private long myBytesTotal = -1; //-1 while the size is unknown

		//constructor
		public BDTMDownloadJob(string url)
		{
			myURL = url;
		}

		//properties
		public Guid BITSJobID
		{
			get{return myBITSJobID;}
		}

		public string URL
		{
			get{return myURL;}
		}

		/// <summary>
		/// There is no setter, so every job keeps normal priority.
		/// </summary>
		public BITSInterop.BG_JOB_PRIORITY JobPriority
		{
			get{return myJobPriority;}
		}

		public BITSInterop.BG_JOB_STATE JobState
		{
			get{return myJobState;}
			set{myJobState = value;}
		}

		public List<BDTMFileRequest> Requests
		{
			get{return myRequests;}
		}

		public bool Completed
		{
			get{return myCompleted;}
			set{myCompleted = value;}
		}

		public DateTime LastAccess
		{
			get{return myLastAccess;}
			set{myLastAccess = value;}
		}

		public long BytesTransferred
		{
			get{return myBytesTransferred;}
			set{myBytesTransferred = value;}
		}

		/// <summary>
		/// Check for -1 before dividing: 500 bytes over -1 would give -500.
		/// </summary>
		public long BytesTotal
		{
			get{return myBytesTotal;}
			set{myBytesTotal = value;}
		}
	}
}
