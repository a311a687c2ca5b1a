// Stand-in for AUM's fallback bootstrap, the updater that downloads and installs
// the client anew, which can't be had here.  It only says that it was started
// and for which program folder, then exits.
using System;

namespace org.fentetix.cmcf.aum.bootstrap
{
	/// <summary>
	/// class Bootstrap
	/// 
	/// Started by BootstrapCloner with the folder of the program to update
	/// </summary>
	public class Bootstrap
	{
		public static void Main(string[] args)
		{
			Console.WriteLine("Fallback bootstrap stand-in started from " + AppDomain.CurrentDomain.BaseDirectory + " to update " + String.Join(" ",args));
		}
	}
}
