/*
 * Describes a storage location by name, free bytes and kind, and orders such descriptions by kind.
 * MemoryTypes is a flag set of five base kinds, two combined groups, and aliases that share the
 * base values.
 */
using System;

namespace ELTADOR.CoPilot.FileManager
{
    [FlagsAttribute()]
    public enum MemoryTypes : short
    {
        None = 0,
        DeviceSystemMemory = 0x1,
        DeviceCard = 0x02,
        RemovableDrive = 0x04,
        FixedDrive = 0x08,
        NetworkPath = 0x10,
        /// <summary>
        /// Device is 0x03 and Desktop is 0x0C, so a test such as (type &amp; MemoryTypes.Device) !=
        /// 0 matches either member of the group.
        /// </summary>
        Device = (DeviceSystemMemory | DeviceCard),
        Desktop = (RemovableDrive | FixedDrive),
        MemoryNotSet = None,

        // Names the callers give the handheld's own memory.
        ActiveSync = DeviceSystemMemory,
        /// <summary>
        /// Each alias equals its base value, so at run time an alias and its base cannot be told
        /// apart and compare equal.
        /// </summary>
        MainMemory = DeviceSystemMemory,
        Internal = DeviceSystemMemory,
        Flash = DeviceSystemMemory,
        EltadorChip = DeviceSystemMemory,
        RemovableStorage = DeviceSystemMemory,
        NkDevice = DeviceSystemMemory,
        WinMobile = DeviceSystemMemory,

        // Names the callers give a storage card in the handheld.
        MTP = DeviceCard,
        StorageCard = DeviceCard,
        SDCard = DeviceCard,
        SdCard = DeviceCard,
        SDMemory = DeviceCard,
        DevicePath = DeviceCard,
        PocketPC = DeviceCard,

        // Names the callers give desktop storage.
        ExternalMemory = RemovableDrive,
        Windows = FixedDrive,
    }

    public class MemoryInfo : IComparable
    {
        private string _name = string.Empty;
        private long _bytes;
        private MemoryTypes _type;

        public long AvailableSpace
        {
            get
            {
                return _bytes;
            }
            set
            {
                _bytes = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public MemoryTypes MemoryType
        {
            get
            {
                return _type;
            }
        }

        public MemoryInfo(string name, long bytes, MemoryTypes type)
        {
            _name = name;
            _bytes = bytes;
            _type = type;
        }

        /// <summary>
        /// Shows the name, or Device Memory when the name is empty.
        /// </summary>
        public override string ToString()
        {
            if (_name.Length > 0)
            {
                return string.Format("{0}", Name);
            }
            else
            {
                return string.Format("Device Memory");
            }
        }

        /// <summary>
        /// Orders by the numeric MemoryType, so sorting puts system memory (1) before cards (2) and
        /// desktop drives (4, 8). A null or non-MemoryInfo argument throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            MemoryInfo comparable = obj as MemoryInfo;
            if (comparable != null)
            {
                return _type.CompareTo(comparable.MemoryType);
            }

            throw new ArgumentException("Object is not a MemoryInfo.");
        }

    }
}
