/*
 * Keeps an in-memory catalog of content installed on disk, with one list per kind of content. It
 * builds the lists by scanning folders named by CentralDataHelper and turning each file or folder
 * into a ContentData through ContentDirector. The single instance fills itself when it is created.
 * Each Populate method creates its list once and registers it in _allCollections under a string
 * key, so GetContent and Delete can find lists by name. Rescanning only adds items, skipping ones
 * already listed; nothing is removed except by Delete, which also deletes the files and raises
 * LocalContentDeleteEnded for each item.
 */
using System;
using System.Collections.Generic;
using ELTADOR.CoPilot.FileManager;
using ELTADOR.Utilities;
using ELTADOR.CoPilot.Central.Business.Content;
using System.IO;
using System.Collections;
using ELTADOR.Business;

namespace ELTADOR.CoPilot.Central.Business
{
	#region LocalContentManager

	public sealed class LocalContentManager
	{
		/// <summary>
		/// Maps a key such as "MapData", "Voice" or "Skin" to the same list object that the
		/// matching property returns, so changes made through either are shared.
		/// </summary>
		private Dictionary<string, List<ContentData>> _allCollections;


		private List<ContentData> _poiDataCollection;
		private List<ContentData> _mapDataCollection;
		private List<ContentData> _mapStyleCollection;
		private List<ContentData> _themeCollection;
		private List<ContentData> _gpsTracksCollection;
		private List<ContentData> _tripsCollection;
		private List<ContentData> _voiceCollection;
		private List<ContentData> _appCollection;
		private List<ContentData> _safetyCameraCollection;

		/// <summary>
		/// Created when the type initializes, so the first disk scan runs at that point, on
		/// whichever thread first touches the class.
		/// </summary>
		private static readonly LocalContentManager _instance = new LocalContentManager();

		public static LocalContentManager Instance
		{
			get { return _instance; }
		}

		private LocalContentManager()
		{
			Populate();
		}


		public List<ContentData> GPSTraxCollection
		{
			get { return _gpsTracksCollection; }
		}


		public List<ContentData> TripsCollection
		{
			get { return _tripsCollection; }
		}


		public List<ContentData> MapCollection
		{
			get { return _mapDataCollection; }
		}


		public List<ContentData> POICollection
		{
			get { return _poiDataCollection; }
		}


		public List<ContentData> StyleCollection
		{
			get { return _mapStyleCollection; }
		}


		public List<ContentData> ThemeCollection
		{
			get { return _themeCollection; }
		}


		public List<ContentData> VoiceCollection
		{
			get { return _voiceCollection; }
		}


		public List<ContentData> SoftwareCollection
		{
			get { return _appCollection; }
		}


		/// <summary>
		/// Throws KeyNotFoundException for any key that no Populate method has registered yet.
		/// </summary>
		public List<ContentData> GetContent(string key)
		{
			return _allCollections[key];
		}


		public event EventHandler<ContentDataEventArgs> LocalContentDeleteEnded;


		public void Populate()
		{
			string timerTitle = String.Format("{0}: LocalContentManager.Populate()", DateTime.Now.ToString());
			using (DisposableTimer timer = new DisposableTimer(timerTitle))
			{
				// Created once. The Populate methods below call _allCollections.Add, so the
				// dictionary must exist before any of them runs.
				if (_allCollections == null)
				{
					_allCollections = new Dictionary<string, List<ContentData>>();
				}

				PopulateGPSTrackFiles(CentralDataHelper.CentralGPSTracksDir);
				PopulateTripFiles(CentralDataHelper.CentralTripRootDir);
				PopulateMapSets(CentralDataHelper.CentralMapDirs);
				PopulatePOISets(CentralDataHelper.CentralPOIDirs);
				PopulateVoiceSets(CentralDataHelper.CentralSpeechDir);
				// PopulateMapStyles is not among these calls, so the "Styles" key and
				// StyleCollection stay unset until it is called separately.
				PopulateThemes(CentralDataHelper.CentralMapStyleDir);
				PopulateSoftware(CentralDataHelper.CentralInstallerDirPath);

			}
		}


