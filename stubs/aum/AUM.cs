// Replacement for AUM (the client's auto-update manager), which can't be had here: the AUM, which loads the connection profiles from aumConfig.xml.
using System.IO;

namespace org.fentetix.cmcf.aum
{
	/// <summary>
	/// The auto-update manager: holds the connection profiles from aumConfig.xml in the folder of the aum assembly.
	/// </summary>
	public class AUM : IAUMInterface
	{
		private const string CONFIG_FILENAME = "aumConfig.xml";

		private AUMConfigFile myConfigFile = null;

		public AUM()
		{
			//load the profiles from beside the aum assembly
			string folder = Path.GetDirectoryName( typeof( AUM ).Assembly.Location );
			myConfigFile = new AUMConfigFile( Path.Combine( folder, CONFIG_FILENAME ) );
		}

		public AUMConfigFile ConfigFile
		{
			get
			{
				return myConfigFile;
			}
		}
	}
}
