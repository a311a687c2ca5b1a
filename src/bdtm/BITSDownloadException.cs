using System;

namespace org.fentetix.cmcf.bdtm
{
	/// <summary>
	/// class BITSDownloadException
	/// 
	/// Error of a BITS download, handed to IBDTMDownloadCallback.OnDownloadError
	/// </summary>
	[Serializable]
	public class BITSDownloadException : Exception
	{
	}
}
