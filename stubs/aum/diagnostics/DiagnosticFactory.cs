// Replacement for AUM (the client's auto-update manager), which can't be had here: builds a diagnostic dump from the installed and bootstrap manifests.
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace org.fentetix.cmcf.aum.diagnostics
{
	/// <summary>
	/// Makes diagnostic dumps: reads both manifests beside the aum assembly and checks every file they list.
	/// </summary>
	public class DiagnosticFactory
	{
		private const string INSTALLED_MANIFEST_FILENAME = "installedManifest.xml";
		private const string BOOTSTRAP_MANIFEST_FILENAME = "bootstrapManifest.xml";
		private const string MISSING_HASH = "missing";

		public static DiagnosticDump generateDump( IAUMInterface aum, IWin32Window owner )
		{
			string folder = Path.GetDirectoryName( typeof( AUM ).Assembly.Location );
			DiagnosticDump dump = new DiagnosticDump();
			dump.InstalledManifest = loadManifest( Path.Combine( folder, INSTALLED_MANIFEST_FILENAME ) );
			dump.BootstrapManifest = loadManifest( Path.Combine( folder, BOOTSTRAP_MANIFEST_FILENAME ) );

			//check every listed file of both manifests
			addFiles( dump, dump.InstalledManifest, folder );
			addFiles( dump, dump.BootstrapManifest, folder );
			return dump;
		}

		private static Manifest loadManifest( string fileName )
		{
			using( Stream stream = File.OpenRead( fileName ) )
			{
				return ( Manifest ) new XmlSerializer( typeof( Manifest ) ).Deserialize( stream );
			}
		}

		private static void addFiles( DiagnosticDump dump, Manifest manifest, string folder )
		{
			foreach( ManifestFile manifestFile in manifest.Files )
			{
				dump.InstalledFileList.Add( getFileInfo( manifestFile, folder ) );
			}
		}

		private static InstalledFileInfo getFileInfo( ManifestFile manifestFile, string folder )
		{
			InstalledFileInfo info = new InstalledFileInfo();
			info.FileName = manifestFile.Name;
			string path = Path.Combine( folder, manifestFile.Name );
			if( !File.Exists( path ) )
			{
				info.Hash = MISSING_HASH;
				info.Version = string.Empty;
				return info;
			}
			info.Hash = computeHash( path );
			info.Matches = string.Equals( info.Hash, manifestFile.Hash, StringComparison.OrdinalIgnoreCase );
			info.Size = new FileInfo( path ).Length;
			info.Version = FileVersionInfo.GetVersionInfo( path ).FileVersion;
			if( info.Version == null )
			{
				info.Version = string.Empty;
			}
			info.Created = File.GetCreationTime( path );
			info.Modified = File.GetLastWriteTime( path );
			return info;
		}

		//MD5 as lower-case hex
		private static string computeHash( string path )
		{
			using( MD5 md5 = MD5.Create() )
			using( Stream stream = File.OpenRead( path ) )
			{
				return BitConverter.ToString( md5.ComputeHash( stream ) ).Replace( "-", string.Empty ).ToLowerInvariant();
			}
		}
	}
}
