/*
 * Downloads Download items over HTTP on a BackgroundWorker thread, places each file under the
 * application directory, unzips .zip archives and reports each finished item through the
 * DownloadEnded event. DoDownload(worker, e) and DownloadBatch take their Download or
 * DownloadCollection from e.Argument, make sure the download directory exists, and pass each item
 * to DoDownload(item, worker, e). That method works out the target directory and file name, hands
 * the transfer to FileDownloader, calls Decompress (which calls UnzipFile) and then raises
 * DownloadEnded. Errors go to a log file that defaults to download.log in the application
 * directory, and progress and cancellation pass through the same worker and DoWorkEventArgs at
 * every step.
 */
namespace ELTADOR.Net {

    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Security;
    using System.Security.Permissions;
    using ELTADOR.Utilities;
    using ICSharpCode.SharpZipLib;
    using ICSharpCode.SharpZipLib.Zip;

    /// <summary>
    /// Encapuslates logic to download  a batch of Download objecs
    /// </summary>
    public class FileDownloadManager {

        /// <summary>
        /// Base for every path this class builds; target and extract directories are made by
        /// appending a backslash and a relative path to it.
        /// </summary>
        private string _appDirectory;
        /// <summary>
        /// Null until it is set or first read; the getter then fills it with a Download folder
        /// under the application directory.
        /// </summary>
        private string _downloadDirectory;
        /// <summary>
        /// Path of the error log; if it is empty at the first logged error, it is replaced by
        /// download.log in the application directory.
        /// </summary>
        private string _errorLog;

        /// <summary>
        /// Gets or sets the application directory.
        /// </summary>
        /// <value>The application directory.</value>
        public string ApplicationDirectory {
            get {
                return _appDirectory;
            }
            set {
                // Rejects null and empty values so every later concatenation has a base;
                // whitespace is not trimmed here, because the constructor trims before assigning.
                if (string.IsNullOrEmpty(value)) {
                    throw new ArgumentException("Application directory cannot be null or empty.", "value");
                }
                _appDirectory = value;
            }
        }

        /// <summary>
        /// Gets or sets the download directory.
        /// </summary>
        /// <value>The download directory.</value>
        public string DownloadDirectory {
            get {
                if (string.IsNullOrEmpty(_downloadDirectory)) {
                    // Lazy default cached in the field, so C:\App gives C:\App\Download; the
                    // constructor has already set ApplicationDirectory or thrown.
                    _downloadDirectory = Path.Combine(this.ApplicationDirectory, "Download");
                }
                return _downloadDirectory;
            }
            set {
                // Trimmed on assignment; a null value throws NullReferenceException from Trim, and
                // an empty value makes the getter fall back to the default again.
                _downloadDirectory = value.Trim();
            }
        }

        /// <summary>
        /// Gets or sets the error log.
        /// </summary>
        /// <value>The error log.</value>
        public string ErrorLog {
            get {
                return _errorLog;
            }
            set {
                // Trimmed on assignment; an empty value lets _logErrorMessage choose its default
                // path later.
                _errorLog = value.Trim();
            }
        }

        /// <summary>
        /// Event which fires when a download has ended
        /// </summary>
        public event EventHandler<DownloadCollectionEventArgs> DownloadEnded = null;

