using System;
using System.Collections.Generic;
using System.IO;

using ELTADOR.Business;
using ELTADOR.CoPilot.FileManager;
using ELTADOR.Utilities;

namespace ELTADOR.CoPilot.Central.Business
{
	/// <summary>
	/// A File Manager for the CCentral application
	/// </summary>
	public class CentralDataHelper : CoPilotDataHelper
	{
		#region constants

		/// <summary>
		/// The download directory
		/// </summary>
		public const string DOWNLOAD_DIR = "Download";

		#endregion

		#region fields

		private static List<string> _supportedRegions;
		private static List<string> _centralCategories;
		private static List<string> _centralMapDirs;
		private static List<string> _centralPOIDirs;
		private static List<string> _centralTripsDirs;
		private static string _centralSpeechDirPath = String.Empty;
		private static string _centralDataDir = String.Empty;
		private static string _centralGPSTracksDirPath = String.Empty;
		private static string _centralTripRootDirPath = String.Empty;
		private static string _centralSkinsDirPath = String.Empty;
		private static string _centralMapDirPath = String.Empty;
		private static string _centralMapStyleDirPath = String.Empty;
		private static string _centralPOISetsDirPath = String.Empty;
        private static string _centralInstallerDirPath = String.Empty;
        private static string _centralBackupDir = String.Empty;

		#endregion

		#region properties

		/// <summary>
		/// Gets an array representing the regions supported
		/// </summary>
		public static List<string> SupportedRegions
		{
			get
			{
				// The list is built once on first read and shared by every caller; a caller that
				// adds or removes items changes the regions seen everywhere, including the map,
				// POI and trip directory lists built from it.
				if ( _supportedRegions == null )
				{
					// Not guarded by a lock, so two threads reading it for the first time at once
					// may each build a list and one of them is kept.
					_supportedRegions = new List<string>();
					// The order here sets the order of the regional map, POI and trip directory
					// lists, and GetRegion returns the first of these codes found in a path.
					_supportedRegions.Add( "AF" );
					_supportedRegions.Add( "AS" );
					_supportedRegions.Add( "EU" );
					_supportedRegions.Add( "NA" );
					_supportedRegions.Add( "OC" );
					_supportedRegions.Add( "SA" );
				}

				return _supportedRegions;
			}
		}

		/// <summary>
		/// Returns an array of strings representing the complete set of categories that CCentral may be working with.
		/// The values in the array correspond to the costants in CoPilotSystemSettings.
        /// </summary>
        public static List<String> CentralCategories
        {
            get
            {
                // Built once and shared; the strings must keep matching the setting names they
                // stand for, since nothing here checks them.
                if ( _centralCategories == null )
                {
                    _centralCategories = new List<string>();

                    _centralCategories.Add( "MapsDir" );
                    _centralCategories.Add( "POIDir" );
                    _centralCategories.Add( "TripsDir" );
                    _centralCategories.Add( "SkinDir" );
                    _centralCategories.Add( "GPSTracksDir" );
                    _centralCategories.Add( "SpeechDir" );
                }

                return _centralCategories;
            }
        }

		/// <summary>
		/// Central Data dir path
		/// </summary>
		public static string CentralDataDirPath
		{
			get
			{
				// Only the path is cached; the existence check below runs on every read, so the
				// folder is recreated if it is deleted while the application runs.
				if ( String.IsNullOrEmpty( _centralDataDir ) )
				{
                    // Path.Combine keeps one separator in the path, so paths read back from the
                    // disk (DirectoryInfo.FullName) start with this path under Mono too.
                    _centralDataDir = Path.Combine(Common.ApplicationDataDirectory, "CentralData");
				}

				// Every property that builds on CentralDataDirPath goes through this getter, so
				// reading any of them also creates the data folder.
				if ( !Directory.Exists( _centralDataDir ) )
				{
					Directory.CreateDirectory( _centralDataDir );
				}

				return _centralDataDir;
			}
		}

        /// <summary>
        /// Central Backup dir path
        /// </summary>
        public static string CentralBackupPath
        {
            get
            {
                if (String.IsNullOrEmpty(_centralBackupDir))
                {
                    // Path.Combine is used here while the sibling folders use
                    // FileSystemHelper.GetNewPath; both put the folder under the central data
                    // directory.
                    _centralBackupDir = Path.Combine( CentralDataDirPath, "Backup");
                }

                if (!Directory.Exists(_centralBackupDir))
                {
                    Directory.CreateDirectory(_centralBackupDir);
                }

                return _centralBackupDir;
            }
        }



