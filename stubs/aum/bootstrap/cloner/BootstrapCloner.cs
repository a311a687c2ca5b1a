// Replacement for AUM (the client's auto-update manager), which can't be had here: runs a copy of an updater from a temporary folder so it can replace the program's files.
using System;
using System.Diagnostics;
using System.IO;

namespace org.fentetix.cmcf.aum.bootstrap.cloner
{
	/// <summary>
	/// Clones an updater's folder to a temporary folder and starts the copy there, so that it can replace the program's files while it runs.
	/// </summary>
	public class BootstrapCloner
	{
		public static void callApplicationSpawner( string appPath, string exePath )
		{
			//copy the updater's folder somewhere new
			string cloneFolder = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString() );
			copyFolder( Path.GetDirectoryName( exePath ), cloneFolder );

			//start the copy, telling it which program to update
			ProcessStartInfo startInfo = new ProcessStartInfo( Path.Combine( cloneFolder, Path.GetFileName( exePath ) ), "\"" + appPath + "\"" );
			startInfo.UseShellExecute = false;
			Process.Start( startInfo );
		}

		private static void copyFolder( string source, string destination )
		{
			Directory.CreateDirectory( destination );
			foreach( string file in Directory.GetFiles( source ) )
			{
				File.Copy( file, Path.Combine( destination, Path.GetFileName( file ) ) );
			}
			foreach( string folder in Directory.GetDirectories( source ) )
			{
				copyFolder( folder, Path.Combine( destination, Path.GetFileName( folder ) ) );
			}
		}
	}
}
