namespace org.fentetix.cmcf.bdtm
{
	/// <summary>
	/// class BITSInterop
	/// 
	/// Holds the values of Windows BITS (Background Intelligent Transfer
	/// Service) that BDTM reports its jobs with.
	/// </summary>
	public class BITSInterop
	{
		//state of a BITS job
		public enum BG_JOB_STATE
		{
			BG_JOB_STATE_QUEUED = 0,
			BG_JOB_STATE_CONNECTING = 1,
			BG_JOB_STATE_TRANSFERRING = 2,
			BG_JOB_STATE_SUSPENDED = 3,
			BG_JOB_STATE_ERROR = 4,
			BG_JOB_STATE_TRANSIENT_ERROR = 5,
			BG_JOB_STATE_TRANSFERRED = 6,
			BG_JOB_STATE_ACKNOWLEDGED = 7,
			BG_JOB_STATE_CANCELLED = 8
		}

		//priority of a BITS job
		public enum BG_JOB_PRIORITY
		{
			BG_JOB_PRIORITY_FOREGROUND = 0,
			BG_JOB_PRIORITY_HIGH = 1,
			BG_JOB_PRIORITY_NORMAL = 2,
			BG_JOB_PRIORITY_LOW = 3
		}

		private BITSInterop()
		{
		}
	}
}
