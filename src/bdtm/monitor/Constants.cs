/*
 * Holds one shared conversion factor in a class nobody can instantiate.
 */
namespace org.fentetix.cmcf.bdtm.monitor
{
	public class Constants
	{
		/// <summary>
		/// Multiplying a per-millisecond rate by this gives a per-second rate: 5 bytes/ms becomes
		/// 5000 bytes/s.
		/// </summary>
		internal const double MILISECONDS_PER_SECOND = 1000.0;

		private Constants()
		{											

		}
	}

}
