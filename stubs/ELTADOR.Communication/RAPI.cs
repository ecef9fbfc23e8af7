// Stand-in for the desktop ActiveSync/RAPI wrapper (namespace ELTADOR.Communication) that talks
// to a Windows CE handheld. This machine has no such device, so a folder plays the device's file
// system: the environment variable ELTADOR_DEVICE_DIR names it, and device path \A\B is
// <folder>/A/B. No variable, or no such folder, means no device. Top-level folders whose name
// contains "Card" are the device's storage cards. Only the members the program calls are here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace ELTADOR.Communication
{
    public delegate void RAPIConnectedHandler();
    public delegate void RAPIDisconnectedHandler();
    public delegate void ActiveHandler();
    public delegate void DisconnectHandler();
    public delegate void RAPIProgressCallback(long value, long total, string name);

    /// <summary>
    /// Shell folder ids, with their Windows values.
    /// </summary>
    public enum CSIDL
    {
        CSIDL_PROGRAM_FILES = 0x0026,
    }

    public class RAPIException : Exception
    {
        public RAPIException(string message) : base(message) { }
        public RAPIException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// One entry of a device folder listing. FilePath is left empty by listings; callers fill it.
    /// </summary>
    public class FileInformation
    {
        public string FileName { get; internal set; }
        public string FilePath { get; set; }
        public bool IsDirectory { get; internal set; }
        public long FileSize { get; internal set; }
        public DateTime CreateTime { get; internal set; }
    }

    public class FileList : List<FileInformation>
    {
    }

    /// <summary>
    /// The ActiveSync link. The folder stand-in has no docking notices, so these events are
    /// never raised: the device is there or not when the session starts.
    /// </summary>
    public class ActiveSync
    {
        public event ActiveHandler Active;
        public event DisconnectHandler Disconnect;
    }

    public class RAPI : IDisposable
    {
        public const string DeviceDirVariable = "ELTADOR_DEVICE_DIR";
        private const int CopyChunk = 64 * 1024;

        private bool _connected;
        private readonly ActiveSync _activeSync = new ActiveSync();

        public event RAPIConnectedHandler RAPIConnected;
        public event RAPIDisconnectedHandler RAPIDisconnected;
        public event RAPIProgressCallback RAPIProgress;

        public ActiveSync ActiveSync
        {
            get { return _activeSync; }
        }

        /// <summary>
        /// The emulated handheld runs Windows CE 5.0.
        /// </summary>
        public int DeviceOSMajorVersion
        {
            get { return 5; }
        }

        public int DeviceOSMinorVersion
        {
            get { return 0; }
        }

        public string DeviceOSSummary
        {
            get { return "Windows CE 5.0 (device folder " + Root + ")"; }
        }

        private static string Root
        {
            get { return Environment.GetEnvironmentVariable(DeviceDirVariable); }
        }

        public bool DevicePresent
        {
            get { return !string.IsNullOrEmpty(Root) && Directory.Exists(Root); }
        }

        public bool Connected
        {
            get { return _connected && DevicePresent; }
        }

        public void Connect()
        {
            Connect(true, 0);
        }

        public void Connect(bool sync, int timeoutSeconds)
        {
            if (!DevicePresent)
            {
                throw new RAPIException("No device is connected.");
            }
            _connected = true;
            if (RAPIConnected != null)
            {
                RAPIConnected();
            }
        }

        public void Disconnect()
        {
            if (!_connected)
            {
                return;
            }
            _connected = false;
            if (RAPIDisconnected != null)
            {
                RAPIDisconnected();
            }
        }

        public void Dispose()
        {
            _connected = false;
        }

        /// <summary>
        /// Maps a device path (backslashes or slashes, rooted or not) into the device folder.
        /// </summary>
        private string Local(string cePath)
        {
            if (!Connected)
            {
                throw new RAPIException("No device is connected.");
            }
            string local = Root;
            foreach (string part in cePath.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                local = Path.Combine(local, part);
            }
            return local;
        }

        private static FileInformation Entry(FileSystemInfo info, string name)
        {
            FileInformation fi = new FileInformation();
            fi.FileName = name;
            fi.IsDirectory = (info.Attributes & FileAttributes.Directory) == FileAttributes.Directory;
            fi.FileSize = fi.IsDirectory ? 0 : ((FileInfo)info).Length;
            fi.CreateTime = info.CreationTime;
            return fi;
        }

        /// <summary>
        /// Lists like FindFirstFile: the last part of the path is a name or a wildcard pattern.
        /// The root itself ("\") comes back as one entry with an empty name.
        /// </summary>
        public FileList EnumFiles(string fileName)
        {
            FileList list = new FileList();
            string local = Local(fileName);
            if (local == Root)
            {
                list.Add(Entry(new DirectoryInfo(local), string.Empty));
                return list;
            }
            DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(local));
            if (!dir.Exists)
            {
                return list;
            }
            string pattern = Path.GetFileName(local);
            if (pattern == "*.*")
            {
                pattern = "*";
            }
            foreach (FileSystemInfo info in dir.GetFileSystemInfos(pattern))
            {
                list.Add(Entry(info, info.Name));
            }
            return list;
        }

        public FileInformation[] GetStorageCards()
        {
            List<FileInformation> cards = new List<FileInformation>();
            foreach (DirectoryInfo dir in new DirectoryInfo(Local(@"\")).GetDirectories())
            {
                if (dir.Name.IndexOf("Card", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    cards.Add(Entry(dir, dir.Name));
                }
            }
            return cards.ToArray();
        }

        /// <summary>
        /// Answers with the free and total space of the disk that holds the device folder.
        /// </summary>
        public void GetDiskFreeSpaceEx(string directoryName, ref long freeBytesAvailable, ref long totalNumberOfBytes, ref long totalNumberOfFreeBytes)
        {
            string local = Path.GetFullPath(Local(directoryName));
            DriveInfo best = null;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (local.StartsWith(drive.Name, StringComparison.Ordinal) && (best == null || drive.Name.Length > best.Name.Length))
                {
                    best = drive;
                }
            }
            if (best == null)
            {
                throw new RAPIException("No disk holds " + directoryName);
            }
            freeBytesAvailable = best.AvailableFreeSpace;
            totalNumberOfBytes = best.TotalSize;
            totalNumberOfFreeBytes = best.TotalFreeSpace;
        }

        public int GetSpecialFolderPath(int folder, StringBuilder buffer)
        {
            buffer.Length = 0;
            if (folder == (int)CSIDL.CSIDL_PROGRAM_FILES)
            {
                buffer.Append(@"\Program Files");
            }
            return buffer.Length;
        }

        /// <summary>
        /// The folder has no processor to run a program on; the call only fails, as the device
        /// would, when the program is not there.
        /// </summary>
        public void CreateProcess(string applicationName, string commandLine)
        {
            if (!File.Exists(Local(applicationName)))
            {
                throw new RAPIException("Cannot start " + applicationName);
            }
        }

        public bool DirectoryExists(string path)
        {
            return Directory.Exists(Local(path));
        }

        public bool FileExists(string path)
        {
            return File.Exists(Local(path));
        }

        public void CreateDirectory(string path)
        {
            string local = Local(path);
            if (!Directory.Exists(Path.GetDirectoryName(local)))
            {
                throw new RAPIException("Cannot create " + path);
            }
            Directory.CreateDirectory(local);
        }

        /// <summary>
        /// With createParents set the missing folders above path are made too.
        /// </summary>
        public void CreateDirectory(string path, bool createParents)
        {
            if (createParents)
            {
                Directory.CreateDirectory(Local(path));
            }
            else
            {
                CreateDirectory(path);
            }
        }

        public void Remove(string path)
        {
            string local = Local(path);
            if (Directory.Exists(local))
            {
                Directory.Delete(local, true);
            }
            else if (File.Exists(local))
            {
                File.Delete(local);
            }
            else
            {
                throw new RAPIException("Cannot remove " + path);
            }
        }

        public uint GetFileAttributes(string path)
        {
            string local = Local(path);
            if (!File.Exists(local) && !Directory.Exists(local))
            {
                throw new RAPIException("Cannot find " + path);
            }
            return (uint)File.GetAttributes(local);
        }

        private string ExistingFile(string path)
        {
            string local = Local(path);
            if (!File.Exists(local))
            {
                throw new RAPIException("Cannot find " + path);
            }
            return local;
        }

        public long GetDeviceFileSize(string path)
        {
            return new FileInfo(ExistingFile(path)).Length;
        }

        /// <summary>
        /// Reads the start of a device file into buffer and returns the bytes read.
        /// </summary>
        public int CopyFileToBuffer(string path, byte[] buffer)
        {
            using (FileStream input = File.OpenRead(ExistingFile(path)))
            {
                int read = 0;
                int n;
                while (read < buffer.Length && (n = input.Read(buffer, read, buffer.Length - read)) > 0)
                {
                    read += n;
                }
                return read;
            }
        }

        public void CopyFileToDevice(BackgroundWorker bw, string localFile, string remoteFile, bool overwrite, long totalSize, ref long transferred)
        {
            string target = Local(remoteFile);
            if (!overwrite && File.Exists(target))
            {
                throw new RAPIException(remoteFile + " already exists.");
            }
            Copy(bw, localFile, target, Path.GetFileName(localFile), totalSize, ref transferred);
        }

        public void CopyFileFromDevice(BackgroundWorker bw, string localFile, string remoteFile, bool overwrite, ref long transferred, long totalSize)
        {
            string source = ExistingFile(remoteFile);
            if (!overwrite && File.Exists(localFile))
            {
                throw new RAPIException(localFile + " already exists.");
            }
            Copy(bw, source, localFile, Path.GetFileName(source), totalSize, ref transferred);
        }

        /// <summary>
        /// Copies in chunks, raising RAPIProgress after each one and stopping when the worker is
        /// cancelled.
        /// </summary>
        private void Copy(BackgroundWorker bw, string source, string target, string name, long totalSize, ref long transferred)
        {
            try
            {
                using (FileStream input = File.OpenRead(source))
                using (FileStream output = File.Create(target))
                {
                    byte[] buffer = new byte[CopyChunk];
                    int n;
                    while ((n = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, n);
                        transferred += n;
                        if (RAPIProgress != null)
                        {
                            RAPIProgress(transferred, totalSize, name);
                        }
                        if (bw != null && bw.CancellationPending)
                        {
                            return;
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                throw new RAPIException("Cannot copy " + source + " to " + target, ex);
            }
        }
    }
}
