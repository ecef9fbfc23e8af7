/*
 * Builds an in-memory catalogue of the content found on one storage location: map sets, POI sets,
 * voices, themes, GPS tracks, trips and favorites. Each kind goes in its own list, and each list
 * is registered under a string key in _allCollections. The constructor picks a device file manager
 * when the memory type carries device flags and normalizes the four root paths through
 * _massagePaths. The directory properties then derive and cache content folders from the data
 * root. Populate creates the lists at once and fills them on a BackgroundWorker; every scan goes
 * through _dfm when it is set and through System.IO otherwise. Add and Delete keep each list
 * unique by case-insensitive name, and Delete also removes the files and raises
 * DeviceContentDeleteEnded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

using ELTADOR.Business;
using ELTADOR.Communication;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.CoPilot.DataUtilities;
using ELTADOR.CoPilot.FileManager;
using ELTADOR.Utilities;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;

namespace ELTADOR.CoPilot.Central.Business
{
    /// <summary>
    /// One instance covers one storage location. Populate must run before the indexer, Add, Delete
    /// or any Populate* method is used, because until then _allCollections is null and those
    /// members would dereference it.
    /// </summary>
    public class DeviceContentManager
    {
        #region Constants

        // Copilot 8 device content
        private const string SAVE_DIRECTORY = @"save";
        /// <summary>
        /// Relative path with backslash separators; CopilotPOIDirs combines it under each map
        /// folder rather than under the data root.
        /// </summary>
        private const string POI_DIRECTORY = @"save\user_places";        
        
        #endregion

        #region Members

        /// <summary>
        /// The raw name as passed to the constructor; the Name property strips separator characters
        /// from it for display.
        /// </summary>
        private string _name = string.Empty;
        /// <summary>
        /// The four roots start empty and are set exactly once by _massagePaths, which appends to
        /// these empty strings, so each ends up equal to its normalized path.
        /// </summary>
        private string _appRoot = string.Empty;
        private string _dataRoot = string.Empty;
        private string _activeDataPath = string.Empty;
        private string _activeSaveDir = string.Empty;
        /// <summary>
        /// Free space in bytes, filled by RefreshAvailableMemory; both values stay zero until that
        /// method first runs, either directly or at the start of a Populate.
        /// </summary>
        private long _freeAppSpace;
        private long _freeDataSpace;
        /// <summary>
        /// Flags value: _setType tests it bitwise for device flags, while _massagePaths compares it
        /// for exact equality with NetworkPath.
        /// </summary>
        private MemoryTypes _type;
        /// <summary>
        /// Null for desktop and network locations. When it is set, every scan, size lookup and
        /// delete in this class goes through it instead of System.IO.
        /// </summary>
        private DeviceFileManager _dfm;

        // Keeps track of all our collections.
        private Dictionary<string, List<ContentData>> _allCollections;

        // the collections holding the lists
        private List<ContentData> _mapDataCollection;
        private List<ContentData> _gpsTracksCollection;
        private List<ContentData> _tripsCollection;
        private List<ContentData> _favoritesCollection;
        private List<ContentData> _poiDataCollection;
        /// <summary>
        /// Unlike the other lists, this one is not created by _createAllLists; only
        /// PopulateMapStyles creates it and registers the "Styles" key, so this["Styles"] fails
        /// until that method has run.
        /// </summary>
        private List<ContentData> _mapStyleCollection;
        private List<ContentData> _voiceCollection;
        private List<ContentData> _themeCollection;

        // the directory paths containing each content type
        private string _copilotGPSTracksDir;
        /// <summary>
        /// Lazily computed caches of content folders derived from _dataRoot; Clear resets them to
        /// null so the next property access recomputes them.
        /// </summary>
        private string _copilotSpeechDir;
        private string _copilotStylesDir;
        private string _copilotThemesDir;
        private List<string> _copilotMapDirs;
        private List<string> _copilotPOIDirs;
        private List<string> _copilotTripDirs;
        private List<string> _copilotFavoritesDirs;

        #endregion

        #region Events

        /// <summary>
        /// Event fired when an content delete operation has completed.
        /// </summary>
        public event EventHandler<ContentDataEventArgs> DeviceContentDeleteEnded;
        
        /// <summary>
        /// Event handler for the PopulateCompleted event.
        /// </summary>
        public event EventHandler PopulateCompleted;

        /// <summary>
        /// Raised at the start of the background scan from inside DoWork, so handlers run on the
        /// worker thread, not on the thread that called Populate.
        /// </summary>
        public event EventHandler PopulateStarted;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the available application space in bytes.
        /// </summary>
        public long AvailableAppSpace
        {
            // Returns the value stored by the last RefreshAvailableMemory call; reading it does
            // not query the storage.
            get { return this._freeAppSpace; }
        }

        /// <summary>
        /// Gets the available data space in bytes.
        /// </summary>
        public long AvailableDataSpace
        {
            get { return this._freeDataSpace; }
        }

        /// <summary>
        /// Gets the application root directory.
        /// </summary>
        public string ApplicationPath
        {
            get { return this._appRoot; }
        }

        /// <summary>
        /// Normalized the same way as the data root by _massagePaths, but none of the scans in this
        /// class read it.
        /// </summary>
        public string ActiveDataPath
        {
            get { return _activeDataPath; }
        }

        public string ActiveSaveDir
        {
            get { return _activeSaveDir; }
        }

        /// <summary>
        /// Keys registered here are "GPSTrack", "MapData", "Voice", "Trip", "Favorite", "POISet"
        /// and "Skin", plus "Styles" once PopulateMapStyles has run. An unknown key throws
        /// KeyNotFoundException, and before Populate or after Clear the dictionary itself is null.
        /// </summary>
        public List<ContentData> this[string key]
        {
            get { return this._allCollections[key]; }
        }

        public String Name
        {
            get
            {
                // Removes every separator character, not only leading or trailing ones. For
                // example, a name of "\Storage Card\" becomes "Storage Card", and "\A\B" becomes
                // "AB".
                string pathRemoved = _name
                    .Replace(@"" + System.IO.Path.DirectorySeparatorChar, "");

                // An empty result, such as a name that was empty or only separators, is shown as
                // "Device Memory".
                return (pathRemoved.Length > 0 ?
                    string.Format("{0}", pathRemoved) :
                    string.Format("Device Memory"));
            }
        }

        public MemoryTypes Type
        {
            get { return this._type; }
        }

        /// <summary>
        /// These list properties return null until Populate, or the matching Populate* method, has
        /// created the list, and again after Clear.
        /// </summary>
        public List<ContentData> GPSTracksCollection
        {
            get { return this._gpsTracksCollection; }
        }

        public List<ContentData> TripsCollection
        {
            get { return this._tripsCollection; }
        }

        public List<ContentData> FavoritesCollection
        {
            get { return this._favoritesCollection; }
        }

        public List<ContentData> MapDataCollection
        {
            get { return this._mapDataCollection; }
        }

        public List<ContentData> MapStyleCollection
        {
            get { return this._mapStyleCollection; }
        }

        public List<ContentData> POICollection
        {
            get { return this._poiDataCollection; }
        }

        public List<ContentData> VoiceCollection
        {
            get { return this._voiceCollection; }
        }
 
        public List<ContentData> ThemeCollection
        {
            get { return this._themeCollection; }
        }

        /// <summary>
        /// _dataRoot ends with a separator only when _massagePaths appended "CoPilot\". Path.Combine
        /// adds the separator when it is missing.
        /// </summary>
        public string CopilotGPSTracksDir
        {
            get
            {
                // Path.Combine only inserts a separator when _dataRoot lacks one, so a root of
                // "E:\Data\" gives "E:\Data\gpstracks".
                if (_copilotGPSTracksDir == null)
                    this._copilotGPSTracksDir = System.IO.Path.Combine(_dataRoot, @"gpstracks");
                return this._copilotGPSTracksDir;
            }
        }

        /// <summary>
        /// The result is computed once and cached until Clear. CopilotPOIDirs, CopilotTripDirs and
        /// CopilotFavoriteDirs are all built from it, so they inherit its folder list.
        /// </summary>
        public List<string> CopilotMapDirs
        {
            get
            {
                if (this._copilotMapDirs == null)
                {
                    string path = _dataRoot;

                    this._copilotMapDirs = new List<string>();

                    // Starting with Copilot 8.1.3, the map is stored 1 level lower with each
                    // supported country being given a directory.
                    foreach (string region in CentralDataHelper.SupportedRegions)
                    {
                        string regionPath = System.IO.Path.Combine(path, region);

                        if (null != _dfm)
                        {
                            // On the device branch, each entry returned for regionPath\* is
                            // combined with the region path and kept as a map folder.
                            ReadOnlyCollection<FileInformation> directories = _dfm.FindAllDirectories(regionPath + @"\*");
                            foreach (FileInformation dir in directories)
                            {
                                this._copilotMapDirs.Add(System.IO.Path.Combine(regionPath, dir.FileName));
                            }
                        }
                        else
                        {
                            DirectoryInfo di = new DirectoryInfo(regionPath);
                            if (di.Exists)
                            {
                                DirectoryInfo[] alldirs = di.GetDirectories();

                                foreach (DirectoryInfo d in alldirs)
                                {
                                    // A folder whose name parses as an integer is treated as a
                                    // version container, and its children are examined instead of
                                    // the folder itself.
                                    int ver = 0;
                                    bool parsed = Int32.TryParse(d.Name, out ver);

                                    // It is one of the sub-dirs to a numbered version version
                                    //  ie 8 or 9 - we need to look inside it.
                                    if (parsed)
                                    {
                                        DirectoryInfo[] subdirs = d.GetDirectories();
                                        foreach (DirectoryInfo subdir in subdirs)
                                        {
                                            // The ToLower comparison makes the "base" and
                                            // "streamed" exclusions case-insensitive, so "BASE" is
                                            // skipped as well.
                                            if (subdir.Name.ToLower() != "base" &&
                                                subdir.Name.ToLower() != "streamed")
                                            {
                                                this._copilotMapDirs.Add(regionPath);
                                            }
                                        }
                                    }
                                    else // It is a map directory
                                    {
                                        // A non-numeric folder directly under the region, such as
                                        // R\Atlas for region R, is recorded as a map folder
                                        // itself.
                                        this._copilotMapDirs.Add(System.IO.Path.Combine(regionPath, d.Name));
                                    }
                                }
                            }
                        }
                    }
                }

                return this._copilotMapDirs;
            }
        }

        public string CopilotMapStylesDir
        {
            get
            {
                // Unlike the other directory properties, this is recomputed from _appRoot on every
                // read and is based on the application root rather than the data root.
                this._copilotStylesDir = System.IO.Path.Combine(_appRoot, "maps");
                return this._copilotStylesDir;
            }
        }

        public List<String> CopilotPOIDirs
        {
            get
            {
                if (this._copilotPOIDirs == null)
                {
                    this._copilotPOIDirs = new List<string>();

                    foreach (string mapPath in this.CopilotMapDirs)
                    {
                        this._copilotPOIDirs.Add(System.IO.Path.Combine(mapPath, POI_DIRECTORY));
                    }                    
                }

                return this._copilotPOIDirs;
            }
        }

        /// <summary>
        /// Builds each path as map folder plus "save", the same rule CopilotFavoriteDirs uses; the
        /// two caches are separate lists holding the same paths.
        /// </summary>
        public List<String> CopilotTripDirs
        {
            get
            {
                if (this._copilotTripDirs == null)
                {
                    this._copilotTripDirs = new List<string>();

                    foreach (string mapPath in this.CopilotMapDirs)
                    {
                        this._copilotTripDirs.Add(System.IO.Path.Combine(mapPath, SAVE_DIRECTORY));
                    }
                }

                return this._copilotTripDirs;
            }
        }

        public List<string> CopilotFavoriteDirs
        {
            get
            {
                if (this._copilotFavoritesDirs == null)
                {
                    this._copilotFavoritesDirs = new List<string>();

                    foreach (string mapPath in this.CopilotMapDirs)
                    {
                        this._copilotFavoritesDirs.Add(System.IO.Path.Combine(mapPath, SAVE_DIRECTORY));
                    }
                }

                return this._copilotFavoritesDirs;
            }
        }


        public string CopilotVoiceDir
        {
            get
            {
                if (this._copilotSpeechDir == null)
                    this._copilotSpeechDir = System.IO.Path.Combine(_dataRoot, @"speech");
                return this._copilotSpeechDir;
            }
        }

        /// <summary>
        /// Themes live two levels below the data root, under ADDON\skins, and the resulting path is
        /// cached like the other folders.
        /// </summary>
        public string CopilotThemeDir
        {
            get
            {
                if (this._copilotThemesDir == null)
                    this._copilotThemesDir = System.IO.Path.Combine(_dataRoot, @"ADDON\skins");
                return this._copilotThemesDir;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceContentManager"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        public DeviceContentManager(string path, MemoryTypes type)
            :this(path, path, path, path, path, type)
        {
        }

        /// <summary>
        /// _setType must run before _massagePaths, because _massagePaths reads _type to decide
        /// whether to strip network path segments.
        /// </summary>
        public DeviceContentManager(string name, string appPath, string dataPath, string activeDataPath, string activeSaveDir, MemoryTypes type)
        {            
            this._name = name; 
            this._setType(type);
            this._massagePaths(appPath, dataPath, activeDataPath, activeSaveDir);
        }

        #endregion

        /// <summary>
        /// Drops every list, the key dictionary and every cached folder. Populate must run again
        /// before the indexer, Add, Delete or any Populate* method is used, since those touch
        /// _allCollections.
        /// </summary>
        public void Clear()
        {
            _mapDataCollection = null;
            _poiDataCollection = null;
            _mapStyleCollection = null;
            _voiceCollection = null;
            _gpsTracksCollection = null;
            _tripsCollection = null;
            _favoritesCollection = null;
            _themeCollection = null;

            _allCollections = null;

            _copilotMapDirs = null;
            _copilotFavoritesDirs = null;
            _copilotGPSTracksDir = null;
            _copilotPOIDirs = null;
            _copilotSpeechDir = null;
            _copilotStylesDir = null;
            _copilotThemesDir = null;
            _copilotTripDirs = null;
        }

        /// <summary>
        /// Routes the check through the device file manager when one is set, so device paths are
        /// never probed with System.IO.
        /// </summary>
        public bool DirectoryExists(string path)
        {
            if (null != _dfm)
                return _dfm.DirExists(path);

            return Directory.Exists(path);
        }

        /// <summary>
        /// Gets the available memory for the specified content type
        /// </summary>
        /// <param name="type">Type of the.</param>
        /// <returns></returns>
        public long GetAvailableMemory(ProductType type)
        {
            // Application content is measured against the application partition, and every other
            // product type against the data partition; both are cached values from
            // RefreshAvailableMemory.
            long freeMem = 0;
            switch (type)
            {
                case ProductType.Application:
                    freeMem = this.AvailableAppSpace;
                break;

                default:
                    freeMem = this.AvailableDataSpace;
                break;
            }

            return freeMem;
        }

        /// <summary>
        /// Gets the content base path for the specified content type
        /// </summary>
        /// <param name="type">Type of the.</param>
        /// <returns></returns>
        public string GetContentBasePath(ProductType type)
        {
            // Map, Styles and Speech content sits directly under the data root. Every other type
            // goes to its save folder; for example, a Trip with root "E:\Data\" gives
            // "E:\Data\save".
            string path = _dataRoot;

            switch (type)
            {
                case ProductType.Map:
                case ProductType.Styles:
                case ProductType.Speech:
                break;

                default:
                    path = System.IO.Path.Combine(path, SAVE_DIRECTORY);
                break;
            }

            return path;
        }

        /// <summary>
        /// Returns "\" for an empty root. Otherwise it removes the "copilot\" folder in any letter
        /// case.
        /// </summary>
        public string GetDataBasePath()
        {
            string path = _dataRoot;

            // The folder test is case-insensitive, and Regex.Replace removes every occurrence of
            // that folder followed by a backslash; a root ending in the folder name without a
            // trailing separator is left as it is.
            if (string.IsNullOrEmpty(path))
                path = "\\";
            else if (path.ToLower().Contains("copilot")) 
                path = Regex.Replace(path, @"copilot\\", "", RegexOptions.IgnoreCase);

            return path;
        }

        #region Public Methods

        /// <summary>
        /// Populates this instance.
        /// </summary>
        public void Populate()
        {
            Trace.WriteLine(String.Format("{0}: DeviceContentManager.Populate().", DateTime.Now.ToString()));
            // A fresh dictionary replaces any earlier one, but _createAllLists only registers
            // lists whose fields are null. A full set of keys therefore needs a new instance or a
            // preceding Clear.
            this._allCollections = new Dictionary<string, List<ContentData>>();
            // The lists exist before the worker starts, so callers can hold references to them at
            // once while the worker fills them in place.
            this._createAllLists();

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(this._speedUpPopulate);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this._speedUpThreadFinished);
            // Returns immediately; the lists are complete only when PopulateCompleted is raised.
            bw.RunWorkerAsync();
        }

        public void RefreshAvailableMemory()
        {
            Trace.WriteLine(String.Format("{0}: DeviceContentManager.RefreshAvailableMemory().", DateTime.Now.ToString()));
            this._freeDataSpace = MemoryOptions.Instance.GetAvailableMemory(this._dataRoot, this._type);
            // The string comparison is ordinal and case-sensitive. When both roots are the same
            // string, the data figure is reused rather than queried a second time.
            if (this._appRoot != this._dataRoot)
                this._freeAppSpace = MemoryOptions.Instance.GetAvailableMemory(this._appRoot, this._type);
            else
                _freeAppSpace = _freeDataSpace;

            Trace.WriteLine(string.Format(" AvailableMemory: {0}, {1}", this._freeAppSpace, this._freeDataSpace));
        }

        #endregion

        //*** Private methods *******************************************
        #region Private methods

        private void _speedUpPopulate(object sender, DoWorkEventArgs e)
        {
            if (null != PopulateStarted)
                PopulateStarted(this, EventArgs.Empty);

            // Free space is refreshed before any scan, so it is current by the time
            // PopulateCompleted fires.
            this.RefreshAvailableMemory();          // Refresh for the data partition

            // Map sets are scanned through their own directory walk, while POI sets, trips and
            // favorites use the cached folder lists from CopilotMapDirs. Map styles are not
            // populated here.
            this.PopulateMapSets();
            this.PopulatePOISets(this.CopilotPOIDirs);
            this.PopulateVoices(this.CopilotVoiceDir);
            this.PopulateThemes(this.CopilotThemeDir);
            this.PopulateGPSTracks(this.CopilotGPSTracksDir);
            
            // Trips and favorites are scanned over the same map\save folders and differ only in
            // which files they pick up.
            this.PopulateTrips(this.CopilotTripDirs);
            this.PopulateFavorites(this.CopilotFavoriteDirs);
        }

        private void _speedUpThreadFinished(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raised whether the scan finished normally or stopped on an exception; the worker's
            // e.Error is not examined here.
            if (null != PopulateCompleted)
                PopulateCompleted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Add(ContentData) looks up lists by cd.ProductType.ToString(), so these keys must match
        /// the product type names. The null checks make a list that already exists keep its current
        /// contents and skip registration.
        /// </summary>
        private void _createAllLists()
        {
            if (this._gpsTracksCollection == null)
            {
                this._gpsTracksCollection = new List<ContentData>();
                this._allCollections.Add("GPSTrack", this._gpsTracksCollection);
            }
            if (this._mapDataCollection == null)
            {
                this._mapDataCollection = new List<ContentData>();
                this._allCollections.Add("MapData", this._mapDataCollection);
            }
            if (this._voiceCollection == null)
            {
                this._voiceCollection = new List<ContentData>();
                this._allCollections.Add("Voice", this._voiceCollection);
            }
            if (this._tripsCollection == null)
            {
                this._tripsCollection = new List<ContentData>();
                this._allCollections.Add("Trip", this._tripsCollection);
            }
            if (this._favoritesCollection == null)
            {
                this._favoritesCollection = new List<ContentData>();
                this._allCollections.Add("Favorite", this._favoritesCollection);
            }
            if (this._poiDataCollection == null)
            {
                this._poiDataCollection = new List<ContentData>();
                this._allCollections.Add("POISet", this._poiDataCollection);
            }
            if (this._themeCollection == null)
            {
                this._themeCollection = new List<ContentData>();
                this._allCollections.Add("Skin", this._themeCollection);
            }
        }

        public void PopulateMapSets()
        {
            string timerLabel = string.Format("{0}: DeviceContentManager.PopulateMapSets() for {1}", DateTime.Now.ToString(), this._name);

            using (DisposableTimer timer = new DisposableTimer(timerLabel))
            {
                // This guard lets the method run on its own; it still needs _allCollections to
                // exist, and Dictionary.Add would throw if "MapData" were already a key with the
                // field null.
                if (this._mapDataCollection == null)
                {
                    this._mapDataCollection = new List<ContentData>();
                    this._allCollections.Add("MapData", this._mapDataCollection);
                }

                // Maps are stored one level below the data root, in a folder for each supported
                // region.
                string mapDataPath = _dataRoot;

                // Starting with Copilot 8.1.3, the map is stored 1 level lower with each
                // supported country being given a directory.
                foreach (string region in CentralDataHelper.SupportedRegions)
                {
                    string regionPath = System.IO.Path.Combine(mapDataPath, region);

                    if (null != _dfm)
                    {
                        // The device branch does not look into numbered version folders; it adds
                        // every directory entry found directly under the region.
                        ReadOnlyCollection<FileInformation> directories = _dfm.FindAllDirectories(regionPath + @"\*");

                        foreach (FileInformation dir in directories)
                        {
                            if (dir.IsDirectory)
                                AddMapDataObject(regionPath, dir);
                        }
                    }
                    else
                    {
                        DirectoryInfo di = new DirectoryInfo(regionPath);

                        if (di.Exists)
                        {
                            DirectoryInfo[] alldirs = di.GetDirectories();

                            foreach (DirectoryInfo d in alldirs)
                            {
                                int ver = 0;
                                // Numeric folder names mark version containers whose children hold
                                // the actual map sets.
                                bool parsed = Int32.TryParse(d.Name, out ver);

                                // It is one of the sub-dirs to a numbered version version
                                //  ie 8 or 9 - we need to look inside it.
                                if (parsed)
                                {
                                    DirectoryInfo[] subdirs = d.GetDirectories();
                                    foreach (DirectoryInfo subdir in subdirs)
                                    {
                                        // The "base" and "streamed" children of a version folder
                                        // are not listed as map sets.
                                        if (subdir.Name.ToLower() != "base" &&
                                            subdir.Name.ToLower() != "streamed")
                                        {
                                            AddMapDataObject(subdir);
                                        }
                                    }
                                }
                                else // It is a map directory
                                {
                                    AddMapDataObject(d);
                                }
                            }
                        }
                    }
                }

                // Uses ContentData's default comparison, so the order depends on how that type
                // implements comparison.
                this._mapDataCollection.Sort();
            }
        }
        
        /// <summary>
        /// The device branch lists files in each POI folder, while the desktop branch lists
        /// subfolders, so the two branches read different shapes of content.
        /// </summary>
        public void PopulatePOISets(List<String> dirpaths)
        {
            string timerLabel = string.Format("{0}: DeviceContentManager.PopulatePOISets() for {1}", DateTime.Now.ToString(), this._name);

            using (DisposableTimer timer = new DisposableTimer(timerLabel))
            {
                if (this._poiDataCollection == null)
                {
                    this._poiDataCollection = new List<ContentData>();
                    this._allCollections.Add("POISet", this._poiDataCollection);
                }

                foreach (string poiPath in dirpaths)
                {
                    if (null != _dfm)
                    {
                        // The same folder list from CopilotPOIDirs is walked by both branches;
                        // missing folders on the desktop branch are skipped by the Exists check.
                        ReadOnlyCollection<FileInformation> pois = _dfm.FindAllFiles(poiPath + @"\*");
                        foreach (FileInformation filePoi in pois)
                        {
                            this.AddPOIDataObject(poiPath, filePoi);
                        }
                    }
                    else
                    {
                        DirectoryInfo di = new DirectoryInfo(poiPath);
                        if (di.Exists)
                        {
                            foreach (DirectoryInfo dirPoi in di.GetDirectories())
                            {
                                this.AddPOIDataObject(dirPoi);
                            }
                        }
                    }
                }

                this._poiDataCollection.Sort();
            }
        }

        public void PopulateVoices(string dirpath)
        {
            // Only the device branch uses this save folder, to pick up packaged voice files.
            string saveDir = System.IO.Path.Combine(_dataRoot, SAVE_DIRECTORY);

            string timerLabel = string.Format("{0}: DeviceContentManager.PopulateVoices() for {1}", DateTime.Now.ToString(), this._name);

            using (DisposableTimer timer = new DisposableTimer(timerLabel))
            {
                if (this._voiceCollection == null)
                {
                    this._voiceCollection = new List<ContentData>();
                    this._allCollections.Add("Voice", this._voiceCollection);
                }

                if (null != _dfm)
                {
                    // Scans two levels, the first a grouping folder and the second the individual
                    // voices; only the first level is filtered by name.
                    ReadOnlyCollection<FileInformation> paths = _dfm.FindAllDirectories(dirpath + @"\*");

                    foreach (FileInformation file in paths)
                    {
                        string fileName = file.FileName.ToLower();

                        // The ToLower makes the exclusion of "tts", "language" and "svox"
                        // case-insensitive, and plain files at this level are ignored.
                        if (fileName != "tts" && fileName != "language" && fileName != "svox" && file.IsDirectory)
                        {
                            string typePath = System.IO.Path.Combine(dirpath, file.FileName);
                            ReadOnlyCollection<FileInformation> files = _dfm.FindAllDirectories(typePath + @"\*");
                            
                            foreach (FileInformation voice in files)
                            {
                                if (voice.IsDirectory)
                                {
                                    string voicePath = System.IO.Path.Combine(typePath, voice.FileName);
                                    // The first-level folder name is passed as the culture
                                    // argument, and the full voice folder path lets AddVoice
                                    // measure its size.
                                    this.AddVoice(file.FileName, voicePath, voice.FileName, voice);
                                }
                            }
                        }
                    }

                    // Packaged voices are files in the save folder whose names start with "vcs_";
                    // their attributes are parsed from the file name.
                    paths = _dfm.FindAllFiles(saveDir + @"\vcs_*.*");

                    foreach (FileInformation file in paths)
                    {
                        this.AddVoice(saveDir, file);
                    }
                }
                else
                {
                    // The desktop branch adds one entry per second-level folder and does not scan
                    // the save folder for packaged voices.
                    DirectoryInfo di = new DirectoryInfo(dirpath);
                    if (di.Exists)
                    {
                        // LANGUAGE
                        foreach (DirectoryInfo superT in di.GetDirectories())
                        {
                            string superType = superT.Name.ToLower();
                            if (superType != "tts" && superType != "language" && superType != "svox")
                            {
                                // TYPE
                                foreach (DirectoryInfo d in superT.GetDirectories())
                                {
                                    this.AddVoice(d);
                                }
                            }
                        }
                    }
                }

                this._voiceCollection.Sort();
            }
        }

        /// <summary>
        /// Same two-source pattern as PopulateVoices: theme folders under the theme directory, plus
        /// "skn_" files in the save folder on the device branch only. Unlike the voice and map
        /// scans, this one is not timed.
        /// </summary>
        private void PopulateThemes(string themePath)
        {
            string saveDir = System.IO.Path.Combine(_dataRoot, SAVE_DIRECTORY);

            if (this._themeCollection == null)
            {
                this._themeCollection = new List<ContentData>();
                this._allCollections.Add("Skin", this._themeCollection);
            }

            if (null != _dfm)
            {
                ReadOnlyCollection<FileInformation> paths = _dfm.FindAllDirectories(themePath + @"\*");

                foreach (FileInformation theme in paths)
                {
                    if (theme.IsDirectory)
                    {
                        this.AddTheme(themePath, theme);
                    }
                }

                // Each file here goes through the file path of AddTheme, which reads name and
                // version from the file name.
                paths = _dfm.FindAllFiles(saveDir + @"\skn_*.*");
                foreach (FileInformation file in paths)
                {
                    this.AddTheme(saveDir, file);
                }
            }
            else
            {
                DirectoryInfo di = new DirectoryInfo(themePath);

                if (di.Exists)
                {
                    foreach (DirectoryInfo typePath in di.GetDirectories())
                    {
                        this.AddTheme(typePath);
                    }
                }
            }

            this._themeCollection.Sort();
        }

        /// <summary>
        /// This is the only method that creates and registers the "Styles" list; _speedUpPopulate
        /// does not call it.
        /// </summary>
        public void PopulateMapStyles(string path)
        {
            if (this._mapStyleCollection == null)
            {
                this._mapStyleCollection = new List<ContentData>();
                this._allCollections.Add("Styles", this._mapStyleCollection);
            }

            if (null != _dfm)
            {
                ReadOnlyCollection<FileInformation> styles = _dfm.FindAllFiles(path + @"\*.stb");

                foreach (FileInformation style in styles)
                {
                }
            }
            else
            {
                DirectoryInfo di = new DirectoryInfo(path);

                if (di.Exists)
                {
                    foreach (FileInfo style in di.GetFiles("*.stb"))
                    {
                    }
                }
            }
        }
        
        /// <summary>
        /// The list is not sorted afterwards, so it keeps folder and then discovery order.
        /// </summary>
        public void PopulateFavorites(List<String> dirpaths)
        {
            if (this._favoritesCollection == null)
            {
                this._favoritesCollection = new List<ContentData>();
                this._allCollections.Add("Favorite", this._favoritesCollection);
            }

            foreach (string favPath in dirpaths)
            {
                if (null != _dfm)
                {
                    // On a device only a file named favorites.lst is picked up in each folder.
                    ReadOnlyCollection<FileInformation> favorites = _dfm.FindAllFiles(favPath + @"\favorites.lst");

                    foreach (FileInformation fav in favorites)
                    {
                        this.AddFavorite(favPath, fav);
                    }
                }
                else
                {
                    DirectoryInfo di = new DirectoryInfo(favPath);

                    if (di.Exists)
                    {
                        // On the desktop every file in the save folder is offered, and whatever
                        // BuildContent turns into an item is kept.
                        foreach (FileInfo favorite in di.GetFiles())
                        {
                            this.AddFavorite(favorite);
                        }
                    }
                }
            }
        }

        public void PopulateGPSTracks(string path)
        {
            if (this._gpsTracksCollection == null)
            {
                this._gpsTracksCollection = new List<ContentData>();
                this._allCollections.Add("GPSTrack", this._gpsTracksCollection);
            }

            if (null != _dfm)
            {
                // The device branch matches only *.gps files, while the desktop branch offers
                // every file in the folder.
                ReadOnlyCollection<FileInformation> tracks = _dfm.FindAllFiles(path + @"\*.gps");
                foreach (FileInformation track in tracks)
                {
                    this.AddGPSTrack(path, track);
                }
            }
            else
            {
                DirectoryInfo di = new DirectoryInfo(path);
                if (di.Exists)
                {
                    foreach (FileInfo track in di.GetFiles())
                    {
                        this.AddGPSTrack(track);
                    }
                }
            }

            // Sorts oldest first by CreatedOn. Every item must be a GPSTrackContentData, or the
            // cast throws InvalidCastException and stops the sort.
            this._gpsTracksCollection.Sort(
                delegate(ContentData g1, ContentData g2)
                {
                    return ((GPSTrackContentData)g1).CreatedOn.CompareTo(
                        ((GPSTrackContentData)g2).CreatedOn);
                });
        }

        /// <summary>
        /// The device branch matches only *.trp files, while the desktop branch offers every file.
        /// The result is left unsorted.
        /// </summary>
        public void PopulateTrips(List<String> dirpaths)
        {
            if (this._tripsCollection == null)
            {
                this._tripsCollection = new List<ContentData>();
                this._allCollections.Add("Trip", this._tripsCollection);
            }

            foreach (string tripPath in dirpaths)
            {
                if (null != _dfm)
                {
                    ReadOnlyCollection<FileInformation> trips = _dfm.FindAllFiles(tripPath + @"\*.trp");
                    foreach (FileInformation trip in trips)
                    {
                        this.AddTrip(tripPath, trip);
                    }
                }
                else
                {
                    DirectoryInfo di = new DirectoryInfo(tripPath);
                    if (di.Exists)
                    {
                        foreach (FileInfo trip in di.GetFiles())
                        {
                            this.AddTrip(trip);
                        }
                    }
                }
            }
        }

        public void AddGPSTrack(string path, FileInformation file)
        {
            // Only this device overload passes the file's creation time, which is what the GPS
            // track sort reads.
            ContentData cd = ContentDirector.Instance.BuildContent(file.FileName, path, file.FileSize, file.CreateTime, ELTADOR.Business.ProductType.GPSTrack);
            _addContentToList(this._gpsTracksCollection, cd);
        }

        public void AddGPSTrack(FileInfo file)
        {
            ContentData cd = ContentDirector.Instance.BuildContent(file, ELTADOR.Business.ProductType.GPSTrack);
            _addContentToList(this._gpsTracksCollection, cd);
        }

        public void AddTrip(string path, FileInformation file)
        {
            ContentData cd = ContentDirector.Instance.BuildContent(file.FileName, path, file.FileSize, ELTADOR.Business.ProductType.Trip);
            _addContentToList(this._tripsCollection, cd);
        }

        public void AddTrip(FileInfo file)
        {
            ContentData cd = ContentDirector.Instance.BuildContent(file, ELTADOR.Business.ProductType.Trip);
            _addContentToList(this._tripsCollection, cd);
        }

        public void AddFavorite(string path, FileInformation file)
        {
            ContentData cd = ContentDirector.Instance.BuildContent(file.FileName, path, file.FileSize, ELTADOR.Business.ProductType.Favorite);
            _addContentToList(this._favoritesCollection, cd);
        }

        public void AddFavorite(FileInfo file)
        {
            ContentData cd = ContentDirector.Instance.BuildContent(file, ELTADOR.Business.ProductType.Favorite);
            _addContentToList(this._favoritesCollection, cd);
        }

        public void AddMapDataObject(DirectoryInfo di)
        {
            ContentData cd = ContentDirector.Instance.BuildContent(di, ELTADOR.Business.ProductType.Map);
            _addContentToList(this._mapDataCollection, cd);
        }

        /// <summary>
        /// Needs a device file manager, since the size comes from _dfm. FilePath is written onto
        /// the caller's FileInformation before measuring, so that object is changed.
        /// </summary>
        public void AddMapDataObject(string path, FileInformation file)
        {
            file.FilePath = System.IO.Path.Combine(path, file.FileName); 
            long size = _dfm.GetDirectorySize(file);
            ContentData cd = ContentDirector.Instance.BuildContent(file.FileName, path, size, ELTADOR.Business.ProductType.Map);
            _addContentToList(this._mapDataCollection, cd);
        }

        public void AddPOIDataObject(FileInfo file)
        {
            ContentData cd = ContentDirector.Instance.BuildContent(file, ELTADOR.Business.ProductType.POI);
            _addContentToList(this._poiDataCollection, cd);
        }

        public void AddPOIDataObject(DirectoryInfo path)
        {
            ContentData cd = ContentDirector.Instance.BuildContent(path, ELTADOR.Business.ProductType.POI);
            _addContentToList(this._poiDataCollection, cd);
        }

        public void AddPOIDataObject(string path, FileInformation file)
        {
            ContentData cd = ContentDirector.Instance.BuildContent(file.FileName, path, file.FileSize, ELTADOR.Business.ProductType.POI);
            _addContentToList(this._poiDataCollection, cd);
        }
        
        /// <summary>
        /// The directory branch calls _dfm.GetDirectorySize, so a directory input needs a device
        /// file manager. FilePath becomes the folder itself for a directory, or path plus file name
        /// for a file.
        /// </summary>
        public void AddVoice(string culture, string path, string name, FileInformation file)
        {
            long size = file.FileSize;
            if(file.IsDirectory)
            {
                size = _dfm.GetDirectorySize(path);
                file.FilePath = path;
            }
            else
            {
                file.FilePath = System.IO.Path.Combine(path, file.FileName); 
            }
            ContentData cd = ContentDirector.Instance.BuildContent(culture, name, file.FilePath, size, ELTADOR.Business.ProductType.Voice);
            _addContentToList(this._voiceCollection, cd);
        }

        public void AddVoice(string path, FileInformation file)
        {
            // "type", "name" and "version" are read through the indexer, so a file name missing
            // any of them throws KeyNotFoundException.
            Dictionary<string, string> attribs = Packer.ExtractContentAttributes(file.FileName);
            string type = attribs["type"];
            string name = attribs["name"];
            string version = attribs["version"];
            // Culture is optional and falls back to an empty string.
            string culture = (attribs.ContainsKey("culture") ? attribs["culture"] : string.Empty);

            this.AddVoice(culture, path, name, file);
        }
       
        public void AddVoice(DirectoryInfo di)
        {
            ContentData cd = ContentDirector.Instance.BuildContent(di, ELTADOR.Business.ProductType.Voice);
            _addContentToList(this._voiceCollection, cd);
        }
        
        private void AddTheme(DirectoryInfo di)
        {
            ContentData cd = ContentDirector.Instance.BuildContent(di, ELTADOR.Business.ProductType.Skin);
            _addContentToList(this._themeCollection, cd);
        }

        /// <summary>
        /// For a directory, the size comes from the theme's own subfolder and the path is the
        /// themePath argument, to which ThemeContentData adds the theme's name. For a file, the
        /// display name is taken from the attributes in the file name,
        /// and a missing "name" or "version" throws.
        /// </summary>
        private void AddTheme(string path, FileInformation file)
        {
            file.FilePath = System.IO.Path.Combine(path, file.FileName);
            string name = file.FileName;
            long size = file.FileSize;

            if(file.IsDirectory)
            {
                size = _dfm.GetDirectorySize(file.FilePath);
                file.FilePath = path;
            }
            else
            {
                Dictionary<string, string> attribs = 
                    Packer.ExtractContentAttributes(file.FileName);
                name = attribs["name"];
                string version = attribs["version"];
            }
 
            ContentData cd = ContentDirector.Instance.BuildContent(name, file.FilePath, size,
                ELTADOR.Business.ProductType.Skin);
            _addContentToList(this._themeCollection, cd);
        }

        /// <summary>
        /// Merges through _addContentToList, so an item whose name already exists is skipped rather
        /// than replaced, and the list is not re-sorted.
        /// </summary>
        public void Add(List<ContentData> list, string type)
        {
            List<ContentData> contentListing = this[type];
            foreach (ContentData contentItem in list)
            {
                this._addContentToList(contentListing, contentItem);
            }
        }

        /// <summary>
        /// Unlike the list overload, this replaces an existing entry. For example, adding "EUROPE"
        /// to a list holding "Europe" overwrites that slot in place.
        /// </summary>
        public void Add(ContentData cd)
        {
            List<ContentData> arr = this[cd.ProductType.ToString()];
            int nIdx = arr.FindIndex(
                delegate(ContentData data)
                {
                    return (data.Name.ToLowerInvariant() == cd.Name.ToLowerInvariant());
                }
            );

            // Only a new name triggers a sort; a replacement keeps its old position.
            if (-1 == nIdx)
            {
                arr.Add(cd);
                arr.Sort();
            }
            else
            {
                arr[nIdx] = cd;
            }
        }

        /// <summary>
        /// Deletes the specified list.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="type">The type.</param>
        public void Delete(List<ContentData> list, string type)
        {
            // The type key must be registered; each item is matched by case-insensitive name and
            // then removed from storage.
            List<ContentData> arr = this[type];

            int index;

            foreach (ContentData cd in list)
            {
                index = arr.FindIndex(
                    delegate(ContentData data)
                    {
                        return (data.Name.ToLowerInvariant() == cd.Name.ToLowerInvariant());
                    }
                );

                if (0 <= index)
                {
                    // Removes only the first matching entry; _addContentToList keeps names unique,
                    // so there is normally just one.
                    arr.RemoveAt(index);
                }

                // Storage removal happens even when the item was not in the list. On the desktop,
                // a path that is not an existing file is treated as a directory.
                if (null != _dfm)
                    _dfm.Remove(cd.Path);
                else if (File.Exists(cd.Path))
                    DesktopFileManager.RemoveFile(cd.Path);
                else 
                    DesktopFileManager.RemoveDirectory(cd.Path);

                // Refreshed after every item so that each DeviceContentDeleteEnded handler sees
                // the free space after that item's removal.
                RefreshAvailableMemory();

                OnDeviceContentDeleteEnded(new ContentDataEventArgs(cd, RefreshOption.All));
            }
        }

        //*** Event messaging *******************************************

        #region EventMessaging

        /// <summary>
        /// Called when device content delete ended.
        /// </summary>
        /// <param name="e">The <see cref="ContentDataEventArgs"/> instance containing the event data.</param>
        private void OnDeviceContentDeleteEnded(ContentDataEventArgs e)
        {
            // Raised synchronously on the thread that called Delete, once per deleted item.
            if (DeviceContentDeleteEnded != null)
            {
                DeviceContentDeleteEnded(this, e);
            }
        }

        #endregion

        #endregion

        #region Private Methods

        private void _setType(MemoryTypes type)
        {
            this._type = type;
            // A bitwise flag test, so a combined value carrying either NkDevice or DevicePath
            // selects the shared device file manager; any other type leaves _dfm null.
            if (MemoryTypes.NkDevice == (type & MemoryTypes.NkDevice)
                || MemoryTypes.DevicePath == (type & MemoryTypes.DevicePath))
            {
                this._dfm = MemoryOptions.Instance.DeviceFM;
            }
        }

        private void _addContentToList(List<ContentData> list, ContentData item)
        {
            // Null results from BuildContent are dropped here, which is why the Add* callers never
            // check for them.
            if (null == item) return;

            int index = list.FindIndex(
                    delegate(ContentData data)
                    {
                        return (data.Name.ToLowerInvariant() == item.Name.ToLowerInvariant());
                    }
            );

            // The first item with a given name, compared case-insensitively, wins; later
            // duplicates are ignored and the list is not sorted.
            if (-1 == index)
            {
                list.Add(item);
            }
        }

        private void _massagePaths(string appPath, string dataPath, string activeDataPath, string activeSaveDir)
        {
            // Stripping applies only when _type equals NetworkPath exactly; a value combined with
            // other flags skips it.
            if (this._type == MemoryTypes.NetworkPath)
            {
                // Recorded before stripping begins: when the two inputs match ignoring case,
                // appPath follows every change made to dataPath.
                bool isBothAppsInSameLocation = 0 == string.Compare(appPath, dataPath, StringComparison.OrdinalIgnoreCase);

                try
                {
                    // Strip down the paths by one nested level when we are exactly matching ..\CoPilot\Copilot\..
                    // or ..\CoPilot\com.eltador.copilot.central\..
                    string pattern = @"[A-Za-z]+:\\([A-Za-z0-9\s]+\\)[A-Za-z0-9\s\\]*(Copilot|com.eltador.copilot.*)";

                    // Group 1 captures the first folder after the drive; the match then needs the
                    // named folder or package prefix further on.
                    Regex coRegx = new Regex(pattern, RegexOptions.IgnoreCase);

                    while (true)
                    {
                        Match match = coRegx.Match(dataPath);
                        if(match.Success)
                        {
                            // String.Replace removes every occurrence of the captured segment, not
                            // only the first. Repeating until no match strips one folder per pass:
                            // N:\A\B\<name>\ becomes N:\B\<name>\, then N:\<name>\, where the
                            // pattern no longer matches.
                            string replace = match.Groups[1].Value;
                            dataPath = dataPath.Replace(replace, "");
                            if (isBothAppsInSameLocation)
                                appPath = dataPath;
                        }
                        else
                            break;
                    }

                    // The active data and save paths are stripped independently with the same
                    // loop.
                    while (true)
                    {
                        Match match = coRegx.Match(activeDataPath);
                        if(match.Success)
                        {
                            string replace = match.Groups[1].Value;
                            activeDataPath = activeDataPath.Replace(replace, "");
                        }
                        else
                            break;
                    }

                    while (true)
                    {
                        Match match = coRegx.Match(activeSaveDir);
                        if(match.Success)
                        {
                            string replace = match.Groups[1].Value;
                            activeSaveDir = activeSaveDir.Replace(replace, "");
                        }
                        else
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is logged; each path keeps whatever stripping had already
                    // been applied to it.
                    Common.LogMessage(ex.Message);
                }
            }

            // The folder name test is case-insensitive and matches anywhere in the path.
            // Path.Combine with a trailing separator turns "E:\" into "E:\" plus the folder name
            // plus "\", which is the trailing separator GetDataBasePath and the property comment
            // rely on.
            if (!appPath.ToLower().Contains("copilot"))
                this._appRoot += System.IO.Path.Combine(appPath, "CoPilot" + @"\");
            else
                this._appRoot += appPath;

            if (!dataPath.ToLower().Contains("copilot"))
                this._dataRoot += System.IO.Path.Combine(dataPath, "CoPilot" + @"\");
            else
                this._dataRoot += dataPath;

            if (!activeDataPath.ToLower().Contains("copilot"))
                this._activeDataPath += System.IO.Path.Combine(activeDataPath, "CoPilot" + @"\");
            else
                this._activeDataPath += activeDataPath;

            if (!activeSaveDir.ToLower().Contains("copilot"))
                this._activeSaveDir += System.IO.Path.Combine(activeSaveDir, "CoPilot" + @"\");
            else
                this._activeSaveDir += activeSaveDir;
        }

        /// <summary>
        /// NeedsBaseFile
        /// 
        /// This is a special case method where we want to see if any of the country major
        /// subfolders (/8/base) contains the base data - if not, we will return true
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        public bool NeedsBaseFile(string region)
        {
            // Defaults to true, so a missing region folder or one with no numbered subfolder
            // reports that the base data is needed.
            bool needsBaseFileDownload = true;

            string dataRegionPath = System.IO.Path.Combine(_dataRoot, region);
            DirectoryInfo di = new DirectoryInfo(dataRegionPath);

            // See if we have the base data in any of the major copilot subfolder locations
            if (di.Exists)
            {
                DirectoryInfo[] subDirs = di.GetDirectories();
                // Only positive integer folder names count. For folders "8", "9" and "maps", the
                // value ends at 9, and "maps" is ignored.
                int maxVersion = 0;

                for (int i = 0; i < subDirs.Length; i++)
                {
                    int ver = 0;
                    bool parsed = Int32.TryParse(subDirs[i].Name, out ver);

                    if (parsed)
                    {
                        if (ver > maxVersion)
                        {
                            maxVersion = ver;   // Pick the greatest major subfolder
                        }
                    }
                }

                // Look for the base data set
                if (maxVersion > 0)
                {
                    // Only the highest version is checked; older numbered folders are not
                    // consulted even if they hold base data.
                    string dataMapPath = System.IO.Path.Combine(dataRegionPath, string.Format(@"{0}\base\data", maxVersion));
                    string quilDataPath = System.IO.Path.Combine(dataMapPath, "00000000.qd");
                    string hshDataPath = System.IO.Path.Combine(dataMapPath, "00000000.hsh");
                    
                    // Both files must exist in the base data folder; if either is missing, the
                    // method returns true. The check uses System.IO directly even when a device
                    // file manager is set.
                    needsBaseFileDownload = !File.Exists(quilDataPath) || !File.Exists(hshDataPath);
                }
            }

            return needsBaseFileDownload;
        }

        #endregion
    }
}
