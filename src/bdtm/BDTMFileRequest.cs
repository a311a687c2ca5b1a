using System;

namespace org.fentetix.cmcf.bdtm
{
	/// <summary>
	/// class BDTMFileRequest
	/// 
	/// A request to BDTM for one file: the URL to download and the
	/// local file to put it in
	/// </summary>
	[Serializable]
	public class BDTMFileRequest
	{
		//data members
		private Guid myReqID = Guid.NewGuid();
		private string myURL;
		private string myLocalFile;

		//constructor
		public BDTMFileRequest(string url,string localFile)
		{
			myURL = url;
			myLocalFile = localFile;
		}

		//properties
		public Guid ReqID
		{
			get
			{
				return myReqID;
			}
		}

		//what the request downloads
		public override string ToString()
		{
			return myURL + " -> " + myLocalFile;
		}
	}
}