        /// <summary>
        /// Gets the central installer dir path.
        /// </summary>
        public static String CentralInstallerDirPath
        {
            get
            {
                // Unlike the maps folder, the existence check sits inside the first-read branch,
                // so a folder deleted later is not recreated by this getter.
                if (String.IsNullOrEmpty(_centralInstallerDirPath))
                {
                    _centralInstallerDirPath = FileSystemHelper.GetNewPath(CentralDataDirPath, "Installer");
                    if (!Directory.Exists(_centralInstallerDirPath))
                    {
                        FileSystemHelper.CreateDirectory(_centralInstallerDirPath, true);
                    }
                }

                return _centralInstallerDirPath;
            }
        }



        /// <summary>
        /// Gets the central map dir path.
        /// </summary>
        public static String CentralMapDirPath
        {
            get
            {
                if ( String.IsNullOrEmpty( _centralMapDirPath ) )
                {
                    _centralMapDirPath = FileSystemHelper.GetNewPath( CentralDataDirPath, "Maps" );
                }

                // Checked on every read, so the maps root exists whenever a caller gets this path.
                if ( !Directory.Exists( _centralMapDirPath ) )
                {
                    Directory.CreateDirectory( _centralMapDirPath );
                }

                return _centralMapDirPath;
            }
        }

		/// <summary>
		/// Returns a list of the full paths to all the directories the central application uses to host map sets.
		/// </summary>
		public static List<string> CentralMapDirs
		{
			get
			{
				// Only the paths are built; the regional subfolders are not created here, and the
				// list stays fixed after the first read even if the regions list is later changed.
				if ( _centralMapDirs == null )
				{
					_centralMapDirs = new List<string>();
					String regionPath;
					
					foreach ( String region in SupportedRegions )
					{
						// For example, with a maps root ending in "Maps", the region "EU" gives
						// the path "...\Maps\EU".
						regionPath = Path.Combine( CentralMapDirPath, region );
						_centralMapDirs.Add( regionPath );
					}
				}

				return _centralMapDirs;
			}
		}


        /// <summary>
        /// Central POI sets directory full path
        /// </summary>
        public static string CentralPOISetDirPath
        {
            get
            {
                if (String.IsNullOrEmpty(_centralPOISetsDirPath))
                {
                    _centralPOISetsDirPath = FileSystemHelper.GetNewPath(CentralDataDirPath, "POISets");
                }

                if (!Directory.Exists(_centralPOISetsDirPath))
                {
                    Directory.CreateDirectory(_centralPOISetsDirPath);
                }

                return _centralPOISetsDirPath;
            }
        }

		/// <summary>
		/// Returns a list of the full paths to all the directories the central application uses to host POI sets.
		/// </summary>
		public static List<string> CentralPOIDirs
		{
			get
			{
				// Same pattern as CentralMapDirs: one path per supported region under the POI sets
				// folder, with the folders themselves left uncreated.
				if ( _centralPOIDirs == null )
				{
					_centralPOIDirs = new List<string>();
					String regionPath;
					
					foreach ( String region in SupportedRegions )
					{
						regionPath = Path.Combine( CentralPOISetDirPath, region );
						_centralPOIDirs.Add( regionPath );
					}
				}

				return _centralPOIDirs;
			}
		}

        /// <summary>
        /// Central GPS tracks dir path
        /// </summary>
        public static string CentralGPSTracksDir
        {
            get
            {
                if (String.IsNullOrEmpty(_centralGPSTracksDirPath))
                {
                    // The folder is only created on the first read; later reads return the cached
                    // path without checking it.
                    _centralGPSTracksDirPath = FileSystemHelper.GetNewPath(CentralDataDirPath, "gpstracks");
                    if (!Directory.Exists(_centralGPSTracksDirPath))
                    {
                        FileSystemHelper.CreateDirectory(_centralGPSTracksDirPath, true);
                    }
                }

                return _centralGPSTracksDirPath;
            }
        }

		/// <summary>
		/// Gets the list of central trip root dir paths.
		/// </summary>
		public static List<string> CentralTripDirs
		{
			get
			{
				if ( _centralTripsDirs == null )
				{
					_centralTripsDirs = new List<string>();

					// This is the same "Trips" root that CentralTripRootDir returns, but it is
					// worked out on its own and not cached in that field.
					String tripRootDir = FileSystemHelper.GetNewPath(CentralDataDirPath, "Trips");
					
					if ( !Directory.Exists( tripRootDir ) )
					{
						FileSystemHelper.CreateDirectory( tripRootDir, true );
					}
					
					foreach ( String region in SupportedRegions )
					{
						// The regional trip folders are not created; only the root above is.
						_centralTripsDirs.Add( FileSystemHelper.GetNewPath( tripRootDir, region ) );
					}
				}

				return _centralTripsDirs;
			}
		}

		/// <summary>
		/// Gets the central trip root dir path.
		/// </summary>
		public static String CentralTripRootDir
		{
			get
			{
				if ( String.IsNullOrEmpty( _centralTripRootDirPath ) )
				{
					_centralTripRootDirPath = FileSystemHelper.GetNewPath(CentralDataDirPath, "Trips");
					if ( !Directory.Exists( _centralTripRootDirPath ) )
					{
						FileSystemHelper.CreateDirectory( _centralTripRootDirPath, true );
					}
				}

				return _centralTripRootDirPath;
			}
		}

