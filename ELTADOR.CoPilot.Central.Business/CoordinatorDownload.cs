#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.CompilerServices;

using ELTADOR.CoPilot.DataUtilities;
using ELTADOR.Net;
using ELTADOR.Business;
using ELTADOR.Interop;
using ELTADOR.Utilities;
using ELTADOR.CoPilot.Central.Business.Content;

using ICSharp = ICSharpCode.SharpZipLib;

#endregion

namespace ELTADOR.CoPilot.Central.Business
{
	/// <summary>
	/// Runs one download or one batch at a time on a BackgroundWorker, unpacks PDS and XPDS
	/// packages or runs self-extracting executables, and forwards the update manager's and
	/// updater's events. Completion events and the optional wait lock are shared by both kinds of
	/// download.
	/// </summary>
	public class CoordinatorDownload : IDisposable
    {
        #region Constants

        // process to check for updates to ELTADOR.CoPilot.Central.exe via ELTADOR.Updater.exe
        const string ELTADOR_UPDATER = @"eltador.updater";
        #endregion

        #region object members

        private CoPilotUpdateManager _updatesInfo;
        private UpdaterUtility _updaterUtility;

        public event EventHandler UpdatesQueryStarted
        {
            add { _updatesInfo.UpdatesQueryStarted += value; }
            remove { _updatesInfo.UpdatesQueryStarted -= value; }
        }
        
        public event EventHandler<UpdateCollectionEventArgs> UpdatesQueryEnded
        {
            add { _updatesInfo.UpdatesQueryEnded += value; }
            remove { _updatesInfo.UpdatesQueryEnded -= value; }
        }

        public event EventHandler UpdaterQueryStarted
        {
            add { _updaterUtility.UpdaterStarted += value; }
            remove { _updaterUtility.UpdaterStarted -= value; }
        }

        public event EventHandler UpdaterQueryEnded
        {
            add { _updaterUtility.UpdaterExited += value; }
            remove { _updaterUtility.UpdaterExited -= value; }
        }

        #endregion

        #region Fields

        private int _waitSeconds = 60;
        private AutoResetEvent _are;
        private BackgroundWorker _bw;
        private FileDownloadManager _fdm;
        private FPTRProgessCallback _cbPDSProgress;

        #endregion

        #region Ctors

        /// <summary>
        /// Instantiate a new CoordinatorDownload instance; self-extracting downloads are
        ///     waited on for at most the passed in number of seconds
        /// </summary>
        /// <param name="waitPeriod"></param>
        public CoordinatorDownload(int waitPeriod)
		{
            _updatesInfo = new CoPilotUpdateManager();
            _updaterUtility = new UpdaterUtility();
            // For example, StartupPath\eltador.updater.exe.
            _updaterUtility.Path = Application.StartupPath + Path.DirectorySeparatorChar + ELTADOR_UPDATER + ".exe";
            _updaterUtility.Version = Application.ProductVersion;

            // Gives _bw a value before any download. It has no handlers and no cancellation
            // support, so CancelDownload does nothing until a download starts.
            _bw = new BackgroundWorker();
            _waitSeconds = waitPeriod;
            _fdm = new FileDownloadManager(Common.ApplicationDataDirectory); 
            _fdm.ErrorLog = Common.LogFilePath;
            _cbPDSProgress = new FPTRProgessCallback(_unpackProgressCallback);
        }

        #endregion

        #region CPilot Updater Control and Event Support Routines

        /// <summary>
        /// Launch the ELTADOR.Updater module to check for updates to this application.
        /// </summary>
        public void CheckForCentralUpdates()
        {
            
            Trace.WriteLine(string.Format("{0}: CoordinatorDownload.CheckForCentralUpdates().", DateTime.Now.ToString()));

            // A worker of its own: the download worker in _bw carries the download handlers.
            _updaterUtility.RunCentralUpdater(new BackgroundWorker());
        }
       
