/*
 * Wraps a RAPI session to a Windows CE handheld and gives the desktop file operations on it:
 * enumerating, sizing, copying to and from the device, reading and removing files, and locating
 * the CoPilot installation and data card. The constructor attaches RAPI and ActiveSync event
 * handlers and connects at once. The _connected flag is updated by those handlers and by Connect
 * and Disconnect, and it gates most operations, which return an empty, zero or null result when it
 * is false. The recursive copy methods share a by-reference byte counter and a BackgroundWorker
 * for progress and cancellation. Dispose disconnects the session.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Text;
using Microsoft.Win32;
using ELTADOR.Communication;

namespace ELTADOR.CoPilot.FileManager
{
    /// <summary>
    /// Signature for DeviceProgress. The value, total and name arguments are passed through
    /// unchanged from RAPI's progress callback.
    /// </summary>
    public delegate void DeviceProgressEventHandler(long value, long total, string name);

    public class DeviceFileManager : IDisposable
    {
        #region C API Imported Functions and Private Members

        // 260 is a defined constant in CE C/C++ API code
        // 260 is only a conservative estimation.
        internal const int MAX_PATH = 260;

        #endregion 

        #region Public Strings

        /// <summary>
        /// Subkey path that DeviceModel and DeviceType open under HKEY_CURRENT_USER.
        /// IsActiveSyncInstalled opens the same path under HKEY_LOCAL_MACHINE through its own
        /// literal.
        /// </summary>
        public const string WINDOWS_CE_SERVICES_REGISTRY_KEY = @"Software\Microsoft\Windows CE Services";

        #endregion

        private bool _disposed = false;
        /// <summary>
        /// RAPI session owned by this instance. It is set to null when construction fails and when
        /// Disconnect tears the session down.
        /// </summary>
        private RAPI _rapi;
        string _connectStatus = GlobalResources.Device_Text_Device_Notconnected;

        /// <summary>
        /// Set by Connect and the connect handlers, and cleared by Disconnect and the disconnect
        /// handlers. Most public members check it first and fall back to an empty, zero or null
        /// result when it is false.
        /// </summary>
        private bool _connected = false;
        public bool Connected
        {
            get
            {
                return _connected;
            }
        }

        public string ConnectionStatus
        {
            get
            {
                if (!_connected)
                {
                    return GlobalResources.Device_Text_Device_Notconnected;
                }
                else
                {
                    return GlobalResources.Device_Text_Device_Connected;
                }
            }
        }
        public int MajorVersion
        {
            get
            {
                // Returns 0 without touching _rapi when not connected; MinorVersion follows the
                // same pattern.
                return _connected ? _rapi.DeviceOSMajorVersion : 0;
            }

        }

        public int MinorVersion
        {
            get
            {
                return _connected ? _rapi.DeviceOSMinorVersion : 0;
            }
        }

        public string Summary
        {
            get
            {
                if (!_connected)
                {
                    return string.Empty;
                }
                return _rapi.DeviceOSSummary;
            }
        }

        public string DeviceModel
        {
            get 
            {
                string model = string.Empty;
                if (_connected)
                {
                    // Read from the desktop's current-user registry, not from the device, and only
                    // while connected; otherwise the result is an empty string.
                    RegistryKey rk = Registry.CurrentUser.OpenSubKey(DeviceFileManager.WINDOWS_CE_SERVICES_REGISTRY_KEY);
                    model = rk.GetValue("DeviceOemInfo").ToString();
                }
                return model;
            }
        }

        public string DeviceType
        {
            get
            {
                string type = string.Empty;
                if (_connected)
                {
                    RegistryKey rk = Registry.CurrentUser.OpenSubKey(DeviceFileManager.WINDOWS_CE_SERVICES_REGISTRY_KEY);
                    type = rk.GetValue("DeviceType").ToString();
                }
                return type;
            }
        }

        /// <summary>
        /// Handlers are attached before Connect, so a connection event raised during the call is
        /// seen. Any exception from creating RAPI, from Connect or from the folder lookup is
        /// replaced by FileManagerException, so the underlying cause does not reach the caller. If
        /// no device is present, Connect returns false without throwing and the object is still
        /// created.
        /// </summary>
        public DeviceFileManager()
        {
            try
            {
                _rapi = new RAPI();
                _rapi.RAPIConnected += new RAPIConnectedHandler(_rapi_RAPIConnected);
                _rapi.RAPIDisconnected += new RAPIDisconnectedHandler(_rapi_RAPIDisconnected);
                _rapi.ActiveSync.Active += new ActiveHandler(ActiveSync_Active);
                _rapi.ActiveSync.Disconnect += new DisconnectHandler(ActiveSync_Disconnect);
                _rapi.RAPIProgress += new RAPIProgressCallback(OnRAPIProgress);
                Connect();
                // Captured once here. When not connected this becomes \Program Files, and
                // ProgramFilesDirectory keeps returning the captured value after later reconnects.
                _programFilesDir = GetSpecialFolderPath(CSIDL.CSIDL_PROGRAM_FILES);
            }
            catch (Exception)
            {
                _rapi = null;
                throw new FileManagerException("ActiveSync unavailable.");
            }

        }

        #region IDispose methods


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Guarded by _disposed, so repeated Dispose calls disconnect only once. The flag is set
        /// even when the guard skips the body.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(!_disposed)
            {
                if(disposing)
                {
                    // Get rid of the other managed objects we own:
                    this.Disconnect();
                }
                // Get rid of the unmanaged resources we own:
                // NONE
            }
            _disposed = true;
        }
        #endregion

        #region RAPI Handling
        /// <summary>
        /// Returns true at once if RAPI already reports a connection, and false with no side
        /// effects when no device is present. Otherwise it makes the RAPI connect call with the
        /// arguments true and 60, then sets _connected. Exceptions propagate to the caller; the
        /// constructor wraps them.
        /// </summary>
        private bool Connect()
        {
            try
            {
                if (_rapi.Connected)
                {
                    return true;
                }

                if (!_rapi.DevicePresent)
                {
                    return false;
                }

                _rapi.Connect(true, 60);

                _connected = true;

            }
            catch(Exception)
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Tears down only when RAPI is connected and the device is present; in that case _rapi is
        /// disposed and set to null. The finally block clears _connected in every case, including
        /// the early returns and a thrown exception.
        /// </summary>
        private void Disconnect()
        {
            try
            {
                if (!_rapi.Connected)
                {
                    return;
                }
                if (!_rapi.DevicePresent)
                {
                    return;
                }
                _rapi.Disconnect();
                _rapi.Dispose();
                _rapi = null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                _connected = false;
            }

        }
        #endregion

        #region Connect/Disconnect Events
        /// <summary>
        /// Backing delegate for DeviceConnected. Its add and remove accessors are marked
        /// Synchronized, so subscription changes take a lock on this instance.
        /// </summary>
        private EventHandler deviceConnectedEventHandlers;
        public event EventHandler DeviceConnected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                deviceConnectedEventHandlers += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                deviceConnectedEventHandlers -= value;
            }
        }

        /// <summary>
        /// Same pattern as deviceConnectedEventHandlers; raised from _rapi_RAPIDisconnected.
        /// </summary>
        private EventHandler deviceDisconnectedEventHandlers;
        public event EventHandler DeviceDisconnected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                deviceDisconnectedEventHandlers += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                deviceDisconnectedEventHandlers -= value;
            }
        }
        #endregion

        #region DeviceProgress Events
        private DeviceProgressEventHandler deviceProgressEventHandlers;
        public event DeviceProgressEventHandler DeviceProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                deviceProgressEventHandlers += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                deviceProgressEventHandlers -= value;
            }
        }

        /// <summary>
        /// Relays each RAPI progress callback unchanged to DeviceProgress subscribers. With no
        /// subscribers attached, the call is dropped.
        /// </summary>
        private void OnRAPIProgress(long value, long total, string name)
        {

            if (deviceProgressEventHandlers != null)
            {
                deviceProgressEventHandlers(value, total, name);
            }

        }
        #endregion

        #region ActiveSync Events

        /// <summary>
        /// Sets _connected before raising DeviceConnected, so handlers that read Connected already
        /// see true.
        /// </summary>
        void _rapi_RAPIConnected()
        {
            _connected = true;

            if(deviceConnectedEventHandlers != null)
            {
                deviceConnectedEventHandlers(this,EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clears the flag before raising DeviceDisconnected, so handlers see Connected as false.
        /// </summary>
        void _rapi_RAPIDisconnected()
        {
            _connected = false;

            if (deviceDisconnectedEventHandlers != null)
            {
                deviceDisconnectedEventHandlers(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Reconnects through RAPI when ActiveSync reports the link active and marks the manager
        /// connected, but raises no DeviceConnected event. That event comes only from the RAPI
        /// connected callback.
        /// </summary>
        void ActiveSync_Active()
        {
            _rapi.Connect();
            _connected = true;
        }

        /// <summary>
        /// Only clears the flag; no DeviceDisconnected event is raised from here.
        /// </summary>
        void ActiveSync_Disconnect()
        {
            _connected = false;
        }


        #endregion

        #region Path Utilities
        /// <summary>
        /// This is used to get both the total space, and the 
        /// remaining space on the device
        /// </summary>
        public void GetFreeSpace(string path, ref long freeBytesAvailable, ref long totalBytesAvailable)
        {
            // Checks RAPI's own connection state rather than _connected. When RAPI is not
            // connected, both ref arguments keep the values the caller passed.
            if (_rapi.Connected)
            {
                long temp = 0;
                // The third output of GetDiskFreeSpaceEx is received into temp and discarded.
                _rapi.GetDiskFreeSpaceEx(path, ref freeBytesAvailable, ref totalBytesAvailable, ref temp);
            }
        }



        /// <summary>
        /// Returns null when disconnected or when enumerating the device root does not yield
        /// exactly one entry. Otherwise that entry is used as the system memory, and only its free
        /// bytes are stored; the total from GetFreeSpace is discarded.
        /// </summary>
        public MemoryInfo GetDeviceMemory()
        {
            MemoryInfo mi = null;

            if (_connected)
            {
                // get system memory
                FileList names = _rapi.EnumFiles(@"\");
                if (names.Count == 1)
                {
                    long freeBytes = 0;
                    long totalBytes = 0;
                    GetFreeSpace(names[0].FileName, ref freeBytes, ref totalBytes);
                    mi = new MemoryInfo(names[0].FileName, freeBytes, MemoryTypes.DeviceSystemMemory);
                }
            }

            return mi;
        }

        /// <summary>
        /// Builds one DeviceCard entry per storage card that RAPI reports, with the card's free
        /// bytes as AvailableSpace. When disconnected it returns an empty collection rather than
        /// null.
        /// </summary>
        public Collection<MemoryInfo> GetMemoryCards()
        {
            Collection<MemoryInfo> memoryCards = new Collection<MemoryInfo>();

            if (_connected)
            {

                // get and load storage cards
                FileInformation[] cards = _rapi.GetStorageCards();
                foreach (FileInformation fi in cards)
                {
                    long freeBytes = 0;
                    long totalBytes = 0;
                    GetFreeSpace(fi.FileName, ref freeBytes, ref totalBytes);
                    MemoryInfo mi = new MemoryInfo(fi.FileName, freeBytes, MemoryTypes.DeviceCard);
                    memoryCards.Add(mi);
                }
          }
             return memoryCards;
        }
        #endregion

        #region Find Methods

        /// <summary>
        /// Keeps only the non-directory entries from the enumeration of path. Returns an empty
        /// read-only list when disconnected.
        /// </summary>
        public ReadOnlyCollection<FileInformation> FindAllFiles(string path)
        {
            List<FileInformation> files = new List<FileInformation>();

            if (_connected)
            {
                FileList allFiles = _rapi.EnumFiles(path);

                foreach (FileInformation fi in allFiles)
                {
                    if (!fi.IsDirectory)
                    {
                        files.Add(fi);
                    }
                }

            }

            return files.AsReadOnly();
        }

        /// <summary>
        /// Mirror of FindAllFiles that keeps only directories, but it is gated on RAPI's own
        /// Connected state instead of _connected.
        /// </summary>
        public ReadOnlyCollection<FileInformation> FindAllDirectories(string path)
        {
            List<FileInformation> files = new List<FileInformation>();

            if (_rapi.Connected)
            {
                FileList allFiles = _rapi.EnumFiles(path);

                foreach (FileInformation fi in allFiles)
                {
                    if (fi.IsDirectory)
                    {
                        files.Add(fi);
                    }
                }
            }

            return files.AsReadOnly();
        }
        #endregion

        #region Remoting methods
        /// <summary>
        /// This method takes command-line parameters and will execute them on the device (opposed to the desktop).
        /// </summary>
        /// <param name="fileName">Complete path to executable</param>
        /// <param name="commandLine">Command-line parameters</param>
        public void CreateProcess(string fileName, string commandLine)
        {
            // Starts the process and returns without waiting or reporting a result. Does nothing
            // when RAPI is not connected.
            if (_rapi.Connected)
            {
                _rapi.CreateProcess(fileName, commandLine);
            }
        }

        #endregion

        #region Directory Methods
        /// <summary>
        /// Sums the file sizes in fi.FilePath, then recurses into each subdirectory, so the total
        /// covers the whole tree. Returns 0 for a non-directory entry. It calls RAPI without
        /// checking the connection.
        /// </summary>
        public long GetDirectorySize(FileInformation fi)
        {
            long size = 0;

            if (fi.IsDirectory)
            {
                // Enumerates with a wildcard; for example, \Storage Card\CoPilot becomes \Storage
                // Card\CoPilot\*.
                FileList files = _rapi.EnumFiles(fi.FilePath + "\\*");

                foreach (FileInformation file in files)
                {
                    if (!file.IsDirectory)
                    {
                        size += (long)file.FileSize;
                    }
                }
                // Subdirectories are handled in a second pass, after all files at this level are
                // counted.
                foreach (FileInformation file in files)
                {
                    if (file.IsDirectory)
                    {
                        // When an entry has no FilePath, one is built from the parent, so the
                        // recursive call enumerates the right folder. For example, parent \Storage
                        // Card\CoPilot and name save give \Storage Card\CoPilot\save.
                        if (string.IsNullOrEmpty(file.FilePath))
                        {
                            file.FilePath = Path.Combine(fi.FilePath, file.FileName);
                        }
                        size += this.GetDirectorySize(file);
                    }
                }
            }

            return size;
        }

        /// <summary>
        /// Adds up GetDirectorySize for each directory that FindAllDirectories returns under path;
        /// files lying directly in path are not counted. Each entry's FilePath is overwritten with
        /// path before the call.
        /// </summary>
        public long GetDirectorySize(string path)
        {
            long directorySize = 0;

            ReadOnlyCollection<FileInformation> files = this.FindAllDirectories(path);
            foreach (FileInformation fi in files)
            {
                fi.FilePath = path;
                directorySize += this.GetDirectorySize(fi);
            }

            return directorySize;
        }

        #endregion

        #region File Methods
        /// <summary>
        /// Size of the device file as reported by RAPI; 0 when disconnected.
        /// </summary>
        public long GetFileSize(string path)
        {
            long fileSize = 0;

            if (_connected)
            {
                fileSize = _rapi.GetDeviceFileSize(path);
            }

            return fileSize;
        }

        /// <summary>
        /// When disconnected the result is the fixed \Program Files. When connected but the RAPI
        /// call returns 0 or less, the result is empty. Both results are trimmed.
        /// </summary>
        public string GetSpecialFolderPath(CSIDL folder)
        {
            string tmp = string.Empty;

            if (_connected)
            {
                // The buffer holds MAX_PATH characters for the native call to fill.
                StringBuilder folderPath = new StringBuilder(DeviceFileManager.MAX_PATH);
                if (_rapi.GetSpecialFolderPath((int)folder, folderPath) > 0)
                {
                    tmp = folderPath.ToString();
                }
            }

            else
            {
                tmp = @"\Program Files";
            }
            return tmp.Trim();
        }

        /// <summary>
        /// Creates the device directory through RAPI, passing true as the second argument. Does
        /// nothing when disconnected.
        /// </summary>
        public void EnsureDir(string path)
        {
            if (_connected)
            {
                _rapi.CreateDirectory(path, true);
            }
        }

        /// <summary>
        /// Short-circuits to false when disconnected, so RAPI is not called; FileExists works the
        /// same way.
        /// </summary>
        public bool DirExists(string path)
        {
            return (_connected && _rapi.DirectoryExists(path));
        }

        public bool FileExists(string path)
        {
            return (_connected && _rapi.FileExists(path));
        }

        #region CopyMethods

        /// <summary>
        /// Sets the local file's attributes to Normal for the RAPI copy and restores them
        /// afterwards. If the copy throws, the restore line is not reached and the file keeps
        /// Normal. transferredBytes is passed to RAPI by reference together with totalSize.
        /// </summary>
        public void CopyFileToDevice(BackgroundWorker bw, FileInfo fi, string cePath, long totalSize, ref long transferredBytes)
        {
            if (_connected)
            {
                FileAttributes tempAttr = new System.IO.FileAttributes();
                tempAttr = fi.Attributes;
                fi.Attributes = FileAttributes.Normal;
                _rapi.CopyFileToDevice(bw, fi.FullName, cePath, true, totalSize, ref transferredBytes);
                fi.Attributes = tempAttr;
            }
        }

        /// <summary>
        /// Copies a device file to the desktop path, passing true and both progress values straight
        /// to RAPI. The order of the counter arguments differs from CopyFileToDevice.
        /// </summary>
        public void CopyFileFromDevice(BackgroundWorker bw, string sourceCE, FileInfo destinationPC, ref long transferredSize, long totalSize)
        {
            if (_connected)
            {
                _rapi.CopyFileFromDevice(bw, destinationPC.FullName, sourceCE, true, ref transferredSize, totalSize);

            }
        }
        /// <summary>
        /// Allocates a buffer of the device file's reported size and fills it through RAPI; returns
        /// null when disconnected. Unlike GetFileContentAsString, it does not check the count that
        /// CopyFileToBuffer returns.
        /// </summary>
        public byte[] GetFileContent(string fileName)
        {
            byte[] byteData = null;

            if (_connected)
            {
                long fileSize = _rapi.GetDeviceFileSize(fileName);
                byteData = new byte[fileSize];

                _rapi.CopyFileToBuffer(fileName,  byteData);
            }

            return byteData;
        }

        public string GetFileContentAsString(string fileName)
        {
            string fileContents = string.Empty;

            if (_connected)
            {
                long fileSize = _rapi.GetDeviceFileSize(fileName);
                byte[] byteData = new byte[fileSize];

                // Decodes as UTF-8 only when RAPI reports more than 0 bytes copied. A copy
                // returning 0 or less, or no connection, gives an empty string.
                if (_rapi.CopyFileToBuffer(fileName, byteData) > 0)
                {
                    UTF8Encoding encode = new UTF8Encoding(true);
                    fileContents = encode.GetString(byteData);
                }
            }

            return fileContents;
        }


        /// <summary>
        /// Recursively copies a desktop folder tree to cePath. transferredSize is shared by
        /// reference across every file, so one progress total covers the whole tree.
        /// </summary>
        public void CopyDirectoryToDevice(System.ComponentModel.BackgroundWorker bw, DirectoryInfo localDir, string cePath, bool overwrite, long totalSize, ref long transferredSize)
        {
            if (!_connected)
                return;

            // The target folder is created when it does not exist yet.
            if (!_rapi.DirectoryExists(cePath))
            {
                _rapi.CreateDirectory(cePath);
            }

            FileAttributes tempAttr = new System.IO.FileAttributes();
            tempAttr = localDir.Attributes;
            // The folder's attributes are Normal during the copy and restored at the end. A
            // cancellation return leaves them set to Normal.
            localDir.Attributes = FileAttributes.Normal;

            FileInfo[] fi = localDir.GetFiles();
            foreach (FileInfo file in fi)
            {
                if (bw != null)
                {
                    // Cancellation is checked before each file and before each subfolder. On
                    // cancellation the worker reports 100 percent with the current name and the
                    // method returns, leaving a partial copy on the device.
                    if (bw.CancellationPending)
                    {
                        bw.ReportProgress(100, file.Name);
                        return;
                    }
                }

                // Demands read permission on the folder before each file. A failed demand throws a
                // SecurityException, which stops the copy.
                new FileIOPermission(FileIOPermissionAccess.Read, localDir.FullName).Demand();

                CopyFileToDevice(bw, file, Path.Combine(cePath, file.Name), totalSize, ref transferredSize);
            }

            DirectoryInfo[] subDirs = localDir.GetDirectories();
            foreach (DirectoryInfo subDir in subDirs)
            {
                if (bw != null)
                {
                    if (bw.CancellationPending)
                    {
                        bw.ReportProgress(100, subDir.Name);
                        return;
                    }
                }

                // These four folder names are not copied, but their desktop size is still added to
                // transferredSize, so progress measured against totalSize can still reach the full
                // amount.
                if (subDir.Name == "_PAlbTN" ||
                    subDir.Name == "sys" ||
                    subDir.Name == "resource" ||
                    subDir.Name == "private")
                {
                    transferredSize += DesktopFileManager.GetDirectorySize(subDir);

                }
                else
                {
                    // Each other subfolder recurses with its name appended to cePath; for example,
                    // \Storage Card\CoPilot and save give \Storage Card\CoPilot\save.
                    CopyDirectoryToDevice(bw, subDir, Path.Combine(cePath, subDir.Name), overwrite, totalSize, ref transferredSize);
                }
            }

            localDir.Attributes = tempAttr;
        }

        /// <summary>
        /// Recursively copies a device folder to the desktop. The desktop folder is created only
        /// when overwrite is true and the folder does not exist yet.
        /// </summary>
        public void CopyDirectory(System.ComponentModel.BackgroundWorker bw, string sourceCE, DirectoryInfo destinationPC, bool overwrite, ref long transferredSize, long totalSize)
        {
            if (!_connected)
            {
                return;
            }

            if ((overwrite) && (!destinationPC.Exists))
            {
                destinationPC.Create();
            }

            // Enumerates with the *.* pattern. Child paths on both sides are built by joining with
            // a backslash; for example, source \CoPilot and entry save give \CoPilot\save.
            FileList entries = _rapi.EnumFiles(sourceCE + @"\*.*");
            foreach (FileInformation entry in entries)
            {
                if (bw != null)
                {
                    // Same cancellation handling as CopyDirectoryToDevice.
                    if (bw.CancellationPending)
                    {
                        bw.ReportProgress(100, entry.FileName);
                        return;
                    }
                }

                if (entry.IsDirectory)
                {
                    // Subfolders recurse with the same worker, overwrite flag and shared counter.
                    CopyDirectory(bw, sourceCE + @"\" + entry.FileName, new DirectoryInfo(destinationPC.ToString() + @"\" + entry.FileName), overwrite, ref transferredSize, totalSize);
                }
                else
                {
                    CopyFileFromDevice(bw, sourceCE + @"\" + entry.FileName, new FileInfo(destinationPC.ToString() + @"\" + entry.FileName), ref transferredSize, totalSize);
                }
            }
        }
        #endregion

        /// <summary>
        /// Deletes the device path through RAPI. Does nothing when disconnected.
        /// </summary>
        public void Remove(string path)
        {
            if (_connected)
            {
                _rapi.Remove(path);
            }
        }
        #endregion

        #region CoPilot Methods


         string _programFilesDir;
        public string ProgramFilesDirectory
        {
            get
            {
                return _programFilesDir;
            }
        }

        /// <summary>
        /// This property and CoPilotDataCardPath query the device on every read rather than caching
        /// a result.
        /// </summary>
        public string CoPilotInstallationDir
        {
            get
            {
                return GetCoPilotInstallationDir();
            }
        }

        public string CoPilotDataCardPath
        {
            get
            {
                return GetCoPilotDataCardPath();
            }
        }


        /// <summary>
        /// Reads at most 200 bytes of the file at cePath. When RAPI reports more than 0 bytes, the
        /// whole 200-byte buffer is decoded as UTF-8; otherwise the result is empty.
        /// </summary>
        public string GetCoPilotVersion(string cePath)
        {
            string version = string.Empty;

            if (_connected)
            {
                byte[] byteData = new byte[200];

                if (_rapi.CopyFileToBuffer(cePath, byteData) > 0)
                {
                    UTF8Encoding encode = new UTF8Encoding(true);
                    version = encode.GetString(byteData);
                }
            }

            return version;
        }

        /// <summary>
        /// True only when the file exists and its attribute value equals 0x40 exactly. A value with
        /// any other bit also set gives false.
        /// </summary>
        public bool GetCoPilotInstalledInROM(string path)
        {
            bool bIsRom = false;

            if (_connected && _rapi.FileExists(path))
            {
                UInt32 attr = _rapi.GetFileAttributes(path);
                if (attr == 0x40)
                {
                    bIsRom = true;
                }
            }
            return bIsRom;
        }

        /// <summary>
        /// Looks for the shortcut under Start Menu\Programs first, then directly under Start Menu.
        /// Returns empty when neither exists, when disconnected, or when nothing is read.
        /// </summary>
        public string GetCoPilotInstallationDir()
        {
            string copilotCEPath = string.Empty;

            if (_connected)
            {
                // This is the location of the Copilot.lnk shortcut. It will either
                // be in the programs group or in the Start Menu folder.
                string shortCutPath = @"\Windows\Start Menu\Programs\Copilot.lnk";
                if (!_rapi.FileExists(shortCutPath))
                {
                    shortCutPath = @"\Windows\Start Menu\Copilot.lnk";
                    if (!_rapi.FileExists(shortCutPath))
                    {
                        return string.Empty;
                    }
                }

                byte[] byteData = new byte[100];

                int bytesRead = _rapi.CopyFileToBuffer(shortCutPath, byteData);

                if (bytesRead > 0)
                {
                    UTF8Encoding encode = new UTF8Encoding(true);
                    string contents = encode.GetString(byteData);

                    // This check is case-sensitive, while the IndexOf searches below ignore case.
                    if (contents.Contains("Storage Card"))
                    {
                        int iStart = contents.IndexOf("\\Storage Card", StringComparison.OrdinalIgnoreCase);
                        int iEnd = contents.IndexOf("copilot.exe", StringComparison.OrdinalIgnoreCase);
                        // If either marker is not found, or "copilot.exe" lies past the 100 bytes
                        // read, the path is left empty.
                        if (iStart >= 0 && iEnd > iStart)
                        {
                            // The result runs from the backslash before Storage Card up to, but
                            // not including, copilot.exe. For example, \Storage
                            // Card\CoPilot\copilot.exe gives \Storage Card\CoPilot\ with its
                            // trailing backslash.
                            copilotCEPath = contents.Substring(iStart, iEnd - iStart);
                        }
                    }
                    else
                    {
                        // Any shortcut that does not mention Storage Card maps to this fixed path,
                        // whatever its contents.
                        copilotCEPath = @"\Program Files\CoPilot\";
                    }
                }
            }
            return copilotCEPath;
        }

        /// <summary>
        /// Prefers the first storage card that holds Copilot\save\pk.txt and otherwise falls back
        /// to the first card. Returns empty when disconnected or when no cards are reported.
        /// </summary>
        public string GetCoPilotDataCardPath()
        {
            FileInformation[] DataCards;
            string pk;
            if (_connected)
            {
                // get and load storage cards
                DataCards = _rapi.GetStorageCards();

                if ((DataCards != null) && (DataCards.Length > 0))
                {
                    foreach (FileInformation fi in DataCards)
                    {
                        // Joins the card root and the relative path; for example, \Storage Card
                        // gives \Storage Card\Copilot\save\pk.txt.
                        pk = Path.Combine(fi.FileName, @"Copilot\save\pk.txt");
                        if (_rapi.FileExists(pk))
                        {
                            return fi.FileName;
                        }
                    }

                    // For example, with cards \Storage Card and \SD Card where only \SD Card holds
                    // the file, the loop returns \SD Card. If neither holds it, \Storage Card is
                    // returned here.
                    return DataCards[0].FileName;
                }
            }

            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Return codes of IsActiveSyncInstalled. They are private, so callers compare against the
        /// raw values 0, 1 and 2.
        /// </summary>
        private const int ActiveSyncMissing = 0;
        private const int ActiveSyncPresent = 1;
        private const int ActiveSyncError = 2;

        /// <summary>
        /// Static check of the desktop's local-machine registry. A missing key gives
        /// ActiveSyncMissing with a null version. Otherwise the three values, each defaulting to 0
        /// when absent, form the version; for example, 4, 5 and 100 give 4.5.100.
        /// </summary>
        public static int IsActiveSyncInstalled(out Version syncVersion)
        {
            int iRet = 0;

            try
            {
                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows CE Services"))
                {
                    if (rk == null)
                    {
                        syncVersion = null;
                        return ActiveSyncMissing;
                    }

                    int major = (int)rk.GetValue("MajorVersion", 0);
                    int minor = (int)rk.GetValue("MinorVersion", 0);
                    int build = (int)rk.GetValue("BuildNumber", 0);

                    syncVersion = new Version(major, minor, build);
                    iRet = ActiveSyncPresent;
                }
            }
            catch
            {
                syncVersion = null;
                iRet = ActiveSyncError;
            }

            return iRet;
        }
    }
}
