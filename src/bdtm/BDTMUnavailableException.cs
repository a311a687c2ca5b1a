using System;

namespace org.fentetix.cmcf.bdtm
{
	/// <summary>
	/// class BDTMUnavailableException
	/// 
	/// Thrown when the BDTM service can't be reached
	/// </summary>
	[Serializable]
	public class BDTMUnavailableException : ApplicationException
	{
		public BDTMUnavailableException(string message,Exception innerException) : base(message,innerException)
		{
		}
	}
}