		/// <summary>
		/// Central Speech dir path
		/// </summary>
		public static string CentralSpeechDir
		{
			get
			{
				if ( String.IsNullOrEmpty( _centralSpeechDirPath ) )
				{
					_centralSpeechDirPath = FileSystemHelper.GetNewPath(
                        CentralDataDirPath, "SPEECH");

					if ( !Directory.Exists( _centralSpeechDirPath ) )
					{
						FileSystemHelper.CreateDirectory( _centralSpeechDirPath, true );
					}
				}

				return _centralSpeechDirPath;
			}
		}

		/// <summary>
		/// Gets the central map style dir path.
		/// </summary>
		public static String CentralMapStyleDir
		{
			get
			{
				if ( String.IsNullOrEmpty( _centralMapStyleDirPath ) )
				{
					// CentralMapStyleDir and CentralSkinDir both point to the same "Skins" folder,
					// so content written through either one ends up in the same place.
					_centralMapStyleDirPath = FileSystemHelper.GetNewPath(
						CentralDataDirPath, "Skins" );

					if ( !Directory.Exists( _centralMapStyleDirPath ) )
					{
						FileSystemHelper.CreateDirectory( _centralMapStyleDirPath, true );
					}
				}

				return _centralMapStyleDirPath;
			}
		}

		/// <summary>
		/// Gets the central skin file dir path.
		/// </summary>
		public static String CentralSkinDir
		{
			get
			{
				if ( String.IsNullOrEmpty( _centralSkinsDirPath ) )
				{
					_centralSkinsDirPath = FileSystemHelper.GetNewPath(
						CentralDataDirPath, "Skins" );

					if ( !Directory.Exists( _centralSkinsDirPath ) )
					{
						FileSystemHelper.CreateDirectory( _centralSkinsDirPath, true );
					}
				}

				return _centralSkinsDirPath;
			}
		}

		/// <summary>
		/// Derive the language of the voice located at the specified path
		/// </summary>
		/// <param name="voicePath">the full path to the voice directory contianing the voice in
		/// question</param>
		/// <returns>A language name string parsed from the voice directory path</returns>
		public static string GetSpeechLanguageDir( String voicePath )
		{
			String language = String.Empty;

			// A null or empty path gives an empty string and does not throw. Otherwise the
			// language is taken as the name of the folder one level up; for example
			// "...\SPEECH\English\Voice1" gives "English".
			if ( !String.IsNullOrEmpty( voicePath ) )
			{
				String parentDir = FileSystemHelper.GetParentDirectoryPath( voicePath );
				language = FileSystemHelper.GetName( parentDir );
			}

			return  language;
		}


		/// <summary>
		/// Takes the list of regional directories and gets the item that contains the specified
		/// region
		/// </summary>
		/// <param name="regionalDirs">List of potential regional directories to choose from</param>
		/// <param name="region">Two character abbreviation of desired region</param>
		/// <returns>The central directory containing the desired region</returns>
		public static String GetRegionPath( List<String> regionalDirs, String region )
		{
			// An empty region would make the search below match the "\\" separator in any path, so
			// it is rejected here.
			if ( String.IsNullOrEmpty( region ) )
			{
				throw new ArgumentNullException( region, "Require region for 2.0" );
			}

			String listPath;
			foreach ( String dir in regionalDirs )
			{
				// The trailing slash lets a region that is the last folder in the path still match
				// the "\EU\" pattern.
				listPath = FileSystemHelper.AddLastSlash( dir );
				// This is a plain substring match on a folder name, so any folder anywhere in the
				// path that is named after the region counts, not just the last one.
				if ( listPath.Contains( @"\" + region + @"\" ) )
				{
					return dir;
				}
			}

			// An empty string, not null, means no directory matched; a null regionalDirs list
			// makes the loop throw.
			return String.Empty;
		}

		/// <summary>
		/// From a potential central data path, figure out what region it belongs to
		/// </summary>
		/// <param name="path">Full path to test</param>
		/// <returns>One of the supported regions if the path contains it, else
		/// an empty string</returns>
		public static String GetRegion( String path )
		{
			// A trailing slash is added so that a path ending in the region folder, such as
			// "...\Maps\EU", still matches "\EU\".
			path = FileSystemHelper.AddLastSlash( path );
			string regionPath;
			foreach ( string region in SupportedRegions )
			{
				regionPath = @"\" + region + @"\";
				if ( path.Contains( regionPath ) )
				{
					// Trimming the backslashes gives back the bare two-letter code, for example
					// "\EU\" becomes "EU".
					return regionPath.Trim( new char[] { '\\' } );
				}
			}
			return string.Empty;
		}

		#endregion
	}
}