        public void UpdatesListRequested(object sender, UpdateListRequestEventArgs e)
        {
            _updatesInfo.GetAvailableContent(e.Enabled, e.AccountId, e.ShowPrevious);
        }

        public void CancelDownload(object sender, EventArgs e)
        {
            // Only workers created by Download support cancellation.
            if (_bw.WorkerSupportsCancellation && _bw.IsBusy) 
            {
                _bw.CancelAsync(); 
            }
        }

        public void Download(object sender, DownloadCollectionEventArgs e)
        {
            DownloadCollection collection = e.DCollection;
            if (collection != null && collection.Count > 0)
            {
                Download(collection);
            }
        }

        /// <summary>
        /// Download an array of one or more(one normal) Download items; this one does not use a wait lock
        /// </summary>
        /// <param name="collection"></param>
        public void Download(DownloadCollection collection)
        {
            Download(collection, null);
        }

        /// <summary>
        /// Download a collection, optionally using a user created wait lock
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="are"></param>
        public void Download(DownloadCollection collection, AutoResetEvent are)
        {
            try
            {
                // Each call makes a new worker. The completion handler disposes it. CancelDownload
                // and the unpack callback only reach the most recent worker.
                _bw = new BackgroundWorker();
                _bw.WorkerReportsProgress = true;
                _bw.WorkerSupportsCancellation = true;
                _bw.DoWork += new DoWorkEventHandler(bw_DoBatchWork);
                _bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
                _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_BatchCompleted);

                // Raised before the worker starts, so listeners see Begin before any progress or
                // end event.
                OnBatchDownloadBegin(collection);
                // Stored before RunWorkerAsync so the completion handler can set it.
                _are = are;
                _bw.RunWorkerAsync(collection);
                // Blocks the calling thread until the completion handler sets the lock.
                if (are != null) { are.WaitOne(); } // when caller passes a wait lock they want the method to remain open                                             
            }
            catch (Exception ex)
            {
                // Failures in this overload are logged and swallowed. The single-item overload
                // lets them propagate.
                Common.LogMessage(ex.Message + " " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Download an asset, optionally using a user created wait lock 
        /// </summary>
        /// <param name="item"></param>
        /// <param name="are"></param>
        public void Download(Download item, AutoResetEvent are)
        {
            _bw = new BackgroundWorker();
            _bw.WorkerReportsProgress = true;
            _bw.WorkerSupportsCancellation = true;
            _bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            _bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_Completed); 

            OnDownloadBegin(item);
            _are = are;
            _bw.RunWorkerAsync(item);
            if (are != null) { are.WaitOne(); } // when caller passes a wait lock they want the method to remain open
        }

        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // DoDownload's result must be a StoreDownload. Otherwise the cast throws and the
            // failure reaches bw_Completed as e.Error.
            StoreDownload item = (StoreDownload)_fdm.DoDownload(worker, e);

            if (item.DownloadSuccessful)
            {
                item.ExtractDirectory = item.TargetDirectory;

                // Contains rather than EndsWith, so a query string after the extension still
                // matches. ".XPDS" does not contain ".PDS", which is why both tests are needed. A
                // name that matches both PDS and EXE takes the PDS path.
                if (item.FileName.ToUpperInvariant().Contains(".PDS") || 
                    item.FileName.ToUpperInvariant().Contains(".XPDS"))
                {
                    // Other PDS product types are marked extracted without unpacking.
                    if (item.ProductType == ProductType.Tour || // 3
                        item.ProductType == ProductType.Subscription) // EUR data db updates are udpated as ST files, IE Tour type PDS                       
                    {
                        _unpackPDS(item);
                    }
                    else
                    {
                        item.ExtractSuccessful = true;
                    }
                }
                else if (item.FileName.ToUpperInvariant().Contains(".EXE"))
                {
                    _doSelfExtraction(item);
                }
                else
                {
                    item.ExtractSuccessful = true;
                }
            }
            // The item is returned even when the download failed, with DownloadSuccessful false.
            e.Result = item;
        }

