using System;
using System.Collections.Generic;

namespace org.fentetix.cmcf.bdtm
{
	/// <summary>
	/// class XmlBDTMJobList
	/// 
	/// The jobs of BDTM, handed from the service to its clients by value
	/// </summary>
	[Serializable]
	public class XmlBDTMJobList : List<BDTMDownloadJob>
	{
	}
}
