using System;

namespace org.fentetix.cmcf.bdtm
{
	/// <summary>
	/// interface IBDTMDownloadCallback
	/// 
	/// Told about the progress of a BDTM download request
	/// </summary>
	public interface IBDTMDownloadCallback
	{
		void OnDownloadCompleted(Guid reqID);

		void OnDownloadStarted(Guid reqID);

		void OnDownloadProgress(Guid reqID,BITSInterop.BG_JOB_STATE jobState,long bytesTransferred,long bytesTotal);

		void OnDownloadError(Guid reqID,BITSDownloadException downloadException);

		void OnDownloadCancelled(Guid reqID);
	}
}