        /// <summary>
        /// The assumption here is that otherwise downloaded files are self extracting executables such as the 
        ///     PDS manager and the CoPilot Updater.
        /// Method will wait for the executabe to close on its own and will set the extraction result accordingly.
        /// </summary>
        private void _doSelfExtraction(StoreDownload item)
        {
            item.ExtractSuccessful = false;
            // Unlike _unpackPDS, a missing file or target directory returns quietly with
            // ExtractSuccessful false.
            if (!File.Exists(item.ZipFilePath) || string.IsNullOrEmpty(item.TargetDirectory))
            {
                return;
            }

            // if CoPilot.Updater is already running, skip executing the incoming version -
            //  this could happen if intermittent communications causes CDM to miss the return
            //  of an initial call that resulted in downloading the file that is now running
            if (Equals(item.ProductType, ProductType.CentralUpdater))
            {
                try
                {
                    // GetProcessesByName takes the name without ".exe", which is why the constant
                    // has no extension. When the updater is found running, ExtractSuccessful stays
                    // false.
                    Process[] myProcess = Process.GetProcessesByName(ELTADOR_UPDATER);
                    if (myProcess != null && myProcess.Length > 0)
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Common.LogMessage(ex.Message + GlobalResources.Process_Access_Error + ex.StackTrace);
                    throw;
                }
            }

            Process selfExtractor = Process.Start(item.ZipFilePath);
            try
            {
                // The wait is in milliseconds, so 60 seconds becomes 60000. Success means the
                // process exited within that time. The exit code is not checked. Close releases
                // the handle without ending a process that is still running.
                item.ExtractSuccessful = selfExtractor.WaitForExit(_waitSeconds * 1000);
                selfExtractor.Close();
            }
            catch (Exception ex)
            {
                Common.LogMessage(ex.Message + GlobalResources.Process_Access_Error + ex.StackTrace);
                selfExtractor.Close();
                throw;
            }
            item.ExtractDirectory = item.TargetDirectory;
        }

        void bw_DoBatchWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            DownloadCollection collection = _fdm.DownloadBatch(worker, e);
            e.Result = collection;
        }