		public void PopulateGPSTrackFiles(string dirpath)
		{
			// The list is created and registered only on the first call, and later calls reuse it.
			// Registering the same key again would make Dictionary.Add throw.
			if (_gpsTracksCollection == null)
			{
				_gpsTracksCollection = new List<ContentData>();
				_allCollections.Add("GPSTrack", _gpsTracksCollection);
			}

			DirectoryInfo _rootDir = new DirectoryInfo(dirpath);

			// A missing folder is not an error; the list is simply left as it is.
			if (_rootDir.Exists)
			{
				// Only files directly in the folder are read, not those in subfolders.
				FileInfo[] files = _rootDir.GetFiles();
				foreach (FileInfo file in files)
				{
					AddGPSTrack(file);
				}
			}
		}


		public void PopulateMapSets(List<string> dirpaths)
		{
			if (_mapDataCollection == null)
			{
				_mapDataCollection = new List<ContentData>();
				_allCollections.Add("MapData", _mapDataCollection);
			}

			foreach (string dirpath in dirpaths)
			{
				DirectoryInfo _mapRootDir = new DirectoryInfo(dirpath);
				if (_mapRootDir.Exists)
				{
					DirectoryInfo[] mapDirs = _mapRootDir.GetDirectories();
					foreach (DirectoryInfo mapdir in mapDirs)
					{
						int val = 0;
						// A folder whose name is an integer, such as "10", holds one folder per
						// map set, and its "base" and "streamed" folders are skipped in any letter
						// case. Any other folder is itself a map set.
						bool isVersionDir = int.TryParse(mapdir.Name, out val);
						if (isVersionDir)
						{
							DirectoryInfo[] directories = mapdir.GetDirectories();

							foreach (DirectoryInfo langdir in directories)
							{
								if (langdir.Name.ToLower() != "base" && langdir.Name.ToLower() != "streamed")
								{
									AddMapDataObject(langdir);
								}
							}
						}
						else
						{
							AddMapDataObject(mapdir);
						}

						// Files lying directly in each first-level folder are also added as map
						// data, whether or not the folder has a numeric name.
						FileInfo[] files = mapdir.GetFiles();
						foreach (FileInfo file in files)
						{
							AddMapDataObject(file);
						}
					}
				}
			}

			// Sorting uses the default comparer of ContentData.
			_mapDataCollection.Sort();
		}

		public void PopulateMapStyles(string path)
		{
			if (_mapStyleCollection == null)
			{
				_mapStyleCollection = new List<ContentData>();
				_allCollections.Add("Styles", _mapStyleCollection);
			}

			DirectoryInfo mapStyleDir = new DirectoryInfo(path);

			if (mapStyleDir.Exists)
			{
				FileInfo[] mapStyleFileList = mapStyleDir.GetFiles();
				foreach (FileInfo mapStyleFile in mapStyleFileList)
				{
					AddMapStyleObject(mapStyleFile);
				}
			}
		}


		public void PopulatePOISets(List<string> dirpaths)
		{
			if (_poiDataCollection == null)
			{
				_poiDataCollection = new List<ContentData>();
				_allCollections.Add("POISet", _poiDataCollection);
			}

			// The safety camera list is registered here, alongside the POI list, under the key
			// "SafetyCameras".
			if (_safetyCameraCollection == null)
			{
				_safetyCameraCollection = new List<ContentData>();
				_allCollections.Add("SafetyCameras", _safetyCameraCollection);
			}

			foreach (string dirpath in dirpaths)
			{
				DirectoryInfo _poiRootDir = new DirectoryInfo(dirpath);
				if (_poiRootDir.Exists)
				{
					// A POI set is a folder holding poi.nms (POISetContentData.ValidateContent).
					foreach (DirectoryInfo poiSet in _poiRootDir.GetDirectories())
					{
						_addContentToList(_poiDataCollection, ContentDirector.Instance.BuildContent(poiSet, ProductType.POIData));
					}
				}
			}

			_poiDataCollection.Sort();
		}


