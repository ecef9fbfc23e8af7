using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using System.ComponentModel;

using System.Management;

namespace ELTADOR.CoPilot.FileManager
{
    /// <summary>
    /// Watches disk drive instance events through WMI and raises DriveChanged; also holds static
    /// copy, size, clear and delete helpers.
    /// </summary>
    public class DesktopFileManager : IDisposable
    {
        #region WMI constants and variables

        // Select USB Events
        private const string TEXT_SELECT_DEVICECHANGE = "SELECT * FROM Win32_DeviceChangeEvent";
        private const string TEXT_SELECT_VOLUMECHANGE = "SELECT * FROM Win32_VolumeChangeEvent";
        private const string TEXT_SELECT_DISKCHANGE = "SELECT * FROM Win32_DiskDrive";

        private ManagementEventWatcher _diskWatcher;

        #endregion

        #region Constructor and Destructor

        public DesktopFileManager()
        {
            Start();
        }

        #endregion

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
                    Stop();
                }
            }

            _disposed = true;
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when a volume is added or removed
        /// </summary>
        public event EventHandler DriveChanged;

        #endregion

        #region WMI stuff

        // WMI stuff
        internal void Start()
        {
            try
            {
                ManagementScope mgmtScope = new ManagementScope("root\\CIMV2");
                mgmtScope.Options.EnablePrivileges = true;
                mgmtScope.Options.Impersonation = ImpersonationLevel.Impersonate;

                // Polls every 3 seconds for creation, deletion or modification of Win32_DiskDrive
                // instances, so a change can take up to that long to be noticed.
                WqlEventQuery scopeQuery =
                    new WqlEventQuery("__InstanceOperationEvent",
                    new TimeSpan(0, 0, 3), "TargetInstance ISA \"Win32_DiskDrive\"");

                _diskWatcher = new ManagementEventWatcher(mgmtScope, scopeQuery);
                _diskWatcher.EventArrived += new EventArrivedEventHandler(OnUsbEventArrived);
                _diskWatcher.Start();
            }
            catch (Exception)
            {
                Stop();
            }
        }

        internal void Stop()
        {
            // No watcher when WMI could not be reached (as under Mono).
            if (_diskWatcher == null)
                return;

            try
            {
                _diskWatcher.EventArrived -= new EventArrivedEventHandler(OnUsbEventArrived);
                _diskWatcher.Stop();
                _diskWatcher.Dispose();
            }
            catch(System.Runtime.InteropServices.InvalidComObjectException)
            {
            } 
        }

        public void OnUsbEventArrived(object sender, EventArrivedEventArgs e)
        {
            // Raised on the WMI callback thread, with the WMI event args passed on unchanged.
            EventHandler handler = DriveChanged;
            if (handler != null)
                handler(sender, e);
        }

        #endregion

        #region Copy Functions

        /// <summary>
        /// Copies in 3 MB chunks, adding each chunk to the shared transferedSize counter and
        /// reporting progress. Example: 6 MB done of 12 MB total reports 50. On cancel it returns
        /// with a partial destination and without restoring attributes.
        /// </summary>
        public static void CopyFile(BackgroundWorker bw, FileInfo file, string destPath,
            ref long transferedSize, long totalSize)
        {
            // Check if the Source file exists
            if (!file.Exists)
                throw new ArgumentException("Source does not exist.", "file");

            // Check if the Destination directory exists, If not create it.
            string destDir = Path.GetDirectoryName(destPath);
            // GetDirectoryName returns null for a root path, which makes Directory.Exists false
            // and CreateDirectory throw.
            if (!Directory.Exists(destDir))
                Directory.CreateDirectory(destDir);

            // Store the original file attributes
            FileAttributes attrOrig = file.Attributes;

            // If the Destination file exists, set it to normal
            if (File.Exists(destPath))
                File.SetAttributes(destPath, FileAttributes.Normal);

            // Open the Source for reading
            using (FileStream inputFile = file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Set the buffer size to 3meg
                int bufferSize = 3 * 1024 * 1024;

                // Define the buffer to read to
                byte[] buffer = new byte[bufferSize];

                // Read the source but make sure the buffer size is correct
                int bytesRead = inputFile.Read(buffer, 0, bufferSize);

                // Open the Destination for writing
                FileInfo fiDestination = new FileInfo(destPath);
                using (FileStream outputFile = fiDestination.Create())
                {
                    // Loop until all data has been read
                    while (bytesRead > 0)
                    {
                        // Increment the transferedSize
                        transferedSize += bytesRead;

                        // Write the buffer
                        outputFile.Write(buffer, 0, bytesRead);

                        // Read again
                        bytesRead = inputFile.Read(buffer, 0, bufferSize);

                        // Progress and cancellation are checked only after a chunk is written, so
                        // one more chunk may be copied after cancel. A totalSize of 0 makes the
                        // double division produce an out-of-range percent.
                        if (bw != null)
                        {
                            // Calculate the percent completed
                            int percent = (int)(((double)(transferedSize) / (double)(totalSize)) * 100);

                            // Let the form know
                            bw.ReportProgress(percent, fiDestination.Name);

                            // Check if the user has selected cancel
                            if (bw.CancellationPending)
                            {
                                // Reports 100 on cancel so a progress bar completes even though
                                // the copy stopped.
                                bw.ReportProgress(100, fiDestination.Name);
                                return;
                            }
                        }
                    }
                }
            }

            // Reset the file attributes
            File.SetAttributes(destPath, attrOrig);
        }

        /// <summary>
        /// Throws if destPath already exists, because overwrite is not allowed; a missing source is
        /// skipped silently.
        /// </summary>
        public static void CopyFile(string sourcePath, string destPath)
        {
            if(File.Exists(sourcePath))
                File.Copy(sourcePath, destPath);
        }

        // Copy Directory including subDirectories.
        public static void CopyDirectory(BackgroundWorker bw, DirectoryInfo sourceDir, string destPath,
            ref long transferedSize, long totalSize)
        {
            // Check if the Source Directory exists
            if (!sourceDir.Exists)
                throw new System.ArgumentException("Directory does not exist.", "sourceDir");

            // Create destination if it does not exist
            if (!Directory.Exists(destPath))
                Directory.CreateDirectory(destPath);

            // Get list of files in directory
            FileInfo[] files = sourceDir.GetFiles();
            string dest;
            FileAttributes attrOrig;
            foreach (FileInfo oldFile in files)
            {
                // Traslate destination path
                dest = Path.Combine(destPath, oldFile.Name);

                // Store original attributes
                attrOrig = oldFile.Attributes;
                // The source is set to Normal so it can be opened, and its original attributes
                // are put back once its copy ends, however it ends.
                oldFile.Attributes = FileAttributes.Normal;

                try
                {
                    // Check if user has canceled
                    if (bw != null && bw.CancellationPending)
                    {
                        bw.ReportProgress(100, oldFile.Name);
                        return;
                    }

                    // If the Destination file exists, set it to normal
                    if (File.Exists(dest))
                        File.SetAttributes(dest, FileAttributes.Normal);

                    // Copy the file
                    CopyFile(bw, oldFile, dest, ref transferedSize, totalSize);

                    // Check if user has canceled
                    if (bw != null)
                        if (bw.CancellationPending)
                            return;
                }
                catch (Exception ex)
                {
                    // Any failure, including the ArgumentException from the inner copy, is wrapped
                    // with the destination path; the copy stops at the first failing file.
                    throw new FileManagerException("Cannot copy file to " + dest, ex);
                }
                finally
                {
                    oldFile.Attributes = attrOrig;
                }

                // Reset attributes
                File.SetAttributes(dest, attrOrig);
            }

            // Get all subdirectories
            DirectoryInfo[] subDirs = sourceDir.GetDirectories();
            foreach (DirectoryInfo clsDirectory in subDirs)
            {
                // Check if user has canceled
                if (bw != null)
                    if (bw.CancellationPending)
                    {
                        bw.ReportProgress(100, clsDirectory.Name);
                        return;
                    }
                // Recursion: copy all subdirectories
                CopyDirectory(bw, clsDirectory, Path.Combine(destPath, clsDirectory.Name),
                    ref transferedSize, totalSize);
            }

            DirectoryInfo destDir = new DirectoryInfo(destPath);
            // A drive root's attributes are left alone; only non-root folders take the source
            // folder's attributes, applied after their contents are copied.
            if (destDir.Root.Name != destPath)
                destDir.Attributes = sourceDir.Attributes;
        }

        // ref: http://msdn.microsoft.com/en-us/library/cc148994.aspx
        // SAMPLE: Copying a Complete Directory Structure
        public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            // Overwrites existing files, with no progress and no cancellation.
            if (!Directory.Exists(target.FullName))
            {
                Directory.CreateDirectory(target.FullName);
            }

            // Copy each file into it's new directory.
            foreach (FileInfo fi in source.GetFiles())
            {
                Console.WriteLine(@"Copying {0}\{1}", target.FullName, fi.Name);
                fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
            }

            // Copy each subdirectory using recursion.
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                DirectoryInfo nextTargetSubDir =
                    target.CreateSubdirectory(diSourceSubDir.Name);
                CopyAll(diSourceSubDir, nextTargetSubDir);
            }
        }
        #endregion

        #region Remove Functions

        /// <summary>
        /// Recursive total of file lengths in bytes; a missing directory counts as 0. Access errors
        /// from GetFiles or GetDirectories propagate.
        /// </summary>
        public static long GetDirectorySize(DirectoryInfo di)
        {
            long size = 0;
            if (di.Exists)
            {
                FileInfo[] fileInfo = di.GetFiles();

                foreach (FileInfo fi in fileInfo)
                    size += fi.Length;

                DirectoryInfo[] dirInfo = di.GetDirectories();
                foreach (DirectoryInfo dir in dirInfo)
                    size += GetDirectorySize(dir);
            }

            return size;
        }
        
        /// <summary>
        /// Get the directory size for the specified path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns>Returns the total directory size in bytes</returns>
        public static long GetDirectorySize(string path)
        {
            long size = 0;
            if (Directory.Exists(path))
            {
                size = GetDirectorySize(new DirectoryInfo(path));
            }

            return size;
        }

        public static void RemoveDirectory(string path)
        {
            // Get all folders
            DirectoryInfo di = new DirectoryInfo(path);
            if (di.Exists)
            {
                // Clears read-only on the folder so Delete succeeds. Files go before subfolders,
                // and the folder itself goes last because Delete needs it empty.
                di.Attributes = FileAttributes.Normal;
                DirectoryInfo[] subfolders = di.GetDirectories();

                // Get all files
                FileInfo[] subfiles = di.GetFiles();

                // Remove all files
                foreach (FileInfo fi in subfiles)
                {
                    fi.Attributes = FileAttributes.Normal;
                    fi.Delete();
                }

                // Remove sub directory
                foreach (DirectoryInfo dir in subfolders)
                {
                    RemoveDirectory(dir.FullName);
                }

                // Remove directory
                di.Delete();
            }
        }
        
        public static void ClearDirectory(string path)
        {
            // Get all folders
            DirectoryInfo di = new DirectoryInfo(path);
            if (di.Exists)
            {
                // Both listings are taken before anything is deleted. Unlike RemoveDirectory, the
                // folder itself stays.
                DirectoryInfo[] subfolders = di.GetDirectories();

                // Get all files
                FileInfo[] subfiles = di.GetFiles();

                // Remove sub directories
                foreach (DirectoryInfo dir in subfolders)
                {
                    RemoveDirectory(dir.FullName);
                }

                // Remove all files
                foreach (FileInfo fi in subfiles)
                {
                    fi.Attributes = FileAttributes.Normal;
                    fi.Delete();
                }

            }
        }

        public static void RemoveFile(string path)
        {
            if (File.Exists(path))
            {
                File.SetAttributes(path, FileAttributes.Normal);
            }

            // Deleting a missing file does nothing; the attribute reset just keeps read-only files
            // from failing.
            File.Delete(path);
        }

        #endregion

        public static string GetSystemInfo()
        {
            StringBuilder sb = new StringBuilder();

            // Any WMI failure ends collection, returning whatever was gathered so far, possibly an
            // empty string.
            try
            {
                string[] keys = new string[] { "Win32_OperatingSystem", "Win32_Processor", "Win32_ComputerSystem" };
                PropertyDataCollection props;

                // Get the Win32 Operating System infoemation
                foreach (string key in keys)
                {
                    ManagementObjectSearcher sys = new ManagementObjectSearcher("SELECT * FROM " + key);
                    foreach (ManagementObject o in sys.Get())
                    {
                        props = o.Properties;

                        switch (key)
                        {
                            case "Win32_OperatingSystem":
                                // The values are joined as HTML line breaks. A null property such
                                // as CSDVersion is shown as empty.
                                sb.AppendFormat("<br>Operating System: {0}", Convert.ToString(props["Caption"].Value).Trim());
                                sb.AppendFormat("<br>Service Pack: {0}", Convert.ToString(props["CSDVersion"].Value).Trim());
                                sb.AppendFormat("<br>Version: {0}", Convert.ToString(props["Version"].Value).Trim());
                                break;

                            case "Win32_Processor":
                                sb.AppendFormat("<br>Name: {0}", Convert.ToString(props["Name"].Value).Trim());
                                break;

                            case "Win32_ComputerSystem":
                                sb.AppendFormat("<br>Manufacturer: {0}", Convert.ToString(props["Manufacturer"].Value).Trim());
                                sb.AppendFormat("<br>Model: {0}", Convert.ToString(props["Model"].Value).Trim());
                                sb.AppendFormat("<br>Total RAM: {0}", Convert.ToString(props["TotalPhysicalMemory"].Value).Trim());
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return sb.ToString();
        }
    }
}