        private int _stepsDone;
        private int _totalSteps;
        /// <summary>
        /// Progress callback from the native unpacker. Returning 1 from CheckCancellation asks it
        /// to stop. The empty catch keeps exceptions from reaching native code, and any callback
        /// that throws returns 0.
        /// </summary>
        private int _unpackProgressCallback(IntPtr fVal, IntPtr val, string msg)
        {
            int result = 0;
            int percent = 0;

            try
            {
                Callback cb = (Callback)(int)fVal;
                switch (cb)
                {
                    case Callback.StepIt:  // msg = SET_STEPS, val = steps
                        _stepsDone += (int)val;
                        if (_totalSteps > 0)
                        {
                            // This is integer truncation after scaling. For example, 30 of 120
                            // steps gives 25. No progress is reported until SendSteps has set a
                            // total above zero.
                            percent = (int)(((double)_stepsDone / (double)_totalSteps) * 100);
                            OnDownloadProgress(GlobalResources.EventArgs_Extracting, string.Empty, percent);
                            Trace.WriteLine(string.Format("{0}: Unpack - Increment at {1}", DateTime.Now.ToString(), percent));
                        }
                        break;

                    case Callback.SendSteps:  // msg = SET_STEPS, val = steps
                        _totalSteps = (int)val;
                        Trace.WriteLine(string.Format("{0}: Unpack - Set Number of Steps", DateTime.Now.ToString()));
                        break;

                    case Callback.CheckCancellation:
                        // _bw is the current worker, so CancelDownload also stops an unpack that
                        // is in progress.
                        if (_bw.CancellationPending) { result = 1; }
                        break;

                    case Callback.ResetPosition:
                        _stepsDone = 0;
                        OnDownloadProgress(GlobalResources.EventArgs_Extracting, string.Empty, 0);
                        Trace.WriteLine(string.Format("{0}: Unpack - Reset Position", DateTime.Now.ToString()));
                        break;

                    case Callback.SetPosition:  // not supported in CoPilot7
                        break;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        private void _unpackPDS(StoreDownload item)
        {
            OnDownloadProgress(GlobalResources.EventArgs_Extracting, string.Empty, 0);

            item.ExtractSuccessful = false;
            // Strips a query string, so "x.pds?a=1" becomes "x.pds". The check is case-sensitive
            // and only matches lowercase extensions.
            if (item.FileName.Contains(".pds?") || item.FileName.Contains(".xpds?"))
            {
                item.FileName = item.FileName.Substring(0, item.FileName.IndexOf('?'));
            }
            item.ZipFilePath = Path.Combine(item.TargetDirectory, item.FileName);
            if (!File.Exists(item.ZipFilePath) || string.IsNullOrEmpty(item.TargetDirectory))
            {
                // Thrown on the worker thread, it arrives in bw_Completed as e.Error and is
                // reported as TaskState.Error.
                throw new ArgumentException(string.Format("File {0} not found in extract directory", item.ZipFilePath));
            }
            FileInfo fm = new FileInfo(item.ZipFilePath);
            // The name is expected in the form x.region-disk.ext. For example, "a.b-c.pds" gives
            // region "b" and disk "c". A name without a dot fails here. A missing dash only fails
            // once regsplit[1] is read after unpacking.
            string[] mname = fm.Name.Split(new char[] { '.' });
            string[] regsplit = mname[1].Split(new char[] { '-' });

            string outputDir = string.Empty;
            // Taken before unpacking, so directories the unpack creates have a later CreationTime.
            DateTime downloadStamp = DateTime.Now;
            
            bool dirCreated = false;
            bool isXpds = item.FileName.Contains(".xpds");
            if (isXpds)
            {
                // kept as historical legacy, turns out earlier version of eltador.ziphandler will crash without this
                Config.Config_SetIntVal("Data", "CurrentRevision", FootprintReader.Instance.CurrentDataRevision);

                // get the directory name as cpilot5
                outputDir = string.Format("{0}\\{1}\\", item.TargetDirectory, regsplit[0]);
                // True when the region directory does not exist yet. In that case the unpack makes
                // it fresh and no revision subfolder search is needed.
                dirCreated = !Directory.Exists(outputDir);
            }
            if (Packer.UnPackPDS(item.ZipFilePath, item.TargetDirectory, _cbPDSProgress))
            {
                OnDownloadProgress(GlobalResources.EventArgs_Extracting, string.Empty, 100);

                outputDir = string.Format("{0}\\{1}\\{2}", item.TargetDirectory, regsplit[0], regsplit[1]);
                if (isXpds)
                {
                    outputDir = string.Format("{0}\\{1}\\", item.TargetDirectory, regsplit[0]);
                    if (!dirCreated)
                    {
                        // Only when the region directory already existed. It looks under
                        // region\CurrentDataRevision for a folder created after downloadStamp.
                        DirectoryInfo child = _getDirectoryDeltaPostExtract(downloadStamp, outputDir, FootprintReader.Instance.CurrentDataRevision);
                        if (child != null)
                        {
                            outputDir = child.FullName;
                        }
                    }
                }

                if (Directory.Exists(outputDir))
                {
                    item.ExtractDirectory = outputDir;
                    item.ExtractSuccessful = true;
                }
                else
                {
                    // pdsunpacker may not get correct name, disk MAY not be in mapped list
                    string regionRoot = string.Format("{0}\\{1}", item.TargetDirectory, regsplit[0]);
                    string actualName = _findExtractDirName(regionRoot, regsplit[1]);
                    outputDir = string.Format("{0}\\{1}\\{2}", item.TargetDirectory, regsplit[0], actualName);
                    if (Directory.Exists(outputDir))
                    {
                        item.ExtractDirectory = outputDir;
                        item.ExtractSuccessful = true;
                    }
                    else
                    {
                        Common.LogMessage(string.Format("Unable to find output directory {0} after extract.", outputDir));
                    }
                }
                // The package is deleted whenever UnPackPDS succeeds, even if no output directory
                // was found. When the unpack fails, the file stays and ExtractSuccessful stays
                // false.
                File.Delete(item.ZipFilePath);
            }
        }

        /// <summary>
        /// Birdseye is a special return for North America ST2 scenario only. Here there are multiple disks,
        /// but the directory names are not returned by the GUID service as were are returning in version cpilot30.
        /// </summary>
        /// <param name="regionDir"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private string _findExtractDirName(string regionDir, string name)
        {
            // The requested name comes back unchanged when the region directory is missing or
            // nothing matches.
            string name_on_disk = name;
            DirectoryInfo info = new DirectoryInfo(regionDir); 
            if (info.Exists)
            {
                DirectoryInfo[] dirs = info.GetDirectories();

                // birdseye has no separate directories
                if (name == "base")
                {
                    // name_on_disk was captured before this rewrite, so an unmatched "base" is
                    // still returned as "base".
                    name = "1";
                }

                string displayName;
                foreach (DirectoryInfo dir in dirs)
                {
                    displayName = dir.Name;
                    // Directory names are normalized before comparing: spaces removed, "+" becomes
                    // "%2b", "&amp;" becomes "%26amp%3b", dots removed. For example, "A + B"
                    // becomes "A%2bB". The comparison is case-sensitive.
                    if (displayName.Replace(" ", "").Replace(@"+", @"%2b").Replace(@"&amp;", @"%26amp%3b").Replace(".", "").Trim() == name)
                    {
                        name_on_disk = displayName;
                        break;
                    }
                }
            }
            return name_on_disk;
        }

        void bw_BatchCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DownloadCollectionEventArgs eventArgs;
            // Error is checked before Result is read, because RunWorkerCompletedEventArgs.Result
            // throws when Error is set.
            if (e.Error != null)
            {
                Common.LogMessage(e.Error.Source + " " + e.Error.Message + " " + e.Error.StackTrace);
                // Error and cancellation carry a null collection, so listeners must check the
                // state before using it.
                eventArgs = new DownloadCollectionEventArgs(null, TaskState.Error);
            }
            else if (e.Cancelled)
            {
                eventArgs = new DownloadCollectionEventArgs(null, TaskState.Canceled);
            }
            else
            {
				// Only on success. Every top-level file in the download directory is deleted,
				// while subdirectories are kept. On error or cancellation the files remain.
				string downloadDir = System.IO.Path.Combine(Common.ApplicationDataDirectory, CentralDataHelper.DOWNLOAD_DIR);

				if (System.IO.Directory.Exists(downloadDir))
				{
					string[] files = System.IO.Directory.GetFiles(downloadDir);
					foreach (string file in files)
					{
						if (System.IO.File.Exists(file))
						{
							System.IO.File.Delete(file);
						}
					}
				}

                // Only reached when there was no error and no cancellation, so the worker's Result
                // is readable here.
                DownloadCollection collection = (DownloadCollection)e.Result;
                eventArgs = new DownloadCollectionEventArgs(collection);
            }
            OnBatchDownloadEnded(eventArgs);
            // Set only after the ended event has been raised, so a caller blocked in Download
            // resumes after the listeners have run.
            if (_are != null) { _are.Set(); } // wait lock setting - caller has requested it and its still waiting....
            // This disposes the worker that finished. _bw may still point to the same worker,
            // which Dispose() will dispose again.
            BackgroundWorker worker = sender as BackgroundWorker; // ADDED TO REDUCE NUMBER OF HANDLES
            worker.Dispose(); // ADDED TO REDUCE NUMBER OF HANDLES
        }

        void bw_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            DownloadEventArgs eventArgs;
            if (e.Error != null)
            {
                Common.LogMessage(e.Error.Source + " " + e.Error.Message + " " + e.Error.StackTrace);
                eventArgs = new DownloadEventArgs(null, TaskState.Error);
            }
            else if (e.Cancelled)
            {
                eventArgs = new DownloadEventArgs(null, TaskState.Canceled);
            }
            else
            {
				string downloadDir = System.IO.Path.Combine(Common.ApplicationDataDirectory, CentralDataHelper.DOWNLOAD_DIR);

                if (System.IO.Directory.Exists(downloadDir)) {
                    string[] files = System.IO.Directory.GetFiles(downloadDir);
                    foreach (string file in files)
					{
						if (System.IO.File.Exists(file))
						{
							System.IO.File.Delete(file);
						}
					}
                }

                Download download = (Download)e.Result;
                eventArgs = new DownloadEventArgs(download);
            }

            OnDownloadEnded(eventArgs);

            if (_are != null) { _are.Set(); } // wait lock setting - caller has requested it and its still waiting....
            BackgroundWorker worker = sender as BackgroundWorker; // ADDED TO REDUCE NUMBER OF HANDLES
            worker.Dispose(); // ADDED TO REDUCE NUMBER OF HANDLES
        }

        void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int percent = e.ProgressPercentage;
            object userState = e.UserState;

            string process = GlobalResources.AssetDownload_Msg_Downloading;
            string filename = string.Empty;
            // UserState must be exactly object[] holding {process, filename}, or a string. Any
            // other type fails the cast.
            if (userState != null && userState.GetType() == typeof(object[]))
            {
                object[] messages = (object[])userState;
                process = (string)messages[0];
                filename = (string)messages[1];
            }
            else
            {
                filename = (string)userState;
            }

            OnDownloadProgress(process, filename, percent);
        }