		public void PopulateSoftware(string dirPath)
		{
			if (_appCollection == null)
			{
				_appCollection = new List<ContentData>();
				_allCollections.Add("Application", _appCollection);
			}

			DirectoryInfo appRootDir = new DirectoryInfo(dirPath);
			if (appRootDir.Exists)
			{
				DirectoryInfo[] appDirs = appRootDir.GetDirectories();
				foreach (DirectoryInfo appDir in appDirs)
				{
					// Only application folders whose name contains this substring are taken.
					if (appDir.Name.Contains("2577"))
					{
						AddApplication(appDir, true);
					}
				}
			}
		}


		public void PopulateThemes(string dirPath)
		{
			if (_themeCollection == null)
			{
				_themeCollection = new List<ContentData>();
				_allCollections.Add("Skin", _themeCollection);
			}

			DirectoryInfo themeDir = new DirectoryInfo(dirPath);

			if (themeDir.Exists)
			{
				FileInfo[] themeFileList = themeDir.GetFiles();
				foreach (FileInfo themeFile in themeFileList)
				{
					AddTheme(themeFile);
				}
			}
			_themeCollection.Sort();
		}


		public void PopulateTripFiles(string dirpath)
		{
			if (_tripsCollection == null)
			{
				_tripsCollection = new List<ContentData>();
				_allCollections.Add("Trip", _tripsCollection);
			}

			DirectoryInfo _rootDir = new DirectoryInfo(dirpath);

			if (_rootDir.Exists)
			{
				FileInfo[] files = _rootDir.GetFiles();
				foreach (FileInfo file in files)
				{
					AddTrip(file);
				}
			}
		}


		/// <summary>
		/// Expects folders laid out as root, then one folder per culture, then one folder per
		/// voice. Every file inside a voice folder is passed to AddVoiceDataObject.
		/// </summary>
		public void PopulateVoiceSets(string dirPath)
		{
			if (_voiceCollection == null)
			{
				_voiceCollection = new List<ContentData>();
				_allCollections.Add("Voice", _voiceCollection);
			}

			DirectoryInfo voicesRootDir = new DirectoryInfo(dirPath);
			if (voicesRootDir.Exists)
			{
				DirectoryInfo[] culturalDirs = voicesRootDir.GetDirectories();
				foreach (DirectoryInfo culturalDir in culturalDirs)
				{
					DirectoryInfo[] voiceDirs = culturalDir.GetDirectories();
					foreach (DirectoryInfo voiceDir in voiceDirs)
					{
						FileInfo[] files = voiceDir.GetFiles();
						foreach (FileInfo file in files)
						{
							AddVoiceDataObject(file);
						}
					}
				}
			}

			_voiceCollection.Sort();
		}


		/// <summary>
		/// Unlike _addContentToList, this skips an item whenever one with the same Name is already
		/// listed, whatever its version.
		/// </summary>
		public void Add(ContentData cd)
		{
			// The list key is the ProductType enum name. Only types whose name equals a registered
			// key, such as "MapData" or "Trip", resolve; any other name makes GetContent throw
			// KeyNotFoundException.
			List<ContentData> contents = GetContent(cd.ProductType.ToString());
			int index = contents.FindIndex(delegate(ContentData data) { return data.Name == cd.Name; });
			if (-1 == index)
			{
				contents.Add(cd);
			}
		}

		public void AddApplication(DirectoryInfo di, bool hasCab)
		{
			ContentData cd = ContentDirector.Instance.BuildContent(di, ProductType.Software);
			_addContentToList(_appCollection, cd);
		}

		public void AddGPSTrack(FileInfo file)
		{
			ContentData cd = ContentDirector.Instance.BuildContent(file, ProductType.GpsTrax);
			_addContentToList(_gpsTracksCollection, cd);
		}

		public void AddTrip(FileInfo file)
		{
			ContentData cd = ContentDirector.Instance.BuildContent(file, ProductType.Trip);
			_addContentToList(_tripsCollection, cd);
		}

		/// <summary>
		/// Builds a ThemeContentData directly instead of going through ContentDirector.
		/// </summary>
		[Obsolete("Themes are now pds files!")]
		public void AddTheme(DirectoryInfo di)
		{
			ContentData cd = new ThemeContentData(di);
			_addContentToList(_themeCollection, cd);
		}


