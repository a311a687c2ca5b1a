// Replacement for AUM (the client's auto-update manager), which can't be had here: the interface the monitor holds its AUM by.

namespace org.fentetix.cmcf.aum
{
	/// <summary>
	/// What the monitor needs of an AUM: its config file of connection profiles.
	/// </summary>
	public interface IAUMInterface
	{
		AUMConfigFile ConfigFile
		{
			get;
		}
	}
}