		#endregion

		#region Consumer Methods

        // Accept an event from the Consumer instance and use it to drive a call to UpdatesInfo.GetAvailableContent()
        public void ConsumeDeviceChanged(object sender, CoordinatorContentEventArgs e)
        {
            _updatesInfo.GetAvailableContent(e.FootprintAcquired, e.AccountId, e.ShowPreviousDownloads);
        }

        // Accept an event from the Consumer instance and use it to notify CoPilot.Central of the completed transfer so the Picker can be updated
        public void ConsumeTransferEnded(object sender, TransferCollectionEventArgs e)
        {
            // Only completed transfers with content notify the update manager.
            if (e.State == TaskState.Completed && e.ContentCollection != null)
            {
                List<string> contentIds = new List<string>();
                foreach (ContentData data in e.ContentCollection)
                {
                    contentIds.Add(data.ProductId);
                }

                string updateIds = _updatesInfo.UpdatesDownloaded(contentIds.ToArray());
                OnUpdatesTransferred(updateIds);
            }
        }

        #endregion

        #region Unzip Support Methods

        /// <summary>
        /// Initial solution was to search for the directory that had the greatest extraction timestamp, however,
        ///     that assumes we are changing and downloading data to the exact same path. A later fix actually changed
        ///     the data locations so that in order to change data versions you actually had a different download path. 
        ///     So we really want to pick the largest sub-folder in the targetDirectory that complies with the newly arriving
        ///     revision name.
        /// </summary>
        /// <param name="snapshot"></param>
        /// <param name="directory"></param>
        /// <returns></returns>
        private DirectoryInfo _getDirectoryDeltaPostExtract(DateTime snapshot, string directory, int revision)
        {
            DirectoryInfo result = null;

            // Returns the first child in GetDirectories order that was created after snapshot, not
            // the newest one. Returns null when the revision folder is missing or no child
            // qualifies.
            string revisionDir = Path.Combine(directory, revision.ToString());
            DirectoryInfo parent = new DirectoryInfo(revisionDir);
            if (parent.Exists)
            {
                DirectoryInfo[] children = parent.GetDirectories();
                foreach (DirectoryInfo child in children)
                {
                    if (child.CreationTime > snapshot)
                    {
                        result = child;
                        break; // in which case result will be the path we are looking for; no need to iterate through others...
                    }
                }
            }
            return result;
        }

