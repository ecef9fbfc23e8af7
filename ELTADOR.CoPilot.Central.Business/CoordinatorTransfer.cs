/*
 * Copies content items (maps, voices, themes, company files and applications) to the selected
 * memory target, and also backs up folders, restores them and gathers log files. Every copy
 * routine chooses between the device file manager (when the selected memory is MTP or ActiveSync)
 * and the desktop file system. It reads that choice from the shared MemoryOptions. Transfer starts
 * a BackgroundWorker that walks a list, builds a destination descriptor per item through
 * ContentDirector and copies it. Started and ended events are raised per item and per collection.
 * A running byte count is passed by ref so one progress total spans many files.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

using ELTADOR.Business;
using ELTADOR.Communication;
using ELTADOR.Utilities;

using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.CoPilot.FileManager;

namespace ELTADOR.CoPilot.Central.Business
{
    /// <summary>
    /// Singleton: the only instance is the static field below, reached through Instance.
    /// </summary>
    public sealed class CoordinatorTransfer
    {
        /// <summary>
        /// Built once per process, so the device progress subscription made in the constructor also
        /// happens at most once.
        /// </summary>
        private static readonly CoordinatorTransfer instance = new CoordinatorTransfer(); 

        /// <summary>
        /// Set by each Transfer call and read on the worker thread to find destination base paths.
        /// </summary>
        private DeviceContentManager _dcm;
        private MemoryOptions _mo;

        /// <summary>
        /// Replaced on every Transfer call, so CancelTransfer reaches only the most recently
        /// started worker.
        /// </summary>
        private BackgroundWorker _bw;
        /// <summary>
        /// Supplied by the caller of Transfer and signalled by the completion handlers so that a
        /// blocked caller resumes.
        /// </summary>
        private AutoResetEvent _are;

        public static CoordinatorTransfer Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Explicit static constructor to tell C# compiler 
        /// not to mark type as beforefieldinit 
        /// </summary>
        static CoordinatorTransfer()
        {
        }

        /// <summary>
        /// Prevent direct instantiation 
        /// Constructor is 'private' 
        /// </summary>
        private CoordinatorTransfer()
        {
            // MemoryOptions holds the selected memory and the device file manager; every
            // device-or-desktop decision below reads from it.
            _mo = MemoryOptions.Instance;

            // The subscription is attempted only here, so if DeviceFM is null when the singleton
            // is built, device progress is never forwarded to TransferProgress.
            if (_mo.DeviceFM != null)
            {
                _mo.DeviceFM.DeviceProgress += new DeviceProgressEventHandler(device_ProgressChanged);
            }
        }

        #region Properties

         
        /// <summary>
        /// Forwards to MemoryOptions, so the selection is shared with every other user of that
        /// object.
        /// </summary>
        public int SelectedIndex
        {
            get { return _mo.SelectedIndex; }
            set { _mo.SelectedIndex = value; }
        }

        /// <summary>
        /// Its MemoryType decides in each copy and size method whether the device or the desktop
        /// branch runs.
        /// </summary>
        public MemoryInfo SelectedMemory
        {
            get
            {
                return _mo.SelectedMemory;
            }
        }

        #endregion

        #region Publics

        /// <summary>
        /// Has the EventHandler shape so it can be wired directly to a UI event. Cancellation is
        /// only requested; the worker loop reads CancellationPending after each item finishes.
        /// </summary>
        public void CancelTransfer(object sender, EventArgs e)
        {
            if ((_bw != null) && (_bw.WorkerSupportsCancellation) && (_bw.IsBusy))
            {
                _bw.CancelAsync();
            }
        }

        /// <summary>
        /// Starts an asynchronous transfer of the list. When an AutoResetEvent is given, the
        /// calling thread blocks until bw_CollectionCompleted sets it.
        /// </summary>
        public void Transfer(ReadOnlyCollection<ContentData> list, DeviceContentManager dcm, AutoResetEvent are)
        {
            _bw = new BackgroundWorker();

            _bw.WorkerReportsProgress = true;
            _bw.WorkerSupportsCancellation = true;

            // DoWork runs on a pool thread, while ProgressChanged and RunWorkerCompleted are
            // raised through the worker's captured synchronization context.
            _bw.DoWork += new DoWorkEventHandler(bw_TransferCollection);
            _bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_CollectionCompleted);

            // Both fields are stored before RunWorkerAsync so that the worker and the completion
            // handler see this call's values.
            _dcm = dcm;
            _are = are;
            // The list becomes DoWorkEventArgs.Argument and is read back in bw_TransferCollection.
            _bw.RunWorkerAsync(list);

            if (are != null)
            {
                are.WaitOne();
            }
        }

        #endregion

        #region Private Methods

        private void bw_TransferCollection(object sender, DoWorkEventArgs e)
        {
            // Reports 0% before any copying. OnProgress is called directly here, so
            // TransferProgress handlers run on the worker thread.
            ProgressEventArgs pea = new ProgressEventArgs("Transferring...", string.Empty, 0);
            OnProgress(pea);

            OnTransferStarted(e);

            // Reused when each item is copied so the copy routines can report progress and observe
            // cancellation.
            BackgroundWorker bw = sender as BackgroundWorker;
            // A pool thread keeps the name of an earlier run, and a name can be set only once.
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = "Transfer";

            // If the argument is not this collection type, the method returns with no Result, and
            // completion then reports success with a null collection.
            ReadOnlyCollection<ContentData> cdList = e.Argument as ReadOnlyCollection<ContentData>;
            if (cdList == null) { return; }

            // The loop does not stop on cancellation. e.Cancel is overwritten after every item, so
            // the flag read after the last item decides whether completion reports Terminated.
            foreach (ContentData cd in cdList)
            {
                _transferContent(cd, bw);
                e.Cancel = bw.CancellationPending;
            }

            // The result is the input list itself, not the destination descriptors built for each
            // item.
            e.Result = cdList;
        }

        /// <summary>
        /// Derives the destination folder from the base path for the item's product type. It builds
        /// a descriptor for the destination and copies the source into it. When ContentDirector
        /// returns null, the item is skipped without any event.
        /// </summary>
        private void _transferContent(ContentData cd, BackgroundWorker worker)
        {
            ContentData ccd = null;
            // Base destination folder for this product type on the selected memory.
            string path = _dcm.GetContentBasePath(cd.ProductType); // can be "" regular path: destination! 

            switch (cd.ProductType)
            {
                
                // Map content is a directory. If the folder name differs from the region, the
                // destination becomes base\region, plus \revision when a MapDataContentData has
                // Revision > 0. Example: source folder "_CURRENT", region "EUR", revision 3 gives
                // base\EUR\3. If the folder is already named after the region, the base path is
                // used as is.
                case ProductType.Map: // Regional (_CURRENT or Version)
                    DirectoryInfo src = new DirectoryInfo(cd.Path);
                    // The cast requires Map content to implement IRegional. An
                    // InvalidCastException here ends the worker, and completion reports Error.
                    string region = ((IRegional)cd).Region;
                    if (src.Name != region)
                    {
                        path = Path.Combine(path, region);
                        if (((cd is MapDataContentData) && (((MapDataContentData)cd).Revision > 0)))
                        {
                            path = Path.Combine(path, ((MapDataContentData)cd).Revision.ToString());
                        }
                    }
                    // Creates the folder only on MTP or ActiveSync targets; see _ensureDirectory.
                    _ensureDirectory(path);

                    // This overload is given no region, so the region is copied onto the new
                    // descriptor after the null check.
                    ccd = ContentDirector.Instance.BuildContent(src.Name,
                        path, cd.Size, ProductType.Map);
                    if (ccd == null) { break; }
                    Common.LogMessage(string.Format("Begin transfer of '{0}' to '{1}'.", src.FullName, path));
                     
                    ((IRegional)ccd).Region = ((IRegional)cd).Region; 
                    CopyContent(src, ccd, cd.ProductId, worker);
                    
                    break;
                case ProductType.Voice:
                    // Voice content is a single file. The name of its grandparent folder is passed
                    // first, and the destination is base\file name.
                    FileInfo vf = new FileInfo(cd.Path); 

                    _ensureDirectory(path);
                    ccd = ContentDirector.Instance.BuildContent(vf.Directory.Parent.Name, cd.Name, 
                        Path.Combine(path, vf.Name), cd.Size, ProductType.Voice);
                    if (ccd == null) { break; }
                     
                    CopyContent(vf, ccd, cd.ProductId, worker);
                    break;
                case ProductType.Theme:
                    FileInfo tf = new FileInfo(cd.Path);

                    _ensureDirectory(path);
                    // Uses the source file's actual length rather than cd.Size, so the later size
                    // comparison in CopyContent is made against the real file.
                    ccd = ContentDirector.Instance.BuildContent(tf.Name, Path.Combine(path, tf.Name), tf.Length, ProductType.Theme);
                    if (ccd == null) { break; }
                    CopyContent(tf, ccd, cd.ProductId, worker);
                    break;
                case ProductType.Company:
                    FileInfo ccf = new FileInfo(cd.Path);

                    _ensureDirectory(path);
                    // Unlike voice and theme, the destination is the base folder itself, not
                    // combined with the file name. The region is then copied across as for maps.
                    ccd = ContentDirector.Instance.BuildContent(ccf.Name, path, ccf.Length, ProductType.Company);
                    if (ccd == null) { break; }
                    ((IRegional)ccd).Region = ((IRegional)cd).Region;
                    CopyContent(ccf, ccd, cd.ProductId, worker);
                    break;
                case ProductType.Application:
                    DirectoryInfo ad = new DirectoryInfo(cd.Path);

                    // An empty base path becomes the root "\". The case-insensitive replace then
                    // removes "copilot\" wherever it occurs. For example, "\Program
                    // Files\CoPilot\Apps" becomes "\Program Files\Apps". A trailing "CoPilot" with
                    // no backslash is left unchanged.
                    if (string.IsNullOrEmpty(path)) { path = "\\"; }

                    // The platform adds /CoPilot to the application path before calling register (Error) 
                    // so create the format the system provides
                    if (path.ToLower().Contains("copilot")) { path = Regex.Replace(path, @"copilot\\", "", RegexOptions.IgnoreCase); }
 
                    _ensureDirectory(path);
                    ccd = new ApplicationContentData(cd.Name,path,cd.Size);
                    if (ccd == null) { break; }
                    CopyContent( ad, ccd, cd.ProductId, worker);
                    break; 
                default:
                    // Thrown on the worker thread, so the remaining items are not processed and
                    // completion reports TaskState.Error.
                    throw new Exception("Transfer of this content type not yet implemented!");
            } 
        }
         
        /// <summary>
        /// Maps the worker outcome to a collection result: Error when an exception escaped DoWork
        /// (after logging it), Terminated when cancelled, otherwise the list. Error and Cancelled
        /// are checked first because reading Result in those states throws. The event is raised
        /// before the wait handle is set, so a blocked caller resumes only after handlers have run.
        /// </summary>
        private void bw_CollectionCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            TransferCollectionEventArgs args;
            if (e.Error != null)
            {
                Common.LogMessage(e.Error.Source + " " + e.Error.Message + " " + e.Error.StackTrace);
                args = new TransferCollectionEventArgs(null, TaskState.Error);
            }
            else if (e.Cancelled)
            {
                args = new TransferCollectionEventArgs(null, TaskState.Terminated);
            }
            else
            {
                args = new TransferCollectionEventArgs((ReadOnlyCollection<ContentData>)e.Result);
            }
            OnCollectionTransferEnded(args);

            if (_are != null)
            {
                _are.Set();
            }

            BackgroundWorker bw = sender as BackgroundWorker;
            // Each Transfer creates a new worker, so the finished one is disposed here.
            bw.Dispose();
        }

        /// <summary>
        /// Completion handler for a worker whose Result is a single ContentData. On error or
        /// cancellation it reports a null content with RefreshOption.None. It then signals the
        /// shared wait handle and disposes the worker, like bw_CollectionCompleted.
        /// </summary>
        private void bw_ContentCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ContentDataEventArgs args;
            if (e.Error != null)
            {
                Common.LogMessage(e.Error.Source + " " + e.Error.Message + " " + e.Error.StackTrace);
                 
                args = new ContentDataEventArgs(null, RefreshOption.None);
            }
            else if (e.Cancelled)
            {
                Trace.WriteLine("Canceled");
                args = new ContentDataEventArgs(null, RefreshOption.None);
            }
            else
            {
                Trace.WriteLine("Finished");
                args = new ContentDataEventArgs((ContentData)e.Result);
            }

            OnContentTransferEnded(args);

            if (_are != null)
            {
                _are.Set();
            }

            BackgroundWorker bw = sender as BackgroundWorker;
            bw.Dispose();
        }

        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int progress = e.ProgressPercentage;
            object userState = e.UserState;

            // UserState is cast to String, so a worker that reports any other non-null state
            // object causes an InvalidCastException here.
            ProgressEventArgs pea = new ProgressEventArgs("Transferring...", (String)userState, progress);
            OnProgress(pea); 
        }

        /// <summary>
        /// Converts a device byte count to a percentage. The values go through double because long
        /// division would truncate: 512 of 2048 gives 25 here, but 512/2048 as longs is 0.
        /// </summary>
        private void device_ProgressChanged(Int64 val, Int64 total, String name)
        {
            int progress = (int)((double)val / total * 100.0);

            ProgressEventArgs pea = new ProgressEventArgs("Transferring...", name, progress);
            OnProgress(pea);
        }

        /// <summary>
        /// Creates the destination folder on MTP or ActiveSync targets through the device file
        /// manager; on desktop targets nothing is created here.
        /// </summary>
        private void _ensureDirectory(string path)
        {
            if ((SelectedMemory.MemoryType == MemoryTypes.MTP)
                || (SelectedMemory.MemoryType == MemoryTypes.ActiveSync))
            {
                _mo.DeviceFM.EnsureDir(path);
            }
        }

        #endregion
         
        #region CD Coordinator Client should start the implementation
 
        /// <summary>
        /// Copies one file for a content item. It stamps the product id, raises
        /// ContentTransferStarted, copies, and raises ContentTransferEnded with the same args. The
        /// count starts at 0, so if cd.Size is 1000 and only 600 bytes are copied, Canceled is set.
        /// </summary>
        public void CopyContent(FileInfo file, ContentData cd, string productId, BackgroundWorker bw)
        {
            if (cd == null) { return; }

            long transferBytes;

            cd.ProductId = productId;
            long totalBytes = cd.Size;
            long progressBytes = GetFileSize(cd.Path);

            ContentDataEventArgs cdea = new ContentDataEventArgs(cd);
            OnContentTransferStarted(cdea);

            transferBytes = CopyContent(file, cd.Path, cd.Size, bw);

            if (cd.Size > transferBytes) { cdea.Canceled = true; }

            OnContentTransferEnded(cdea);
        }

        /// <summary>
        /// Directory counterpart of the file overload above, with the same events and the same
        /// shortfall rule against cd.Size.
        /// </summary>
        public void CopyContent(DirectoryInfo di, ContentData cd, string productId, BackgroundWorker bw)
        {
            if (cd == null) { return; }

            cd.ProductId = productId;
            long totalBytes = cd.Size;
            long progressBytes = GetDirectorySize(cd.Path);

            ContentDataEventArgs cdea = new ContentDataEventArgs(cd);
            OnContentTransferStarted(cdea);

            long transferBytes = CopyContentDirectory(di, cd.Path, cd.Size, bw);

            if (cd.Size > transferBytes) { cdea.Canceled = true; }

            OnContentTransferEnded(cdea);
        }

        public long CopyContent(FileInfo file, string destPath, long totalSize, BackgroundWorker bw)
        {
            return CopyContent(file, destPath, 0L, totalSize, bw);
        }

        /// <summary>
        /// The count starts at previouslyTransferred and is advanced by ref inside the copy call,
        /// so callers chain files into one running total. Exceptions are logged and rethrown, so
        /// inside Transfer they end the worker with Error. Only this method also treats a null
        /// SelectedMemory as desktop.
        /// </summary>
        public long CopyContent(FileInfo file, string destPath, long previouslyTransferred, long totalSize, BackgroundWorker bw)
        {
            long transferredSize = previouslyTransferred;

            try
            {
                if ((SelectedMemory != null)
                    && ((SelectedMemory.MemoryType == MemoryTypes.MTP)
                    || (SelectedMemory.MemoryType == MemoryTypes.ActiveSync)))
                {
                    _mo.DeviceFM.CopyFileToDevice(bw, file, destPath, totalSize, ref transferredSize);
                }
                else
                {
                    DesktopFileManager.CopyFile(bw, file, destPath, ref transferredSize, totalSize); 
                }
            }
            catch (System.Exception ex)
            {
                Common.LogMessage(ex.ToString());
                throw; 
            }
            return transferredSize;
        }

        public long CopyContentDirectory(DirectoryInfo source, string destPath, long totalSize, BackgroundWorker bw)
        {
            return CopyContentDirectory(source, destPath, 0L, totalSize, bw);
        }

        /// <summary>
        /// Same running-total scheme for a whole directory. There is no catch, so failures
        /// propagate unlogged.
        /// </summary>
        public long CopyContentDirectory(DirectoryInfo source, string destPath, long previouslyTransferred, long totalSize, BackgroundWorker bw)
        {
            long transferredSize = previouslyTransferred;

            if ((SelectedMemory.MemoryType == MemoryTypes.MTP)
                || (SelectedMemory.MemoryType == MemoryTypes.ActiveSync))
            {
                _mo.DeviceFM.CopyDirectoryToDevice(bw, source, destPath, true, totalSize, ref transferredSize);
            }
            else
            {
                DesktopFileManager.CopyDirectory(bw, source, destPath, ref transferredSize, totalSize);
            }
            return transferredSize;
        }

        /// <summary>
        /// Size of a folder on whichever target is selected.
        /// </summary>
        public long GetDirectorySize(string path)
        {
            long size = 0;
            if ((SelectedMemory.MemoryType == MemoryTypes.MTP)
                || (SelectedMemory.MemoryType == MemoryTypes.ActiveSync))
            {
                size = _mo.DeviceFM.GetDirectorySize(path);
            }
            else
            {
                size = DesktopFileManager.GetDirectorySize(path);
            }
            return size;
        }

        /// <summary>
        /// Returns 0 when the file does not exist on the selected target, rather than throwing.
        /// </summary>
        public long GetFileSize(string path)
        {
            long size = 0;
            if ((SelectedMemory.MemoryType == MemoryTypes.MTP)
                || (SelectedMemory.MemoryType == MemoryTypes.ActiveSync))
            {
                if (_mo.DeviceFM.FileExists(path))
                {
                    size = _mo.DeviceFM.GetFileSize(path);
                }
            }
            else
            {
                if (File.Exists(path))
                {
                    FileInfo sourceFile = new FileInfo(path);
                    size = sourceFile.Length;
                }
            }
            return size;
        }


        public long CopyContentDirectory(String sourcePath, DirectoryInfo dest, long totalSize, BackgroundWorker bw)
        {
            return CopyContentDirectory(sourcePath, dest, 0L, totalSize, bw);
        }

        /// <summary>
        /// Copies a source folder named by path into a local DirectoryInfo; the backup routines use
        /// it. On desktop, DirectoryInfo.ToString gives back the path the object was created with.
        /// </summary>
        public long CopyContentDirectory(String sourcePath, DirectoryInfo dest, long previouslyTransferred, long totalSize, BackgroundWorker bw)
        {
            long transferredSize = previouslyTransferred;
            if ((SelectedMemory.MemoryType == MemoryTypes.MTP)
                || (SelectedMemory.MemoryType == MemoryTypes.ActiveSync))
            {
                _mo.DeviceFM.CopyDirectory(bw, sourcePath, dest, true, ref transferredSize, totalSize);
            }
            else
            {
                DesktopFileManager.CopyDirectory(bw, new DirectoryInfo(sourcePath), dest.ToString(), ref transferredSize, totalSize);
            }
            return transferredSize;
        }

        /// <summary>
        /// Copies a content item from its stored path to a local file. It raises the same started
        /// and ended events and sets Canceled when fewer than cd.Size bytes arrive.
        /// </summary>
        public void CopyContentFrom(ContentData cd, FileInfo file, BackgroundWorker bw)
        {
                if (cd == null) { return; }

                ContentDataEventArgs cdea = new ContentDataEventArgs(cd, RefreshOption.None);
                OnContentTransferStarted(cdea);

                long transferBytes = CopyContentFrom(cd.Path, cd.Size, file, bw);

                if (cd.Size > transferBytes) { cdea.Canceled = true; }

                OnContentTransferEnded(cdea);
            }

        public long CopyContentFrom(String sourcePath, long totalSize, FileInfo file, BackgroundWorker bw)
        {
            return CopyContentFrom(sourcePath, 0L, totalSize, file, bw);
        }

        /// <summary>
        /// Unlike CopyContent, failures are not rethrown. They are logged, cancellation is
        /// requested on the worker, and the bytes counted so far are returned, so callers detect
        /// the shortfall by size.
        /// </summary>
        public long CopyContentFrom(String sourcePath, long previouslyTransferred, long totalSize, FileInfo file, BackgroundWorker bw)
        {
            long transferredSize = previouslyTransferred;
            try
            {
                if ((SelectedMemory.MemoryType == MemoryTypes.MTP)
                    || (SelectedMemory.MemoryType == MemoryTypes.ActiveSync))
                {
                    _mo.DeviceFM.CopyFileFromDevice(bw, sourcePath, file, ref transferredSize, totalSize);
                }
                else
                {
                    FileInfo sourceFile = new FileInfo(sourcePath);
                    DesktopFileManager.CopyFile(bw, sourceFile, file.FullName, ref transferredSize, totalSize);
                }
            }
            catch (RAPIException rapi)
            {
                Common.LogMessage(rapi.ToString());
                bw.CancelAsync();
            }
            catch (Exception ex)
            {
                Common.LogMessage(ex.ToString());
                bw.CancelAsync();
            }
            return transferredSize;
        }

        /// <summary>
        /// Mirrors an existing folder from the selected target under CentralBackupPath. The path
        /// root is stripped first because Path.Combine returns the second argument alone when it is
        /// rooted. Example: "C:\CoPilot" has root "C:\", so it is backed up to
        /// CentralBackupPath\CoPilot.
        /// </summary>
        public void BackupCoPilotDir(BackgroundWorker bw, String path, ref long transferredSize, long totalBackupSize)
        {
            bool doBackup = false;
            if ((SelectedMemory.MemoryType == MemoryTypes.MTP)
                || (SelectedMemory.MemoryType == MemoryTypes.ActiveSync))
            {
                if (_mo.DeviceFM.DirExists(path))
                {
                    doBackup = true;
                }
            }
            else
            {
                if (Directory.Exists(path))
                {
                    DirectoryInfo di = new DirectoryInfo(path);
                    doBackup = true;
                }
            }
            if (doBackup)
            {
                string root = Path.GetPathRoot(path);
                string remainder = path.Remove(0, root.Length);
                string backupPath = Path.Combine(CentralDataHelper.CentralBackupPath, remainder);

                DirectoryInfo dirTo = new DirectoryInfo(backupPath);

                transferredSize = CopyContentDirectory(path, dirTo, transferredSize, totalBackupSize, bw);
            }
        }

        /// <summary>
        /// Backs up only the files in a folder that match a filter. Files are joined to the folder
        /// by plain concatenation, so path must end with a separator: "C:\CoPilot\" + "a.log" gives
        /// the intended file. On desktop the root is replaced by a leading separator, so
        /// "C:\CoPilot\" becomes "\CoPilot\" under the backup base.
        /// </summary>
        public void BackupCoPilotDir(BackgroundWorker bw, String path, String filter, ref long transferredSize, long totalBackupSize)
        {
            // Either check may succeed, so a local folder is backed up even when the device target
            // is selected.
            if (Directory.Exists(path) || (_mo.DeviceFM != null && _mo.DeviceFM.DirExists(path)))
            {
                String backupPath = path;
                if (SelectedMemory.MemoryType == MemoryTypes.Desktop)
                {
                    backupPath = path.Replace(Path.GetPathRoot(path), "");
                    if (!backupPath.StartsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        backupPath = Path.DirectorySeparatorChar + backupPath;
                    }
                }
                // The backup folder is always local, whatever the selected memory type.
                if (!Directory.Exists(CentralDataHelper.CentralBackupPath + backupPath))
                {
                    Directory.CreateDirectory(CentralDataHelper.CentralBackupPath + backupPath);
                }

                if (SelectedMemory.MemoryType == MemoryTypes.Desktop)
                {
                    DirectoryInfo di = new DirectoryInfo(path);

                    if (di.Exists)
                    {
                        FileInfo[] files = di.GetFiles(filter);
                        foreach (FileInfo file in files)
                        {
                            transferredSize = CopyContentFrom(path + file.Name, transferredSize, totalBackupSize,
                                new FileInfo(CentralDataHelper.CentralBackupPath + backupPath + file.Name), bw);
                        }
                    }
                }
                else
                {
                    // The device file manager takes the folder and the wildcard as one pattern.
                    ReadOnlyCollection<FileInformation> files = _mo.DeviceFM.FindAllFiles(path + filter);

                    foreach (FileInformation file in files)
                    {
                        transferredSize = CopyContentFrom(path + file.FileName, transferredSize, totalBackupSize,
                            new FileInfo(CentralDataHelper.CentralBackupPath + backupPath + file.FileName), bw);
                    }
                }
            }
        }

        /// <summary>
        /// Collects non-empty *.log files, keyed by full path. The device is searched when a device
        /// file manager exists and the folder is found there; otherwise the local folder is used.
        /// Zero-length files are skipped both by their listed size and by the length of the content
        /// read.
        /// </summary>
        public Dictionary<String, byte[]> GetCoPilotLogFiles(String path)
        {
            Dictionary<String, byte[]> attachments = new Dictionary<String, byte[]>();
            String filter = "*.log";

            if ((_mo.DeviceFM != null) && (_mo.DeviceFM.DirExists(path)))
            {
                ReadOnlyCollection<FileInformation> files = _mo.DeviceFM.FindAllFiles(Path.Combine(path, filter));

                foreach (FileInformation file in files)
                {
                    if (file.FileSize != 0)
                    {
                        String filePath = Path.Combine(path, file.FileName);
                        byte[] attachment = _mo.DeviceFM.GetFileContent(filePath);
                        if (attachment.Length > 0)
                        {
                            attachments.Add(filePath, attachment);
                        }
                    }
                }
            }
            else
            {
                if (Directory.Exists(path))
                {
                    DirectoryInfo di = new DirectoryInfo(path);
                    if (di.Exists)
                    {
                        FileInfo[] files = di.GetFiles(filter);
                        foreach (FileInfo file in files)
                        {
                            if (file.Length != 0)
                            {
                                byte[] attachment = File.ReadAllBytes(file.FullName);
                                if (attachment.Length > 0)
                                {
                                    attachments.Add(file.FullName, attachment);
                                }
                            }
                        }

                    }
                }
            }

            return attachments;
        }

        public void RestoreCoPilotDir(BackgroundWorker bw, String localpath, String destpath, ref long transferredSize, long totalRestoreSize)
        {
            RestoreCoPilotDir(bw, localpath, String.Empty, destpath, ref transferredSize, totalRestoreSize);
        }

        /// <summary>
        /// Copies a local folder back to the selected target, creating the destination first. With
        /// an empty filter the whole directory is copied. Otherwise only matching top-level files
        /// are copied, joined as destpath + name, so destpath needs a trailing separator. Copy
        /// failures are rethrown by CopyContent.
        /// </summary>
        public void RestoreCoPilotDir(BackgroundWorker bw, String localpath, string filter, String destpath, ref long transferredSize, long totalRestoreSize)
        {
            // Nothing happens when the local source folder is missing.
            if (Directory.Exists(localpath))
            {
                if ((SelectedMemory.MemoryType == MemoryTypes.MTP)
                    || (SelectedMemory.MemoryType == MemoryTypes.ActiveSync))
                {
                    _mo.DeviceFM.EnsureDir(destpath);
                }
                else
                {
                    if (!Directory.Exists(destpath))
                    {
                        Directory.CreateDirectory(destpath);
                    }
                }

                DirectoryInfo dirFrom = new DirectoryInfo(localpath);
                if (!String.IsNullOrEmpty(filter))
                {
                    FileInfo[] files = dirFrom.GetFiles(filter);

                    foreach (FileInfo file in files)
                    {
                        transferredSize = CopyContent(file, destpath + file.Name, transferredSize, totalRestoreSize, bw);
                    }
                }
                else
                {
                    transferredSize = CopyContentDirectory(dirFrom, destpath, transferredSize, totalRestoreSize, bw);
                }
            }
        }

        #endregion     
         
        #region Events  

        /// <summary>
        /// Raised once per content item from the CopyContent and CopyContentFrom wrappers, on
        /// whichever thread calls them.
        /// </summary>
        public event EventHandler<ContentDataEventArgs> ContentTransferEnded;
        public event EventHandler<ContentDataEventArgs> ContentTransferStarted;

        private void OnContentTransferEnded(ContentDataEventArgs e)
        {
            // Timestamps are written to Trace so event order can be followed in the trace output.
            Trace.WriteLine(string.Format("{0}: OnContentTransferEnded", DateTime.Now.ToString()));
            if (ContentTransferEnded != null)
            {
                ContentTransferEnded(this, e);
            }
        }

        private void OnContentTransferStarted(ContentDataEventArgs e)
        {
            Trace.WriteLine(string.Format("{0}: OnContentTransferStarted", DateTime.Now.ToString()));
            if (ContentTransferStarted != null)
            {
                ContentTransferStarted(this, e);
            }
        }

        /// <summary>
        /// Both collection events are raised with a null sender rather than this instance.
        /// </summary>
        public event EventHandler CollectionTransferStarted;
        public event EventHandler<TransferCollectionEventArgs> CollectionTransferEnded;

        private void OnTransferStarted(EventArgs e)
        {
            Trace.WriteLine(string.Format("{0}: OnTransferStarted", DateTime.Now.ToString()));
            if (CollectionTransferStarted != null)
            {
                CollectionTransferStarted(null, e);
            }
        }

        private void OnCollectionTransferEnded(TransferCollectionEventArgs e)
        {
            Trace.WriteLine(string.Format("{0}: OnCollectionTransferEnded", DateTime.Now.ToString()));
            if (CollectionTransferEnded != null)
                CollectionTransferEnded(null, e);
        }

        // Allow a form to hook in to this event
        public event EventHandler<ProgressEventArgs> TransferProgress;

        /// <summary>
        /// Invokes handlers on the calling thread, which may be the worker thread or the thread of
        /// the device progress callback. A form handling TransferProgress has to marshal to its own
        /// thread.
        /// </summary>
        private void OnProgress(ProgressEventArgs e)
        {
            if (TransferProgress != null)
            {
                TransferProgress(null, e);
            }
        }

        #endregion 
    }
}