		public void AddTheme(FileInfo file)
		{
			ContentData cd = ContentDirector.Instance.BuildContent(file, ProductType.Theme);
			_addContentToList(_themeCollection, cd);
		}


		public void AddMapDataObject(DirectoryInfo di)
		{
			ContentData cd = ContentDirector.Instance.BuildContent(di, ProductType.MapData);
			_addContentToList(_mapDataCollection, cd);
		}

		public void AddMapDataObject(FileInfo file)
		{
			ContentData cd = ContentDirector.Instance.BuildContent(file, ProductType.MapData);
			_addContentToList(_mapDataCollection, cd);
		}

		public void AddMapStyleObject(FileInfo file)
		{
			ContentData cd = ContentDirector.Instance.BuildContent(file, ProductType.MapStyle);
			_addContentToList(_mapStyleCollection, cd);
		}

		public void AddPOIDataObject(FileInfo file)
		{
			ContentData cd = ContentDirector.Instance.BuildContent(file, ProductType.POIData);
			_addContentToList(_poiDataCollection, cd);
		}


		[Obsolete("All local voice content are pds files")]
		public void AddVoiceDataObject(DirectoryInfo di)
		{
			// The size is that of the whole folder, as reported by DesktopFileManager.
			long size = DesktopFileManager.GetDirectorySize(di);
			ContentData cd = ContentDirector.Instance.BuildContent(di.Parent.Name, di.Name, di.FullName, size, ProductType.VoiceText);
			_addContentToList(_voiceCollection, cd);
		}

		public void AddVoiceDataObject(FileInfo file)
		{
			// The culture is the name of the voice folder's parent, and the item name is the voice
			// folder's name, not the file's. For root\en-US\VoiceA\a.pds, the culture is "en-US"
			// and the name is "VoiceA".
			ContentData cd = ContentDirector.Instance.BuildContent(file.Directory.Parent.Name, file.Directory.Name, file.FullName, file.Length, ProductType.VoiceText);
			_addContentToList(_voiceCollection, cd);
		}


		/// <summary>
		/// The type argument must be a key already registered in _allCollections. For each item,
		/// the first list entry with the same Name is removed, the file or folder at its Path is
		/// deleted, and the event is raised even when nothing existed at Path. An exception from a
		/// deletion stops the loop, and items handled before it stay removed.
		/// </summary>
		public void Delete(IList<ContentData> list, string type)
		{
			List<ContentData> content = GetContent(type);

			foreach (ContentData cd in list)
			{

				int index = content.FindIndex(delegate(ContentData data) { return data.Name == cd.Name; });
				if (0 <= index)
				{
					content.RemoveAt(index);
				}

				if (File.Exists(cd.Path))
				{
					// Resets attributes such as read-only first, so that File.Delete does not
					// refuse the file.
					File.SetAttributes(cd.Path, FileAttributes.Normal);
					File.Delete(cd.Path);
				}
				else if (Directory.Exists(cd.Path))
				{
					// The deletion is recursive, so the folder and everything inside it are
					// removed.
					Directory.Delete(cd.Path, true);
				}
				OnLocalContentDeleteEnded(new ContentDataEventArgs(cd, RefreshOption.Controls));
			}
		}


		private void _addContentToList(List<ContentData> list, ContentData item)
		{
			// Null items are ignored, so a build that produced nothing adds nothing.
			if (item == null)
			{
				return;
			}

			// Duplicates are found by joining Name and Version into one string and comparing those
			// strings. Name "US" with Version "12" therefore matches Name "US1" with Version "2".
			int index = list.FindIndex(delegate(ContentData data) { return data.Name + data.Version == item.Name + item.Version; });
			if (-1 == index)
			{
				list.Add(item);
			}
		}

		#region EventHandlers/Dispatchers

		/// <summary>
		/// Raises LocalContentDeleteEnded only when it has subscribers.
		/// </summary>
		private void OnLocalContentDeleteEnded(ContentDataEventArgs e)
		{
			EventHandler<ContentDataEventArgs> localContentEvent = LocalContentDeleteEnded;
			if (localContentEvent != null)
			{
				LocalContentDeleteEnded(this, e);
			}
		}
		#endregion
	}

	#endregion

}
