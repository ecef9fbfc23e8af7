/*
 * Keeps one shared list of storage targets (device memory cards, device memory, fixed and
 * removable drives) and an index that selects one of them. The private constructor creates a
 * DesktopFileManager and a DeviceFileManager and subscribes to their change events. Each of those
 * events rebuilds the list through LoadItems and only then raises StorageEvent, so subscribers
 * read the refreshed list. SelectedIndex is not reset on a rebuild, so afterwards it selects
 * whatever item now sorts into that position. GetAvailableMemory asks the device manager for
 * storage-card or flash types and uses DriveInfo for every other type.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ELTADOR.CoPilot.FileManager
{
    public class MemoryOptions : IDisposable
    {
        private const long MB = 1048576L;

        private DesktopFileManager _deskfm;
        private DeviceFileManager _devfm;
        private List<MemoryInfo> _memoryList;
        /// <summary>
        /// -1 means nothing is selected. The Selected* getters treat any index outside 0..Count-1
        /// the same way.
        /// </summary>
        private int _selectedIndex = -1;

        /// <summary>
        /// Built by the static initializer the first time the type is used, so the drive and device
        /// watchers start at that moment.
        /// </summary>
        private static readonly MemoryOptions _instance = new MemoryOptions();
        private MemoryOptions()
        {
            _memoryList = new List<MemoryInfo>();
            // Only FileManagerException is caught. If DeviceFileManager throws it, _devfm stays
            // null and its events are never hooked, so DeviceConnected returns false and
            // _addDeviceMemory adds nothing.
            try
            {
                _deskfm = new DesktopFileManager();
                _deskfm.DriveChanged += new EventHandler(onDriveChanged);

                _devfm = new DeviceFileManager();
                _devfm.DeviceConnected += new EventHandler(onDeviceConnected);
                _devfm.DeviceDisconnected += new EventHandler(onDeviceDisconnected);
            }
            catch (FileManagerException) { }
        }

        public static MemoryOptions Instance
        {
            get { return _instance; }
        }

        public DeviceFileManager DeviceFM
        {
            get { return _devfm; }
        }

        public bool DeviceConnected
        {
            get { return (_devfm != null && _devfm.Connected); }
        }

        /// <summary>
        /// Gets or sets the index of the selected Memory item.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set { _selectedIndex = value; }
        }

        /// <summary>
        /// Gets the type of the MemoryItem currently selected.
        /// </summary>
        public MemoryTypes SelectedMemoryType
        {
            get
            {
                // The range check also covers a list that shrank on reload. For example, index 3
                // with two items gives None rather than throwing.
                if (-1 < _selectedIndex &&
                    _selectedIndex < _memoryList.Count)
                {
                    return _memoryList[_selectedIndex].MemoryType;
                }

                return MemoryTypes.None;
            }
        }

        /// <summary>
        /// Gets the value of the currently selected MemoryItem.
        /// </summary>
        public MemoryInfo SelectedMemory
        {
            get
            {
                if (-1 < _selectedIndex &&
                    _selectedIndex < _memoryList.Count)
                {
                    return _memoryList[_selectedIndex];
                }

                return null;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool _disposed;
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Either manager may be null if its construction failed.
                    if (_deskfm != null) _deskfm.Dispose();
                    if (_devfm != null) _devfm.Dispose();
                }
            }

            _disposed = true;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The default load leaves fixed drives out and takes removable drives and device memory.
        /// </summary>
        public void LoadItems()
        {
            LoadItems(false, true, true);
        }

        /// <summary>
        /// The list is cleared and refilled: device memory first, then drives. List.Sort then
        /// orders it with MemoryInfo's default comparison, so the order of insertion does not
        /// decide the final positions.
        /// </summary>
        public void LoadItems(bool fixedDrives, bool removableDrives, bool device)
        {
            _memoryList.Clear();

            this._addDeviceMemory(device);
            this._addDrives(fixedDrives, removableDrives);

            _memoryList.Sort();
        }

        public MemoryInfo[] GetAvailable()
        {
            return _memoryList.ToArray();
        }

        /// <summary>
        /// The flag tests are bitwise, so a combined type that carries the StorageCard or Flash bit
        /// goes to the device manager.
        /// </summary>
        public long GetAvailableMemory(string path, MemoryTypes type)
        {
            long space = 0;
            // Use FM to get free space of storage card as drive info is incorrect
            if ((type & MemoryTypes.StorageCard ) == MemoryTypes.StorageCard 
                || (type & MemoryTypes.Flash ) == MemoryTypes.Flash )
            {
                // Filled by GetFreeSpace but not used; only space is returned.
                long totalDataAllocated = 0;
                _devfm.GetFreeSpace(path, ref space, ref totalDataAllocated);
            }
            else
            {
                // Get using DriveInfo
                DriveInfo[] drvs = DriveInfo.GetDrives();
                // The first drive whose Name appears anywhere in path wins. For example, "C:\" is
                // contained in "C:\Data\file" and gives drive C's free space. If no drive matches,
                // 0 is returned.
                foreach (DriveInfo drv in drvs)
                {
                    if (path.Contains(drv.Name))
                    {
                        space = drv.AvailableFreeSpace;
                        break;
                    }
                }
            }

            return space;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Fixed drives are added whether or not they report ready. A removable drive is added only
        /// when it is ready and has more than zero bytes free, so a drive with no media or a full
        /// one is left out.
        /// </summary>
        private void _addDrives(bool addFixed, bool addRemovable)
        {
            // Get all physical drives
            DriveInfo[] drvs = DriveInfo.GetDrives();
            MemoryInfo drvLocal, drvRemovable;
            foreach (DriveInfo drv in drvs)
            {
                if (addFixed)
                {
                    if (drv.DriveType == DriveType.Fixed)
                    {
                        drvLocal = new MemoryInfo(
                            drv.Name,
                            drv.AvailableFreeSpace,
                            MemoryTypes.FixedDrive);
                        _memoryList.Add(drvLocal);
                    }
                }

                if (addRemovable)
                {
                    if (drv.DriveType == DriveType.Removable
                        && drv.IsReady
                        && drv.AvailableFreeSpace > 0)
                    {
                        drvRemovable = new MemoryInfo(
                            drv.Name,
                            drv.AvailableFreeSpace,
                            MemoryTypes.RemovableDrive);
                        _memoryList.Add(drvRemovable);
                    }
                }
            }
        }

        /// <summary>
        /// Memory cards are added first. A separate device memory entry follows only when
        /// MajorVersion is at least 5 and GetDeviceMemory returns something.
        /// </summary>
        private void _addDeviceMemory(bool addDevice)
        {
            if (addDevice)
            {
                if (_devfm == null) { return; }

                // Get all MemoryCards
                System.Collections.ObjectModel.Collection<MemoryInfo> memCards = _devfm.GetMemoryCards();
                foreach (MemoryInfo memCard in memCards)
                {
                    _memoryList.Add(memCard);
                }

                // Get device memory
                if (_devfm.MajorVersion >= 5)
                {
                    MemoryInfo deviceMemory = _devfm.GetDeviceMemory();
                    if (deviceMemory != null)
                    {
                        _memoryList.Add(deviceMemory);
                    }
                }
            }


        }

        private void RemoveDeviceMemory()
        {
            if (_devfm == null)
                return;
        }

        #endregion

        #region Event: StorageEvent

        /// <summary>
        /// Raised after LoadItems has finished, with the sender and arguments of the drive or
        /// device event that caused the reload.
        /// </summary>
        public event EventHandler StorageEvent;

        // Called when a drive is removed or inserted
        private void onDriveChanged(object sender, EventArgs e)
        {
            LoadItems();
            EventHandler handler = StorageEvent;
            if (handler != null)
                handler(sender, e);
        }

        // Called when a device is Asynchronously Activated
        private void onDeviceConnected(object sender, EventArgs e)
        {
            LoadItems();
            EventHandler handler = StorageEvent;
            if (handler != null)
                handler(sender, e);
        }

        // Called when a device is Asynchronously DeActivated
        private void onDeviceDisconnected(object sender, EventArgs e)
        {
            LoadItems();
            EventHandler handler = StorageEvent;
            if (handler != null)
                handler(sender, e);
        }

        #endregion
    }
}
