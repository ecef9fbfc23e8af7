/*
 * Finds the device footprint file (DeviceInfo.xml) in the available memories and parses it into
 * one shared FootprintReader instance. It then answers queries over the licenses and content the
 * file lists. Initialize runs GetFootprint, which tries each memory from MemoryOptions and keeps
 * the bytes from the last memory where a footprint turns up. Parse then hands those bytes to
 * _parse, a forward-only XmlTextReader pass that fills the private fields and builds the license
 * and content lists through nested subtree readers. The query methods read only those lists, so
 * they return empty results until a parse has filled them. All state lives in the single static
 * instance, so every caller sees the most recent parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.IO;
using ELTADOR.CoPilot.FileManager;

namespace ELTADOR.CoPilot.Central.Business
{
    /// <summary>
    /// FootprintReader handles reading the footprint file and provides
    /// access to members and methods for using the data provided in
    /// the footprint. It is a static singleton class implementation,
    /// meaning that there is only a single instance of this object
    /// running on the machine. The instance is obtained by 
    /// calling <see cref="FootprintReader.Instance"/>
    /// </summary>
    public sealed class FootprintReader
    {
        #region Initialization

        /// <summary>
        /// Singleton instance of FootprintReader. Use this
        /// member to access the single instance of the FootprintReader.
        /// </summary>
        /// <example>FootprintReader.Instance.Initialize();</example>
        public static FootprintReader Instance
        {
            // _instance is created by its static field initializer, so this getter never returns
            // null and never builds a second instance.
            get
            {
                return _instance;
            }
        }

        #endregion Initialization

        #region Private Constructors

        /// <summary>
        /// Private constructor for enforcing singleton pattern.
        /// Initializes all local variables to a default state.
        /// </summary>
        private FootprintReader() : base()
        {
            // Clear gives every field it owns a default, including fresh empty license and content
            // lists, so the query methods work before any footprint is parsed.
            Clear();

            // These are the content types that can start a map set in _parseMapSets; entries of
            // any other type never start one.
            _mapSetElements = new List<string>();
            _mapSetElements.AddRange(new string[]
            {
                "GRD",
                "POI",
                "PLY",
                "LMK"
            });

            // The default is true and Clear does not change it. Only _parse changes it, from the
            // DATASTATUS element or an application version starting with "8".
            _needsBaseFile = true;
        }

        #endregion Private Constructors

        #region Public Accessors

        /// <summary>
        /// Gets the install path for CoPilot.
        /// </summary>
        public string InstallPath
        {
            get
            {
                return _installPath;
            }
        }

        /// <summary>
        /// Gets the app version number for CoPilot.
        /// </summary>
        public string AppVersion
        {
            get
            {
                return _appVersion;
            }
        }

        /// <summary>
        /// Gets the path to the CoPilot user data.
        /// </summary>
        public string DataPath
        {
            get
            {
                return _dataPath;
            }
        }

        /// <summary>
        /// Gets a list of content elements (Map, POI, Voice)
        /// contained in the footprint.
        /// </summary>
        public List<CoPilotContent> Content
        {
            get
            {
                return _content;
            }
        }

        /// <summary>
        /// Gets the list of licenses found in the footprint.
        /// </summary>
        public List<CoPilotLicense> Licenses
        {
            get
            {
                return _licenses;
            }
        }

        /// <summary>
        /// Gets the string designating the path to the dataset when the app
        /// is running. 
        /// </summary>
        /// <remarks>
        /// Since the path to the dataset can be weird on the iPhone, this information
        /// may or may not be useful.
        /// </remarks>
        public string ActiveDataset
        {
            get
            {
                return _activeDataset;
            }
        }

        /// <summary>
        /// Gets the version number for the user data that is
        /// designated as the active user data set.
        /// </summary>
        public string ActiveDataVersion
        {
            get
            {
                return _activeDataVersion;
            }
        }

        /// <summary>
        /// Gets the path to the save directory for the active 
        /// data set.
        /// </summary>
        public string ActiveSaveDir
        {
            get
            {
                return _activeSaveDir;
            }
        }

        /// <summary>
        /// Gets the path to the global save directory.
        /// </summary>
        public string GlobalSaveDir
        {
            get
            {
                return _globalSaveDir;
            }
        }

        /// <summary>
        /// Gets the name of the device running the application.
        /// </summary>
        public string DeviceName
        {
            get
            {
                return _deviceName;
            }
        }

        /// <summary>
        /// Gets the name of the operating system running on the device.
        /// </summary>
        public string OSName
        {
            get
            {
                return _osName;
            }
        }

        /// <summary>
        /// Gets the platform running on the device.
        /// Possible values: iPhone, WinMo, Blackberry, Android
        /// </summary>
        public string Platform
        {
            get
            {
                return _platform;
            }
        }

        /// <summary>
        /// Gets the type of memory on the device (Device memory,
        /// SD Card or Removable Storage)
        /// </summary>
        public MemoryTypes MemoryType
        {
            get
            {
                return _memoryType;
            }
        }

        /// <summary>
        /// Gets the root path, if applicable.
        /// </summary>
        /// <remarks>
        /// This will be required if the user data is not in the default
        /// location.
        /// </remarks>
        public string Root
        {
            get
            {
                return _root;
            }
        }

        /// <summary>
        /// Gets the application language (ISO code)
        /// </summary>
        public string ISOLanguage
        {
            get
            {
                return _isoLanguage;
            }
        }

        /// <summary>
        /// Gets whether the device the applcation is running on is
        /// a touch screen device or not (i.e. iPhone)
        /// </summary>
        public bool TouchScreen
        {
            get
            {
                return _touchScreen;
            }
        }

        /// <summary>
        /// Gets whether the backend needs a footprint to determine
        /// the license trial state.
        /// </summary>
        public bool NeedsBaseFile
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _needsBaseFile; }
        }

        /// <summary>
        /// Gets the data revision of the active data set.
        /// </summary>
        public int CurrentDataRevision
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _currentDataRevision; }
        }

        /// <summary>
        /// Gets whether the footprint has been sucessfully obtained
        /// during the initialization process.
        /// </summary>
        public bool FootprintAcquired
        {
            get
            {
                return _footprintAcquired;
            }
        }

        #endregion Public Accessors

        #region Public Methods

        /// <summary>
        /// Clears all the state variables to their default state.
        /// </summary>
        public void Clear()
        {
            // Resets the values that _parse fills. _needsBaseFile and _licensedFeatures are left
            // as they are, so features from an earlier parse remain listed.
            _installPath = string.Empty;
            _appVersion = string.Empty;
            _dataPath = string.Empty;
            _activeDataset = string.Empty;
            _activeDataVersion = string.Empty;
            _activeSaveDir = string.Empty;
            _globalSaveDir = string.Empty;
            _deviceName = string.Empty;
            _osName = string.Empty;
            _platform = string.Empty;
            _isoLanguage = string.Empty;
            _footprintAcquired = false;
            _fileContent = null;
            _touchScreen = false;
            _root = string.Empty;
            // Revision 1 is kept unless ACTIVEDATASET holds a numeric second-to-last path segment.
            _currentDataRevision = 1;
            _memoryType = MemoryTypes.None;
            _licenses = new List<CoPilotLicense>();
            _content = new List<CoPilotContent>();
        }

        /// <summary>
        /// Initialize the FootprintReader object by
        /// acquiring the footprint file from the device
        /// and parsing its values into state variables.
        /// </summary>
        /// <returns>
        /// Returns true if the footprint is found and parsed
        /// properly. Returns false otherwise.
        /// </returns>
        public bool Initialize()
        {
            // GetFootprint returns null when no footprint is found, and Parse then returns false
            // without reading anything.
            byte[] data = GetFootprint();
            return Parse(data);
        }

        /// <summary>
        /// Parses footprint bytes obtained by any means; Initialize uses it after GetFootprint.
        /// _parse does not call Clear, so fields whose elements are absent from these bytes keep
        /// the values of an earlier parse unless Clear is called first.
        /// </summary>
        public bool Parse(byte[] fileContent)
        {
            _fileContent = fileContent;
            return _parse();
        }

        /// <summary>
        /// This method provides to the caller active licenses that quality
        /// for a certain mapID.  An active license must represent a mapID and
        /// the license must be activated.
        /// </summary>
        /// <param name="mapID">Map ID in the form of a long integer.</param>
        public System.Collections.ObjectModel.ReadOnlyCollection<CoPilotLicense> GetActiveLicensesByMapID(long mapID)
        {
            // FindAll builds a new list and AsReadOnly wraps it, so the result is a snapshot that
            // later parses do not change. A license qualifies when its Active value is ACTIVATED
            // and any of its data regions carries mapID. It appears once even when several regions
            // match, because the delegate returns at the first hit.
            System.Collections.ObjectModel.ReadOnlyCollection<CoPilotLicense> licences = _licenses.FindAll(
                delegate(CoPilotLicense cpl)
                {
                    if (cpl.Active == ActivationStatus.ACTIVATED)
                    {
                        foreach (CoPilotDataRegion cpdr in cpl.DataRegions)
                        {
                            if (cpdr.MapID == mapID)
                                return true;
                        }
                    }

                    return false;
                }
                ).AsReadOnly();

            return licences;
        }

        /// <summary>
        /// Returns the content entries of one product type whose name matches, as a read-only
        /// snapshot.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<CoPilotContent> GetContentByNameAndType(ELTADOR.Business.ProductType type, string name)
        {
            // _getTag maps only LargeMapData, Landmark and POI. Any other type yields an empty
            // tag, which matches only content whose Type is empty.
            string fptype = _getTag(type);
            // The given name is passed through Packer.RemoveTypeAndVersion before it is compared;
            // that comparison, like the type test, ignores case.
            string contentName = ELTADOR.CoPilot.DataUtilities.Packer.RemoveTypeAndVersion(name);

            System.Collections.ObjectModel.ReadOnlyCollection<CoPilotContent> content = _content.FindAll(
                delegate(CoPilotContent cpc)
                {
                    if (string.Compare(fptype, cpc.Type, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(contentName, cpc.Name, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return true;
                    }
                    return false;
                }
                ).AsReadOnly();

            return content;
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<CoPilotContent> GetContentByType(ELTADOR.Business.ProductType type)
        {
            // Uses the same type mapping as GetContentByNameAndType. For example, ProductType.POI
            // selects every entry whose Type is "poi" in any case.
            string fptype = _getTag(type);

            System.Collections.ObjectModel.ReadOnlyCollection<CoPilotContent> content = _content.FindAll(
                delegate(CoPilotContent cpc)
                {
                    if (string.Compare(fptype, cpc.Type, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return true;
                    }
                    return false;
                }
                ).AsReadOnly();

            return content;
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<CoPilotMapSet> GetMapSets()
        {
            // Map sets are rebuilt from _content on each call, and rebuilding sorts _content in
            // place.
            return _parseMapSets().AsReadOnly();
        }

        private List<CoPilotMapSet> _parseMapSets()
        {
            List<CoPilotMapSet> mapsets = new List<CoPilotMapSet>();

            // Sorting by name puts entries of the same map set next to each other, which the
            // single pass below relies on. It also reorders the list exposed through Content.
            _content.Sort(_compareCoPilotContentName);
            string mapSetCompositeName = string.Empty;
            foreach (CoPilotContent cpc in _content)
            {
                // A new set starts only when the name differs from the set begun last and the type
                // is GRD, POI, PLY or LMK.
                if (cpc.Name != mapSetCompositeName && _mapSetElements.Contains(cpc.Type))
                {
                    CoPilotMapSet cpms = new CoPilotMapSet(cpc.Name);
                    mapsets.Add(cpms);

                    mapSetCompositeName = cpc.Name;
                }

                // Each entry after the first set starts writes its type and version into the
                // newest set, even an entry of another type, and a repeated type overwrites the
                // earlier version. Example: sorted A/GRD 1, A/POI 2, B/LMK 3 gives set A {GRD:1,
                // POI:2} and set B {LMK:3}. Entries sorted before the first set are dropped.
                if (mapsets.Count > 0)
                {
                    mapsets[mapsets.Count - 1].Versions[cpc.Type] = cpc.Version;
                }
            }

            return mapsets;
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<CoPilotMapSet> GetPartialMapSets(string type)
        {
            // Builds the full list of map sets, then keeps those whose Versions has no key for
            // type. For example, "POI" returns the sets without a POI entry.
            System.Collections.ObjectModel.ReadOnlyCollection<CoPilotMapSet> mapsets = _parseMapSets().AsReadOnly();
            List<CoPilotMapSet> partialMapSets = new List<CoPilotMapSet>();

            foreach (CoPilotMapSet cpms in mapsets)
            {
                if (!cpms.Versions.ContainsKey(type))
                {
                    partialMapSets.Add(cpms);
                }
            }

            return partialMapSets.AsReadOnly();
        }

        private int _compareCoPilotContentName(CoPilotContent a, CoPilotContent b)
        {
            // Orders by Name using string.CompareTo, which is culture-sensitive.
            return a.Name.CompareTo(b.Name);
        }

        /// <summary>
        /// Translates a ProductType into the content TYPE tag used in the footprint; no ProductType
        /// maps to PLY here.
        /// </summary>
        private string _getTag(ELTADOR.Business.ProductType type)
        {
            string tag = string.Empty;
            switch (type)
            {
                case ELTADOR.Business.ProductType.LargeMapData:
                    tag = "GRD";
                    break;

                case ELTADOR.Business.ProductType.Landmark:
                    tag = "LMK";
                    break;

                case ELTADOR.Business.ProductType.POI:
                    tag = "POI";
                    break;

                default:
                    break;
            }

            return tag;
        }

        public bool CheckLicensedFeatures(string feature)
        {
            // No FEATURES element has been parsed yet, so no feature counts as licensed.
            if (_licensedFeatures == null)
                return false;

            // Matches the exact feature element name, case included, as stored by
            // _parseLicensedFeatures.
            return _licensedFeatures.Contains(feature);
        }

        #endregion Public Methods

        #region Private Methods

        private bool _parse()
        {
            // Set before anything else so that every early return or caught exception below
            // reports failure.
            _footprintAcquired = false;

            try
            {
                // This return skips _logFootprintDetails; only input that gets past this check is
                // logged.
                if (_fileContent == null || _fileContent.Length == 0)
                    return false;

                Common.LogMessage(String.Format("Parsing footprint...", 0));

                using (MemoryStream ms = new MemoryStream(_fileContent))
                {
                    using (XmlTextReader reader = new XmlTextReader(ms))
                    {
                        // With no resolver, the reader does not fetch external DTDs or entities
                        // that the footprint refers to.
                        reader.XmlResolver = null;

                        // A single forward pass: each element is checked against the tags below.
                        // For a matching element, ReadInnerXml or the nested subtree reader
                        // consumes its content.
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (String.Compare(reader.Name, INSTALLPATH_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    // Forward slashes become backslashes so stored paths use one
                                    // separator; "a/b/c" becomes "a\b\c".
                                    _installPath = reader.ReadInnerXml().Trim().Replace("/", "\\");
                                }

                                if (String.Compare(reader.Name, APPVERSION_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    _appVersion = reader.ReadInnerXml().Trim();
                                }

                                if (String.Compare(reader.Name, DATAPATH_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    _dataPath = reader.ReadInnerXml().Trim().Replace("/", "\\");
                                }

                                // Besides the license list, this also fills _licensedFeatures from
                                // any FEATURES element inside LICENSEINFO.
                                if (String.Compare(reader.Name, LICENSEINFO_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    // Read the content of the licenseinfo element
                                    // by using the element subtree.
                                    _licenses = _parseLicenses(reader.ReadSubtree());
                                }

                                // The list is replaced as a whole, so a second CONTENTINFO element
                                // would replace the entries of the first rather than add to them.
                                if (String.Compare(reader.Name, CONTENTINFO_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    // Read the content of the content info element
                                    // by using the element subtree.
                                    _content = _parseContent(reader.ReadSubtree());
                                }

                                if (String.Compare(reader.Name, ACTIVEDATASET_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    _activeDataset = reader.ReadInnerXml().Trim().Replace("/", "\\");
                                    // The second-to-last path segment is taken as the data
                                    // revision when it is an integer. Example: "\Data\7\USA"
                                    // splits into "", "Data", "7", "USA"; four parts exceed two,
                                    // so index 2 gives revision 7. Two parts or fewer, or a
                                    // non-numeric segment, keep the previous revision.
                                    string[] activeDatesetPathElements = _activeDataset.Split( new char[] { '\\' });
                                    if (activeDatesetPathElements.Length > 2)
                                    {
                                        int iActiveDataRev = -777;
                                        if (int.TryParse(activeDatesetPathElements[activeDatesetPathElements.Length - 2], out iActiveDataRev))
                                        {
                                            _currentDataRevision = iActiveDataRev;
                                        }
                                    }
                                }

                                if (String.Compare(reader.Name, ACTIVEDATAVERSION_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    _activeDataVersion = reader.ReadInnerXml().Trim();
                                }

                                if (String.Compare(reader.Name, ACTIVESAVEDIR_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    _activeSaveDir = reader.ReadInnerXml().Trim().Replace("/", "\\");
                                }

                                if (String.Compare(reader.Name, GLOBALSAVEDIR_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    _globalSaveDir = reader.ReadInnerXml().Trim().Replace("/", "\\");
                                }

                                if (String.Compare(reader.Name, DATASTATUS_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    string dataStatus = reader.ReadInnerXml().Trim().Replace("/", "\\");
                                    // Only the exact text "5" sets true and any other value sets
                                    // false; the version check after the loop can still force
                                    // false.
                                    _needsBaseFile = dataStatus == "5";
                                }

                                if (String.Compare(reader.Name, DEVICENAME_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    _deviceName = reader.ReadInnerXml().Trim();
                                }

                                if (String.Compare(reader.Name, OSNAME_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    _osName = reader.ReadInnerXml().Trim();
                                }

                                if (String.Compare(reader.Name, PLATFORM_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    _platform = reader.ReadInnerXml().Trim();
                                }

                                if (String.Compare(reader.Name, ISOLANGUAGE_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    _isoLanguage = reader.ReadInnerXml().Trim();
                                }

                                if (String.Compare(reader.Name, TOUCHSCREEN_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    // Only the text "1" marks a touch screen; "true" or "0" both
                                    // give false.
                                    _touchScreen = reader.ReadInnerXml().Trim() == "1";
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                }

                // This runs after the whole document is read, so it overrides DATASTATUS. App
                // version "8.1" always gives false, while "7.5" keeps whatever DATASTATUS set.
                if (_appVersion.StartsWith("8"))
                {
                    _needsBaseFile = false;
                }

                // If we reached this point, we can assume that
                // the contents of the footprint were read and
                // initialized properly.
                _footprintAcquired = true;
            }
            catch (Exception e)
            {
                // Any error, including one thrown inside a nested license or content reader, ends
                // the pass here with _footprintAcquired still false. Fields read before the error
                // keep their new values.
                Common.LogMessage(e.Message + " " + e.StackTrace);
            }

            // Runs after success and after a caught exception, but not after the empty-input
            // return above.
            _logFootprintDetails();

            return _footprintAcquired;
        }

        /// <summary>
        /// Retrieves the raw footprint from the device
        /// file system.
        /// </summary>
        /// <returns>Footprint raw file data.</returns>
        public byte[] GetFootprint()
        {
            byte[] footPrintBytes = null;

            try
            {
                // _root starts as the bare directory separator, "\" on Windows, and is replaced
                // only when the Windows search below picks a footprint.
                _root = String.Concat(String.Empty, Path.DirectorySeparatorChar);
                MemoryOptions memOpt = MemoryOptions.Instance;

                // Sanity check in case we haven't created the file manager object yet
                string iOSPath = memOpt.DeviceFM != null ? memOpt.DeviceFM.ProgramFilesDirectory : String.Empty;

                // Every available memory is tried in order, and a footprint found in a later
                // memory replaces one found earlier. _memoryType is set on each pass, so after the
                // loop it holds the type of the last memory enumerated, not necessarily the one
                // that held the file.
                foreach (MemoryInfo mem in memOpt.GetAvailable())
                {
                    Common.LogMessage(String.Format("Searching {0} ... ", mem.Name));
                    _memoryType = mem.MemoryType;

                    // Concatenate full path if root isn't there (this is for full file names)
                    var fpPath = mem.Name + iOSPath + FOOTPRINT_REL_PATH;

                    // Prefixing the separator makes a relative memory name absolute. With an empty
                    // program files path, mem.Name "Card" gives
                    // "Card\copilot\save\DeviceInfo.xml", which becomes
                    // "\Card\copilot\save\DeviceInfo.xml".
                    if (!Path.IsPathRooted(fpPath))
                    {
                        fpPath = Path.DirectorySeparatorChar + fpPath;
                    }

                    // For an SD card, the path without the program files directory is tried first,
                    // then the full fpPath; removable storage tries only fpPath. These branches
                    // read through DeviceFM, while the Windows branch uses System.IO directly.
                    if (mem.MemoryType == MemoryTypes.SDCard && memOpt.DeviceFM.FileExists(mem.Name + ELTADOR.CoPilot.Central.Business.FootprintReader.FOOTPRINT_REL_PATH))
                    {
                        Common.LogMessage(String.Format(FOUND_FOOTPRINT, mem.Name + ELTADOR.CoPilot.Central.Business.FootprintReader.FOOTPRINT_REL_PATH));
                        footPrintBytes = memOpt.DeviceFM.GetFileContent(mem.Name + ELTADOR.CoPilot.Central.Business.FootprintReader.FOOTPRINT_REL_PATH);
                    }
                    else if (mem.MemoryType == MemoryTypes.SDCard && memOpt.DeviceFM.FileExists(fpPath))
                    {
                        Common.LogMessage(String.Format(FOUND_FOOTPRINT, fpPath));
                        footPrintBytes = memOpt.DeviceFM.GetFileContent(fpPath);
                    }
                    else if (mem.MemoryType == MemoryTypes.RemovableStorage && memOpt.DeviceFM.FileExists(fpPath))
                    {
                        Common.LogMessage(String.Format(FOUND_FOOTPRINT, fpPath));
                        footPrintBytes = memOpt.DeviceFM.GetFileContent(fpPath);
                    }
                    else if (mem.MemoryType == MemoryTypes.Windows)
                    {
                        // On a Windows memory, every directory below the root whose name contains
                        // CoPilot is collected, and the newest save\DeviceInfo.xml among them is
                        // used. fpPath is tried only when no such directory exists. A memory of
                        // any other type matches none of these branches and is skipped.
                        string rootBase = mem.Name;
                        Common.LogMessage(String.Format("Searching for CoPilot directory in {0} ... ", rootBase));
                        List<string> CoPilotDirList = new List<string>();
                        FindCoPilotDirectory(rootBase, CoPilotDirList);
                        if (CoPilotDirList.Count > 0)
                        {
                            // A footprint is chosen only if its LastWriteTime is later than this
                            // baseline and later than the best one so far; on a tie the first one
                            // found is kept.
                            DateTime latestFootpritnt = new DateTime(2005, 01, 01);
                            string pathToUse = string.Empty;

                            foreach (string cpDir in CoPilotDirList)
                            {
                                string footprintFilePath = cpDir + FOOTPRINT_SAVE_REL_PATH;
                                Common.LogMessage(String.Format("Checking if {0} exists ... ", footprintFilePath));
                                FileInfo fileInfo = new FileInfo(footprintFilePath);
                                if (fileInfo.Exists)
                                {
                                    Common.LogMessage(String.Format(FOUND_FOOTPRINT, footprintFilePath));
                                    Common.LogMessage(String.Format("Footprint time: {0}", fileInfo.LastWriteTime.ToString()));

                                    if (fileInfo.LastWriteTime > latestFootpritnt)
                                    {
                                        Common.LogMessage(FOOTPRINT_NEWER);
                                        latestFootpritnt = fileInfo.LastWriteTime;
                                        // this may cause conflict in the re-authorize process if 2 different platforms
                                        // (normal and iOS)
                                        footPrintBytes = File.ReadAllBytes(footprintFilePath);
                                        // pathToUse is set only when a file is chosen, and that
                                        // decides below whether _root moves to this memory's root.
                                        pathToUse = footprintFilePath;
                                    }
                                    else
                                    {
                                        Common.LogMessage(FOOTPRINT_OLDER);
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(pathToUse))
                            {
                                Common.LogMessage(String.Format(USING_FOOTPRINT, pathToUse));
                                // Root now reports the Windows memory root that held the chosen
                                // footprint instead of the bare separator.
                                _root = rootBase;
                            }
                        }
                        else if (File.Exists(fpPath))
                        {
                            Common.LogMessage(String.Format(FOUND_FOOTPRINT, fpPath));
                            footPrintBytes = File.ReadAllBytes(fpPath);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Bytes read before the exception are still returned.
                Common.LogMessage("Error while attempting to read the Footprint file on the device.");
            }


            if (footPrintBytes == null)
            {
                Common.LogMessage("No footprint found.");
            }

            return footPrintBytes;
        }

        /// <summary>
        /// Depth-first search below dirPath. A subdirectory whose name matches COPILOT_REGEX is
        /// added to cpDirList and not searched further; any other subdirectory is searched
        /// recursively. Returns true when this level or a deeper one matched; GetFootprint ignores
        /// the result and uses cpDirList.
        /// </summary>
        public bool FindCoPilotDirectory(String dirPath, List<String> cpDirList)
        {
            bool found = false;
            try
            {
                string[] subdirEntries = Directory.GetDirectories(dirPath);

                foreach (string subdir in subdirEntries)
                {
                    Common.LogMessage(String.Format("Searching {0} ... ", subdir));
                    DirectoryInfo dirInfo = new DirectoryInfo(subdir);

                    // The match ignores case, so names such as "copilot", "MyCoPilot2" or
                    // "COPILOT_TRIAL" all qualify.
                    Regex CoPilotRegEx = new Regex(COPILOT_REGEX, RegexOptions.IgnoreCase);
                    Match m = CoPilotRegEx.Match(dirInfo.Name);

                    if (m.Success)
                    {
                        Common.LogMessage(String.Format("Found {0} ... ", dirInfo.FullName));
                        cpDirList.Add(subdir);
                        found = true;
                    }
                    else
                    {
                        bool f = FindCoPilotDirectory(subdir, cpDirList);
                        // A match found earlier at this level is kept even when a later subtree
                        // has none.
                        found = found ? true : f;
                    }
                }

            }
            catch (Exception)
            {
                // A directory that cannot be listed makes only this call return false. Entries
                // already added to cpDirList stay, and the calling level goes on with its other
                // subdirectories.
                found = false;
                Common.LogMessage(String.Format("Could not search path {0}.", dirPath));
            }

            return found;
        }

        private void _logFootprintDetails()
        {
            Common.LogMessage(String.Format("Active data set: \"{0}\"", _activeDataset));
            int licenseCount = _licenses != null ? _licenses.Count : 0;

            StringBuilder messages = new StringBuilder();
            messages.AppendLine(String.Format("Found {0} licenses...", licenseCount));
            // The active data set line is always logged; the license block is logged only when at
            // least one license was found.
            if (licenseCount > 0)
            {
                foreach (CoPilotLicense lic in _licenses)
                {
                    messages.AppendLine("\t" + lic.ToString());
                    foreach (CoPilotDataRegion reg in lic.DataRegions)
                    {
                        messages.AppendLine("\t\t" + reg.ToString());
                    }
                }

                Common.LogMessage(messages.ToString());
            }

        }

        /// <summary>
        /// Reads a LICENSEINFO subtree. Each LICENSE element becomes one CoPilotLicense, and each
        /// FEATURES element adds its element names to _licensedFeatures.
        /// </summary>
        private List<CoPilotLicense> _parseLicenses(XmlReader reader)
        {
            List<CoPilotLicense> licenses = new List<CoPilotLicense>();

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (String.Compare(reader.Name, LICENSE_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        _parseLicensesInner(reader.ReadSubtree(), licenses);
                    }

                    if (String.Compare(reader.Name, LICENSE_FEATURES_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        _parseLicensedFeatures(reader.ReadSubtree());
                    }
                }
            }
            return licenses;
        }

        /// <summary>
        /// Builds one license from a LICENSE subtree. Missing or unparsable values stay at -1 or
        /// UNKNOWN, and when a tag repeats the last one wins. The license is added to the list even
        /// when it is empty.
        /// </summary>
        private void _parseLicensesInner(XmlReader reader, List<CoPilotLicense> licenses)
        {
            string productKey = string.Empty;
            int unlockLevel = -1;
            int unlockLevel2 = -1;
            LicenseStatus status = LicenseStatus.UNKNOWN;
            ActivationStatus active = ActivationStatus.UNKNOWN;
            DataRegionType dataRegionType = DataRegionType.UNKNOWN;
            List<CoPilotDataRegion> dataregions = new List<CoPilotDataRegion>();
            CoPilotLicense license = new CoPilotLicense();

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Parse the Product Key
                    if (String.Compare(reader.Name, PRODUCTKEY_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        productKey = reader.ReadInnerXml().Trim();
                    }

                    // Parse the unlock level
                    if (String.Compare(reader.Name, UNLOCKLEVEL_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        string ul = reader.ReadInnerXml().Trim();
                        int unlock = -1;
                        bool parsed = int.TryParse(ul, out unlock);
                        if (parsed)
                        {
                            unlockLevel = unlock;
                        }
                    }

                    // Parse the unlock level 2
                    if (String.Compare(reader.Name, UNLOCKLEVEL2_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        string ul2 = reader.ReadInnerXml().Trim();
                        int unlock2 = -1;
                        bool parsed = int.TryParse(ul2, out unlock2);
                        if (parsed)
                        {
                            unlockLevel2 = unlock2;
                        }
                    }

                    // Parse the status
                    if (String.Compare(reader.Name, STATUS_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        string statusString = reader.ReadInnerXml().Trim();
                        int statusValue;
                        bool parsedStatus = int.TryParse(statusString, out statusValue);
                        // The enum is set only when the text is an integer and a defined
                        // LicenseStatus value. Non-numeric text, or an undefined number such as
                        // "99", leaves UNKNOWN.
                        if (parsedStatus && Enum.IsDefined(typeof(LicenseStatus), statusValue))
                        {
                            // Enum.Parse on the numeric string yields the member with that value;
                            // the ignore-case flag matters only for names, and names are rejected
                            // above.
                            status = (LicenseStatus)Enum.Parse(typeof(LicenseStatus), statusString, true);
                        }
                    }

                    // Parse the active status
                    if (String.Compare(reader.Name, ACTIVE_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        string activeString = reader.ReadInnerXml().Trim();
                        int activeValue;
                        bool parsedActive = int.TryParse(activeString, out activeValue);
                        // Follows the same rule as STATUS: only a defined numeric ActivationStatus
                        // value replaces UNKNOWN. GetActiveLicensesByMapID requires this to be
                        // ACTIVATED.
                        if (parsedActive && Enum.IsDefined(typeof(ActivationStatus), activeValue))
                        {
                            active = (ActivationStatus)Enum.Parse(typeof(ActivationStatus), activeString, true);
                        }
                    }

                    // Parse the data region type. This is not a region
                    // but a flag to indicate whether the license is
                    // supporting everything (World), multi-national.
                    if (String.Compare(reader.Name, DATAREGIONTYPE_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        string dataRegionTypeString = reader.ReadInnerXml().Trim();
                        int dataRegionValue;
                        bool parsedDataRegionType = int.TryParse(dataRegionTypeString, out dataRegionValue);
                        // Follows the same numeric-and-defined rule as STATUS and ACTIVE.
                        if (parsedDataRegionType && Enum.IsDefined(typeof(DataRegionType), dataRegionValue))
                        {
                            dataRegionType = (DataRegionType)Enum.Parse(typeof(DataRegionType), dataRegionTypeString, true);
                        }
                    }

                    // Parse the data regions
                    if (String.Compare(reader.Name, DATAREGIONINFO_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Regions from every DATAREGIONINFO element of this license go into the
                        // same list.
                        _parseLicenseDataRegions(reader.ReadSubtree(), dataregions);
                    }
                }
            }

            // Values are copied into the license only after its whole subtree has been read.
            license.Active = active;
            license.DataRegions = dataregions;
            license.DataRegionType = dataRegionType;
            license.ProductKey = productKey;
            license.Status = status;
            license.UnlockLevel = unlockLevel;
            license.UnlockLevel2 = unlockLevel2;

            licenses.Add(license);
        }

        /// <summary>
        /// Turns each DATAREGION element of a DATAREGIONINFO subtree into one CoPilotDataRegion
        /// appended to dataregions; other elements are ignored.
        /// </summary>
        private void _parseLicenseDataRegions(XmlReader reader, List<CoPilotDataRegion> dataregions)
        {

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element &&
                    String.Compare(reader.Name, DATAREGION_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    _parseLicensesDataRegionsInner(reader.ReadSubtree(), dataregions);
                }
            }
        }

        private void _parseLicensedFeatures(XmlReader reader)
        {
            // The list is created on first use and never cleared, so features build up across
            // every FEATURES element and every parse, duplicates included.
            if (_licensedFeatures == null)
            {
                _licensedFeatures = new List<string>();
            }

            // MoveToContent places the subtree reader on the FEATURES element itself. The loop
            // below therefore sees only its descendants, and FEATURES is not added as a feature.
            reader.MoveToContent();
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Every descendant element name, trimmed, becomes a feature and text values
                    // are ignored. For example, <FEATURES><A/><B>1</B></FEATURES> yields "A" and
                    // "B".
                    _licensedFeatures.Add(reader.Name.Trim());
                }
            }
        }

        /// <summary>
        /// Builds one data region; regionID and mapID stay -1 when missing or not numeric.
        /// </summary>
        private void _parseLicensesDataRegionsInner(XmlReader reader, List<CoPilotDataRegion> dataregions)
        {
            int regionID = -1;
            long mapID = -1;
            string regionName = string.Empty;
            string qy = string.Empty;
            string provider = string.Empty;
            CoPilotDataRegion region = new CoPilotDataRegion();

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Parse region ID
                    if (String.Compare(reader.Name, REGIONID_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        string rID = reader.ReadInnerXml().Trim();
                        int newID = -1;
                        bool parsed = int.TryParse(rID, out newID);
                        if (parsed)
                        {
                            regionID = newID;
                        }
                    }

                    // Parse Map ID
                    if (String.Compare(reader.Name, MAPID_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        string mID = reader.ReadInnerXml().Trim();
                        long nmID = -1;
                        // Map IDs are parsed as long to match the long mapID that
                        // GetActiveLicensesByMapID compares against.
                        bool parsed = long.TryParse(mID, out nmID);
                        if (parsed)
                        {
                            mapID = nmID;
                        }
                    }

                    // Parse Region Name
                    // Also the Quarter Year and Provider are encoded in
                    // the region name here.
                    if (String.Compare(reader.Name, REGIONNAME_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        regionName = reader.ReadInnerXml().Trim();
                        Dictionary<string, string> resultAttributes = new Dictionary<string, string>();
                        // Packer.ExtractContentAttributesFromName fills resultAttributes from the
                        // region name. The stored RegionName becomes the "region" value rather
                        // than the raw element text.
                        ELTADOR.CoPilot.DataUtilities.Packer.ExtractContentAttributesFromName(regionName, resultAttributes);
                        // The Dictionary indexer throws KeyNotFoundException when any of the three
                        // keys is absent. That exception reaches the catch in _parse, which then
                        // reports the footprint as not acquired.
                        provider = resultAttributes["provider"];
                        regionName = resultAttributes["region"];
                        qy = resultAttributes["quarteryear"];
                    }
                }
            }

            region.RegionID = regionID;
            region.MapID = mapID;
            region.RegionName = regionName;
            region.Provider = provider;
            region.QuarterYear = qy;

            dataregions.Add(region);
        }

        /// <summary>
        /// Each CONTENT element in a CONTENTINFO subtree becomes one CoPilotContent; other elements
        /// are skipped.
        /// </summary>
        private List<CoPilotContent> _parseContent(XmlReader reader)
        {
            List<CoPilotContent> content = new List<CoPilotContent>();

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element &&
                    String.Compare(reader.Name, CONTENT_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    _parseContentInner(reader.ReadSubtree(), content);
                }
            }
            return content;
        }

        /// <summary>
        /// TYPE, NAME and VERSIONNUMBER default to empty strings when absent. These values drive
        /// the type and name matching in the query methods and the grouping in _parseMapSets.
        /// </summary>
        private void _parseContentInner(XmlReader reader, List<CoPilotContent> contentList)
        {
            string type = string.Empty;
            string name = string.Empty;
            string version = string.Empty;

            CoPilotContent content = new CoPilotContent();

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Parse the content type
                    if (String.Compare(reader.Name, CONTENT_TYPE_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        type = reader.ReadInnerXml().Trim();  
                    }

                    // Parse the content name
                    if (String.Compare(reader.Name, CONTENT_NAME_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        name = reader.ReadInnerXml().Trim();
                    }

                    // Parse the content version
                    if (String.Compare(reader.Name, CONTENT_VERSION_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        version = reader.ReadInnerXml().Trim();
                    }
                }
            }
            content.Type = type;
            content.Name = name;
            content.Version = version;
            contentList.Add(content);
        }

        #endregion Private Methods

        #region XML Tags

        /// <summary>
        /// Tag names are compared with OrdinalIgnoreCase, so their case in the footprint does not
        /// matter.
        /// </summary>
        private const string INSTALLPATH_TAG = "INSTALLPATH";
        private const string APPVERSION_TAG = "APPVERSION";
        private const string DATAPATH_TAG = "DATAPATH";

        private const string LICENSEINFO_TAG = "LICENSEINFO";

        private const string LICENSE_TAG = "LICENSE";
        private const string LICENSE_FEATURES_TAG = "FEATURES";

        private const string PRODUCTKEY_TAG = "PRODUCTKEY";
        private const string UNLOCKLEVEL_TAG = "UNLOCKLEVEL";
        private const string UNLOCKLEVEL2_TAG = "UNLOCKLEVEL2";
        private const string STATUS_TAG = "STATUS";
        private const string ACTIVE_TAG = "ACTIVE";
        private const string DATAREGIONTYPE_TAG = "DATAREGIONTYPE";

        private const string DATAREGIONINFO_TAG = "DATAREGIONINFO";
        private const string DATAREGION_TAG = "DATAREGION";
        private const string MAPID_TAG = "MAPID";
        private const string REGIONID_TAG = "REGIONID";
        private const string REGIONNAME_TAG = "REGIONNAME";

        private const string CONTENTINFO_TAG = "CONTENTINFO";
        private const string CONTENT_TAG = "CONTENT";
        /// <summary>
        /// TYPE and NAME are checked only inside a CONTENT subtree, so elements with the same names
        /// elsewhere in the footprint are not read as content fields.
        /// </summary>
        private const string CONTENT_TYPE_TAG = "TYPE";
        private const string CONTENT_NAME_TAG = "NAME";
        private const string CONTENT_VERSION_TAG = "VERSIONNUMBER";

        private const string ACTIVEDATASET_TAG = "ACTIVEDATASET";
        private const string ACTIVEDATAVERSION_TAG = "ACTIVEDATAVERSION";
        private const string ACTIVESAVEDIR_TAG = "ACTIVESAVEDIR";
        private const string GLOBALSAVEDIR_TAG = "GLOBALSAVEDIR";
        private const string DATASTATUS_TAG = "DATASTATUS";

        private const string DEVICENAME_TAG = "DEVICENAME";
        private const string OSNAME_TAG = "OSNAME";
        private const string PLATFORM_TAG = "PLATFORM";
        private const string ISOLANGUAGE_TAG = "ISOLANGUAGE";
        private const string TOUCHSCREEN_TAG = "ISTOUCHSCREEN";

        #endregion XML Tags

        #region Private Data

        // General constant data
        private const string FOOTPRINT_REL_PATH = "\\copilot\\save\\DeviceInfo.xml";
        /// <summary>
        /// FOOTPRINT_REL_PATH is appended to a memory root after the program files directory;
        /// FOOTPRINT_SAVE_REL_PATH is appended to a CoPilot directory found by
        /// FindCoPilotDirectory.
        /// </summary>
        private const string FOOTPRINT_SAVE_REL_PATH = "\\save\\DeviceInfo.xml";
        private const string FOUND_FOOTPRINT = "Found footprint: \"{0}\" ";
        private const string FOOTPRINT_OLDER = "Footprint is older.";
        private const string FOOTPRINT_NEWER = "Footprint is newer.";
        private const string USING_FOOTPRINT = "Using footprint: \"{0}\" ";
        private const char PERIOD_DELIMITER = '.';
        private const string COPILOT = "CoPilot";
        /// <summary>
        /// With IgnoreCase, any directory name containing "copilot" matches.
        /// </summary>
        private const string COPILOT_REGEX = @"^.*CoPilot.*$|^CoPilot_trial$";

        /// <summary>
        /// Created once, when the class is first used; the private constructor keeps other code
        /// from creating more.
        /// </summary>
        private static FootprintReader _instance = new FootprintReader();
        private List<string> _mapSetElements;

        // Footprint reader objects
        private MemoryTypes _memoryType;
        /// <summary>
        /// After GetFootprint this is the bare separator or the Windows root that held the chosen
        /// footprint; Clear sets it empty.
        /// </summary>
        private string _root;
        private string _installPath;
        private string _appVersion;
        private string _dataPath;
        private List<CoPilotLicense> _licenses;
        /// <summary>
        /// Null until a FEATURES element is parsed, and Clear does not touch it.
        /// </summary>
        private List<string> _licensedFeatures;
        private List<CoPilotContent> _content;
        private string _activeDataset;
        private string _activeDataVersion;
        private string _activeSaveDir;
        private string _globalSaveDir;
        private string _deviceName;
        private string _osName;
        private string _platform;
        private string _isoLanguage;
        private byte[] _fileContent;
        private bool _footprintAcquired;
        private bool _touchScreen;
        /// <summary>
        /// Backs NeedsBaseFile; _parse sets it from DATASTATUS and then from the APPVERSION check.
        /// </summary>
        private bool _needsBaseFile;
        /// <summary>
        /// Holds the data revision taken from ACTIVEDATASET; Clear sets it to 1.
        /// </summary>
        private int _currentDataRevision;
        #endregion Private Data
    }
}