        /// <summary>
        /// Initializes a new instance of the
        /// DownloadManager class.
        /// </summary>
        /// <param name="appPath">App path.</param>
        public FileDownloadManager(string appPath) {
            // Trimmed before the setter checks it, so a whitespace-only path is rejected with
            // ArgumentException and a null one fails in Trim with NullReferenceException.
            this.ApplicationDirectory = appPath.Trim();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// FileDownloadManager class.
        /// </summary>
        /// <param name="appPath">App path.</param>
        /// <param name="errorLogPath">Error log
        /// path.</param>
        public FileDownloadManager(string appPath, string errorLogPath)
            : this(appPath) {
            // Stored as given, without the trim that the ErrorLog setter applies.
            _errorLog = errorLogPath;
        }

        /// <summary>
        /// Does the download.
        /// </summary>
        /// <param name="worker">The
        /// BackGroundWorker.</param>
        /// <param name="e">Event
        /// Arguments.</param>
        /// <returns>A download
        /// object.</returns>
        public Download DoDownload(BackgroundWorker worker, DoWorkEventArgs e) {
            // Stays null when e.Argument is not a Download; then nothing is downloaded and null is
            // returned.
            Download item = null;
            string downloadDir = string.Empty;

            using (DisposableTimer dt = new DisposableTimer("DoDownload")) {
                if (e.Argument is Download) {
                    item = (Download)e.Argument;
                }
                try {
                    if (item != null) {
                        // The shared download directory must exist before the item runs, because
                        // zip and exe files are written into it.
                        downloadDir = this.DownloadDirectory;
                        if (!Directory.Exists(downloadDir)) {
                            Directory.CreateDirectory(downloadDir);
                        }
                        // Works on the caller's instance, so the returned item carries the file
                        // name, paths and success flags set during the download.
                        DoDownload(item, worker, e);
                    }
                } catch (Exception ex) {
                    // The error is logged with its stack trace and then rethrown to the caller
                    // unchanged.
                    this._logErrorMessage(ex.Message + " " + ex.StackTrace);
                    throw;
                }
            }
            return item;
        }

        /// <summary>
        /// Download a batch operation.
        /// </summary>
        /// <param name="worker">The background worker</param>
        /// <param name="e">Event args</param>
        /// <returns>A DownloadCollection</returns>
        public DownloadCollection DownloadBatch(BackgroundWorker worker, DoWorkEventArgs e) {
            // Collects the processed items; a null or empty argument returns it empty.
            DownloadCollection returnList = new DownloadCollection();
            using (DisposableTimer dt = new DisposableTimer("DownloadBatch")) {
                // Anything other than a DownloadCollection in e.Argument gives null here, and the
                // batch does nothing.
                DownloadCollection list = e.Argument as DownloadCollection;
                try {
                    if (list != null && list.Count > 0) {
                        string downloadDir = this.DownloadDirectory;
                        if (!Directory.Exists(downloadDir)) {
                            Directory.CreateDirectory(downloadDir);
                        }

                        // Items run one after another in list order, and each raises its own
                        // DownloadEnded event. An exception from one item stops the batch and
                        // skips the rest, after it is logged and rethrown below.
                        foreach (Download item in list) {
                            DoDownload(item, worker, e);
                            // The same instances are added, so the result holds the caller's items
                            // in their updated state.
                            returnList.Add(item);
                        }
                    }
                } catch (Exception ex) {
                    this._logErrorMessage(ex.Message + " " + ex.StackTrace);
                    throw;
                }
            }
            return returnList;
        }

        /// <summary>
        /// Uses to do the work of downloading a file
        /// using the worker and events properties.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="worker">The
        /// BackGroundWorker component.</param>
        /// <param name="e">Event Arguments.</param>
        public void DoDownload(Download item, BackgroundWorker worker, DoWorkEventArgs e) {

            // TargetDirectory is overwritten below with an absolute path, so it is reset from the
            // raw value first; otherwise running the same item twice would prefix the application
            // directory twice.
            if (!string.IsNullOrEmpty(item.RawTargetDirectory)) {
                item.TargetDirectory = item.RawTargetDirectory;
            }

            // Default when the item names no target: the application directory with a trailing
            // backslash.
            string extractDirectory = this.ApplicationDirectory + "\\";
            if (!string.IsNullOrEmpty(item.TargetDirectory)) {

                if (item.TargetDirectory.Contains("/")) {
                    // Forward slashes become backslashes so the checks below and the joined path
                    // use a single separator.
                    item.TargetDirectory = item.TargetDirectory.Replace('/', '\\');
                }

                // A leading backslash is joined as is; otherwise one is inserted. For example,
                // C:\App with data/maps becomes C:\App\data\maps\ once the trailing separator is
                // added below.
                if (item.TargetDirectory.StartsWith("\\", StringComparison.OrdinalIgnoreCase)) {
                    extractDirectory = this.ApplicationDirectory + item.TargetDirectory;
                } else {
                    extractDirectory = this.ApplicationDirectory + "\\" + item.TargetDirectory;
                }

                // The trailing backslash lets UnzipFile build entry paths by plain string
                // concatenation.
                if (!item.TargetDirectory.EndsWith("\\", StringComparison.OrdinalIgnoreCase)) {
                    extractDirectory += "\\";
                }
            }

            // From here on, TargetDirectory holds the absolute, backslash-terminated directory.
            item.TargetDirectory = extractDirectory;
            if (!Directory.Exists(extractDirectory)) {
                Directory.CreateDirectory(extractDirectory);
            }

            string downloadUrl = item.HttpDownloadUrl;

            int index = downloadUrl.LastIndexOf('/');
            string fn = downloadUrl.Substring(index + 1);

            if (fn.Contains("?")) {
                fn = fn.Substring(0, fn.IndexOf('?'));
            }

            // Other file types are saved straight into the target directory under that name.
            string tmpFile = Path.Combine(item.TargetDirectory, fn);

            item.FileName = fn;

            // These are substring tests, so a name such as a.zip.txt also matches. Matching files
            // get a ZipFilePath in the download directory, and a non-empty ZipFilePath later
            // triggers Decompress.
            if (fn.Contains(".zip") || fn.Contains(".exe")) {
                item.ZipFilePath = Path.Combine(this.DownloadDirectory, fn);

                //if PCMiler do not use zip file as is won't be extracted.
                if (!item.TargetDirectory.ToUpper().Contains("PCMILER")) {
                    // Targets whose upper-cased path contains the name tested above keep tmpFile
                    // in the target directory; all others download into the download directory.
                    tmpFile = item.ZipFilePath;
                }
            }

            if (worker.WorkerReportsProgress) {
                // Resets the worker's progress to 0 before the transfer; the payload is a
                // two-element array of message text and an empty string, the same shape every
                // progress report here uses.
                worker.ReportProgress(0, new object[] { GlobalResources.FileDownloadManager_Msg_Downloading, string.Empty });
            }

            // Parsed with the invariant culture, so an empty or non-numeric FileSize throws
            // FormatException here, before any network access; FileDownloader then replaces this
            // figure with the size the server reports.
            long fileSize = Int64.Parse(item.FileSize, CultureInfo.InvariantCulture);

            FileDownloader fd = new FileDownloader();

            // Returns the bytes written in this call, or the server-reported size when the local
            // file is already complete; a WebException is kept in fd.LastError and gives 0.
            long length = fd.Download(downloadUrl, tmpFile, fileSize, worker, e);

            // A cancellation marks the item as failed, and a positive length marks it as
            // successful; a zero length leaves the flag as it was.
            if (worker.WorkerSupportsCancellation && e.Cancel) {
                item.DownloadSuccessful = false;
            } else if (length > 0) {
                item.DownloadSuccessful = true;
            }

            // The logged error is the WebException captured by FileDownloader, if one occurred.
            if (!item.DownloadSuccessful) {
                if(fd.LastError != null) {
                    this._logErrorMessage(fd.LastError.ToString());
                }
            }

            // Runs for every zip or exe, even after a failed download; Decompress does nothing
            // unless DownloadSuccessful is set.
            if (!string.IsNullOrEmpty(item.ZipFilePath)) {
                this.Decompress(item, worker, e);
            }
            // Raised once per item whatever the outcome, so handlers must check DownloadSuccessful
            // and ExtractSuccessful themselves.
            this.OnDownloadEnded(item);
        }

        /// <summary>
        /// Decompress the item in question.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="worker">The
        /// BackgroundWorker</param>
        /// <param name="e">Event Arguments</param>
        /// <returns>The item in question.</returns>
        public Download Decompress(Download item, BackgroundWorker worker, DoWorkEventArgs e) {

            // When the download failed, ExtractSuccessful keeps its previous value and nothing
            // else changes.
            if (item.DownloadSuccessful) {
                // Archives are extracted into the same absolute target directory that DoDownload
                // worked out.
                item.ExtractDirectory = item.TargetDirectory;
                string fileName = item.FileName;

                if (fileName.Contains(".zip")) {
                    // An empty extract directory counts as success without unzipping; otherwise
                    // UnzipFile decides, and it also replaces FileName with the first extracted
                    // entry's name.
                    item.ExtractSuccessful = (string.IsNullOrEmpty(item.ExtractDirectory) || this.UnzipFile(item, worker, e));
                } else {
                    // Files without .zip in the name, such as .exe downloads, need no extraction
                    // and count as extracted.
                    item.ExtractSuccessful = true;
                }
            }
            return item;
        }

        /// <summary>
        /// Unzips a file.
        /// </summary>
        /// <param name="zipFileName">A zip file.</param>
        /// <param name="destinationDir">A destination.</param>
        /// <param name="productName">A product name.</param>
        /// <param name="worker">The BackgroundWorker</param>
        /// <param name="e">Event Args</param>
        /// <returns>True if successful.</returns>
        public bool UnzipFile(string zipFileName, string destinationDir,
            ref string productName, BackgroundWorker worker,
                DoWorkEventArgs e) {
            // Stays false when the zip file does not exist, so a missing archive is reported as a
            // failure without an exception.
            bool result = false;

            // Checked before the file test, so an empty destination throws even when the archive
            // is missing.
            if (string.IsNullOrEmpty(destinationDir)) {
                throw new ArgumentException("The destination cannot be null or empty.", "destinationDir");
            }

            if (File.Exists(zipFileName)) {
                // total and cumulative are uncompressed sizes summed over the entries, and they
                // drive the extraction percentage.
                long total = 0;
                long cumulative = 0;
                bool changedAttributes = false;

                // The first pass only sums entry sizes; the stream is reopened below because
                // ZipInputStream reads forward only once.
                using (ZipInputStream zipStream = new ZipInputStream(File.OpenRead(zipFileName))) {
                    ZipEntry entry;
                    while ((entry = zipStream.GetNextEntry()) != null) {
                        total += entry.Size;
                    }
                }

                if (!Directory.Exists(destinationDir)) {
                    Directory.CreateDirectory(destinationDir);
                }

                //Create sub directories based on the files being extracted.
                using (ZipInputStream zipStream = new ZipInputStream(File.OpenRead(zipFileName))) {
                    ZipEntry entry;
                    while ((entry = zipStream.GetNextEntry()) != null) {
                        // Reset for each entry, so only the file whose ReadOnly flag was cleared
                        // gets the flag back.
                        changedAttributes = false;
                        string directoryName = Path.GetDirectoryName(entry.Name);
                        string entryFileName = Path.GetFileName(entry.Name);

                        // Added before the path check, so skipped entries still advance the
                        // progress figure.
                        cumulative += entry.Size;

                        // Entries whose names resolve outside the destination, such as ..\x.txt,
                        // are skipped without being written.
                        if (!_isInsideDirectory(destinationDir, entry.Name)) {
                            continue;
                        }

                        // productName is taken from the first entry that passes the check: its
                        // directory for a directory entry, otherwise its file name; later entries
                        // leave it unchanged.
                        if (string.IsNullOrEmpty(productName)) {
                            productName = entry.IsDirectory ? directoryName : entryFileName;
                        }

                        if (directoryName.Length > 0) {
                            // Joined by concatenation, which relies on destinationDir ending in a
                            // separator, as DoDownload arranges.
                            Directory.CreateDirectory(destinationDir + directoryName);
                        }

                        if (!string.IsNullOrEmpty(entryFileName)) {
                            string outPath = destinationDir + entry.Name;

                            // File.Create cannot open an existing read-only file, so its
                            // attributes are set to Archive first and restored after writing.
                            if (File.Exists(outPath) && (File.GetAttributes(outPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
                                File.SetAttributes(outPath, FileAttributes.Archive);
                                changedAttributes = true;
                            }

                            if (worker.WorkerReportsProgress) {
                                worker.ReportProgress(-1, new object[] { GlobalResources.FileDownloadManager_Msg_Extracting, string.Empty });
                            }
                            using (FileStream streamWriter = File.Create(outPath)) {
                                int size = 10240;
                                // Computed once per entry after cumulative includes that entry, so
                                // it shows the share done once the entry is written; entries of
                                // 100 and 300 bytes (total 400) report 25, then 100.
                                int percentExtracted = (int)(((double)cumulative / total) * (double)100);
                                byte[] data = new byte[size];
                                while (true) {
                                    // Checked before each 10 KB read; on cancellation the partly
                                    // written file is closed and left in place.
                                    if (worker.CancellationPending) {
                                        e.Cancel = true;
                                        break;
                                    }

                                    size = zipStream.Read(data, 0, data.Length);

                                    if (size > 0) {
                                        streamWriter.Write(data, 0, size);

                                        if (worker.WorkerReportsProgress) {
                                            worker.ReportProgress(percentExtracted, new object[] { GlobalResources.FileDownloadManager_Msg_Extracting, string.Empty });
                                        }
                                    } else {
                                        break;
                                    }
                                }

                                // Files whose names end in cab or sis are also made read-only, as
                                // is any file whose ReadOnly flag was cleared above; a failure to
                                // set the flag is ignored.
                                if (changedAttributes || outPath.EndsWith("cab", StringComparison.CurrentCultureIgnoreCase) ||
                                    outPath.EndsWith("sis", StringComparison.CurrentCultureIgnoreCase)) {
                                    try {
                                        File.SetAttributes(outPath, FileAttributes.ReadOnly);
                                    } catch {
                                    }
                                }
                            }
                            // Returns false after the current file is closed, leaving the
                            // remaining entries unextracted.
                            if (worker.CancellationPending) {
                                e.Cancel = true;
                                return false;
                            }
                        }
                    }

                    // Reached after every entry has been read, including when some were skipped by
                    // the path check.
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Unzips a file.
        /// </summary>
        /// <param name="product">A
        /// product.</param>
        /// <param name="worker">The BackgroundWorker</param>
        /// <param name="e">Event Args</param>
        /// <returns>True if successful.</returns>
        public bool UnzipFile(Download product, BackgroundWorker worker, DoWorkEventArgs e) {
            // fileName starts empty so the inner call fills it with the first extracted entry's
            // name.
            bool successful = false;
            string fileName = string.Empty;
            try {
                successful = this.UnzipFile(product.ZipFilePath, product.ExtractDirectory, ref fileName, worker, e);
                // Runs whenever the inner call returns, so FileName becomes that entry's name, or
                // empty if the archive was missing.
                product.FileName = fileName;
            } catch (SharpZipBaseException) {
            } catch (Exception ex) {
                // SharpZipLib errors from a bad archive are swallowed above and give false; any
                // other exception is logged and rethrown.
                this._logErrorMessage("ExtractFile " + ex.Message);
                throw;
            }
            return successful;
        }

        /// <summary>
        /// Raises the DownloadEnded event.
        /// </summary>
        /// <param name="item">An item.</param>
        public void OnDownloadEnded(Download item) {
            // The finished item is wrapped in a one-item DownloadCollection, and the event is
            // raised with a null sender.
            EventHandler<DownloadCollectionEventArgs> handler = this.DownloadEnded;

            if (handler != null) {
                DownloadCollectionEventArgs e = new DownloadCollectionEventArgs(new DownloadCollection(item));
                DownloadEnded(null, e);
            }
        }

        #region Private Methods

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Execution)]
        private void _logErrorMessage(string logMessage) {

            // Default log location, stored in the field so later calls reuse it.
            if (string.IsNullOrEmpty(_errorLog)) {
                _errorLog = this.ApplicationDirectory + "\\download.log";
            }

            try {
                // A failed demand throws SecurityException, which the catch below swallows, so the
                // message is silently dropped.
                _demandWritePermission(_errorLog);

                FileInfo fi = new FileInfo(_errorLog);

                if (fi != null) {
                    if (fi.Exists) {
                        // A log larger than 1048576 bytes (1 MiB) is deleted, so the append below
                        // starts a new file.
                        if (fi.Length > 1048576) {
                            fi.Delete();
                        }
                    }
                }

                // Each line is the local date and time, a dash and the message, ended with CRLF;
                // any I/O failure is swallowed so logging never throws to the caller.
                using (StreamWriter writer = new StreamWriter(new FileStream(_errorLog, FileMode.Append, FileAccess.Write))) {
                    writer.Write(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() +
                        " - " + logMessage + "\r\n");
                }
            } catch (Exception) {
                //do nothing
            }
        }
        
        private static bool _isInsideDirectory(string baseDir, string entryName) {
            string root = Path.GetFullPath(baseDir);
            // The trailing separator stops a sibling such as C:\App\Data2 from passing the prefix
            // test for C:\App\Data.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal)) {
                root += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves .. segments, and a rooted entry name replaces root in
            // Path.Combine and then fails the prefix test. For example, root C:\App\Data\ with
            // ..\x.txt gives C:\App\x.txt, which is rejected.
            string fullPath = Path.GetFullPath(Path.Combine(root, entryName));
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private void _demandWritePermission(string path) {
            // Any failure of the demand is rethrown as a SecurityException with a fixed message.
            FileIOPermission filePermission = new FileIOPermission(FileIOPermissionAccess.Write, path);
            try {
                filePermission.Demand();
            } catch {
                throw new SecurityException("Write Permission Denied");
            }
        }


        #endregion
    }

    /// <summary>
    /// Download event arguments class.
    /// </summary>
    public class DownloadEventArgs : EventArgs {
        /// <summary>
        /// Item and state are fixed at construction; the one-argument constructor uses
        /// TaskState.Undefined.
        /// </summary>
        private Download _item;
        private TaskState _state;

        /// <summary>
        /// Initializes a new instance of the DownloadEventArgs class.
        /// </summary>
        /// <param name="item">An item</param>
        public DownloadEventArgs(Download item) : this(item, ELTADOR.Utilities.TaskState.Undefined) {
        }

        /// <summary>
        /// Initializes a new instance of the DownloadEventArgs class.
        /// </summary>
        /// <param name="item">An item</param>
        /// <param name="state">A task state</param>
        public DownloadEventArgs(Download item, TaskState state) {
            _item = item;
            _state = state;
        }

        /// <summary>
        /// Gets the task state.
        /// </summary>
        public TaskState State {
            get {
                return _state;
            }
        }
        
        /// <summary>
        /// Gets the download item.
        /// </summary>
        public Download Item {
            get {
                return _item;
            }
        }
    }

    /// <summary>
    /// Download event arguments class.
    /// </summary>
    public class DownloadCollectionEventArgs : EventArgs {
        /// <summary>
        /// Same shape as DownloadEventArgs but carries a collection; OnDownloadEnded sends a
        /// one-item collection.
        /// </summary>
        private DownloadCollection _list;
        private TaskState _state;

        /// <summary>
        /// Initializes a new instance of the DownloadCollectionEventArgs class.
        /// </summary>
        /// <param name="list">The item list.</param>
        public DownloadCollectionEventArgs(DownloadCollection list)
            : this(list, TaskState.Undefined) {
        }

        /// <summary>
        /// Initializes a new instance of the DownloadCollectionEventArgs class.
        /// </summary>
        /// <param name="list">A list.</param>
        /// <param name="state">A task state</param>
        public DownloadCollectionEventArgs(DownloadCollection list, TaskState state) {
            _list = list;
            _state = state;
        }

        /// <summary>
        /// Gets the task state.
        /// </summary>
        public TaskState State {
            get {
                return _state;
            }
        }

        /// <summary>
        /// Gets the DownloadCollection.
        /// </summary>
        public DownloadCollection DCollection {
            get {
                return _list;
            }
        }
    }
}