        #endregion

        #region Control and Event Support 

        public event EventHandler<ProgressEventArgs> DownloadProgress;

        public event EventHandler<DownloadCollectionEventArgs> BeginCollectionDownload;
        public event EventHandler<DownloadCollectionEventArgs> CollectionDownloadEnded;

        protected void OnBatchDownloadBegin(DownloadCollection list)
        {
            Trace.WriteLine(string.Format("{0}: OnBatchDownloadBegin", DateTime.Now.ToString()));
            EventHandler<DownloadCollectionEventArgs> eh = BeginCollectionDownload;
            if (eh != null)
            {
                DownloadCollectionEventArgs e = new DownloadCollectionEventArgs(list);
                // Batch events are raised with a null sender, while single-download events pass
                // this.
                BeginCollectionDownload(null, e);
            }
        }

        protected void OnBatchDownloadEnded(DownloadCollectionEventArgs e)
        {
            Trace.WriteLine(string.Format("{0}: OnBatchDownloadEnded", DateTime.Now.ToString()));
            EventHandler<DownloadCollectionEventArgs> eh = CollectionDownloadEnded;
            if (eh != null)
            {
                CollectionDownloadEnded(null, e);
            }
        }

        public event EventHandler<DownloadEventArgs> BeginDownload;
        public event EventHandler<DownloadEventArgs> DownloadEnded;

        protected void OnDownloadBegin(Download item)
        {
            Trace.WriteLine(string.Format("{0}: OnDownloadBegin", DateTime.Now.ToString()));
            EventHandler<DownloadEventArgs> eh = BeginDownload;
            if (eh != null)
            {
                DownloadEventArgs e = new DownloadEventArgs(item);
                BeginDownload(this, e);
            }
        }

        protected void OnDownloadEnded(DownloadEventArgs e)
        {
            Trace.WriteLine(string.Format("{0}: OnDownloadEnded", DateTime.Now.ToString()));
            EventHandler<DownloadEventArgs> eh = DownloadEnded;
            if (eh != null)
            {
                DownloadEnded(this, e);
            }
        }

        protected virtual void OnDownloadProgress(string process, string name, int percent)
        {
            EventHandler<ProgressEventArgs> eh = DownloadProgress;
            if (eh != null)
            {
                ProgressEventArgs e = new ProgressEventArgs(process, name, percent);
                eh(this, e);
            }
        }

        public event EventHandler<UpdatesTransferredEventArgs> UpdatesTransferred;

        protected virtual void OnUpdatesTransferred(string updateIds)
        {
            // Null or empty ids raise no event.
            if (string.IsNullOrEmpty(updateIds)) { return; }

            EventHandler<UpdatesTransferredEventArgs> eh = UpdatesTransferred;
            if (eh != null)
            {
                UpdatesTransferredEventArgs e = new UpdatesTransferredEventArgs(updateIds);
                eh(this, e);
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// _updatesInfo is cleared here, and the UpdatesQuery events forward to it. Add or remove
        /// those handlers only before disposing.
        /// </summary>
        protected virtual void Dispose(bool managed)
        {
            if (managed)
            {
                if (_bw != null)
                {
                    _bw.Dispose();
                    _bw = null;
                }

                if (_updatesInfo != null)
                {
                    _updatesInfo.Dispose();
                    _updatesInfo = null;
                }
            }
        }

        #endregion

    }
}
