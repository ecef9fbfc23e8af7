/*
 * Copies one HTTP resource into a local file and resumes from an existing partial file when the
 * server answers with partial content. Progress and cancellation go through the supplied
 * BackgroundWorker and CancelEventArgs, checked before each 10 KB chunk. A WebException is stored
 * in LastError instead of being thrown. The return value is the number of bytes written in this
 * call, or the server-reported size when the local file was already complete.
 */
namespace ELTADOR.Net {
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Threading;

    /// <summary>
    /// Encapsulates logic to download Http files.
    /// </summary>
    public class FileDownloader {

        /// <summary>
        /// Set only when a WebException ends a download; nothing here resets it between calls.
        /// </summary>
        private Exception _lastError;

        /// <summary>
        /// Gets or sets the last error.
        /// </summary>
        /// <value>The last error.</value>
        public Exception LastError {
            get { return _lastError; }
            set { _lastError = value; }
        }

        /// <summary>
        /// Begins download of the request url.
        /// </summary>
        /// <param name="requestUri">Request URI</param>
        /// <param name="localFile">File to save response to.</param>
        /// <param name="fileSize">file size</param>
        /// <param name="worker">Background worker to report to</param>
        /// <param name="e">Cancel EventArgs</param>
        /// <returns>Length of file downloaded.</returns>
        public long Download(string requestUri, string localFile, long fileSize, BackgroundWorker worker, CancelEventArgs e) {
            // The Uri is built outside the other overload's try block, so a malformed string
            // throws UriFormatException to the caller.
            Uri uri = new Uri(requestUri);
            return this.Download(uri, localFile, fileSize, worker, e);
        }

        /// <summary>
        /// Begins download of the request url.
        /// </summary>
        /// <param name="uri">The Uri.</param>
        /// <param name="localFile">A local file.</param>
        /// <param name="fileSize">file size</param>
        /// <param name="worker">Background worker to report to</param>
        /// <param name="e">Cancel EventArgs</param>
        /// <returns>Length of file downloaded.</returns>
        public long Download(Uri uri, string localFile, long fileSize,
                             BackgroundWorker worker, CancelEventArgs e) {
            long returnValue = 0;

            try {

                // Local paths whose upper-cased text contains the tested name get a 10 ms pause
                // after every chunk.
                bool isPCMiler = localFile.ToUpper().Contains("PCMILER");

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);

                if (request != null) {
                    long downloadedBytes = 0;
                    FileInfo fileInfo = new FileInfo(localFile);

                    // An existing file's length is sent as the Range start, so 1000 bytes on disk
                    // asks for the bytes from offset 1000 onward.
                    if (fileInfo.Exists) {
                        downloadedBytes = fileInfo.Length;
                        request.AddRange((int)downloadedBytes);
                    }

                    using (WebResponse response = request.GetResponse()) {
                        if (response != null) {
                            // Resuming needs a 206 Partial Content status and no Accept-Ranges:
                            // none header; a 200 reply means the body starts again at byte 0.
                            bool canResume = (string.Compare(response.Headers["Accept-Ranges"], "none", true) != 0)
                                && ((HttpWebResponse)response).StatusCode == HttpStatusCode.PartialContent;

                            long webSize = response.ContentLength;
                            string contentRange = response.Headers["Content-Range"];

                            if (contentRange != null) {
                                // A Content-Range such as bytes 1000-4999/5000 carries the full
                                // size, 5000, after the slash; it replaces Content-Length, which
                                // covers only the returned part.
                                string[] contentSizes = contentRange.Split('/');
                                if (contentSizes.Length > 0) {
                                    webSize = Convert.ToInt64(contentSizes[1]);
                                }
                            }

                            // The caller's fileSize is replaced, so progress uses the server's
                            // figure.
                            fileSize = webSize;

                            // Downloads when the size is unknown (-1) or the local file is
                            // shorter; otherwise the file is treated as complete.
                            if (webSize < 0 || downloadedBytes < webSize) {
                                using (Stream responseStream = response.GetResponseStream()) {
                                    const int bufferSize = 10240;
                                    byte[] buffer = new byte[bufferSize];
                                    FileStream fileStream;

                                    // Appends only when resuming is possible; otherwise
                                    // FileMode.Create truncates the partial file and the whole
                                    // body is written again.
                                    if (downloadedBytes > 0 && canResume != false) {
                                        fileStream = fileInfo.Open(FileMode.Append, FileAccess.Write, FileShare.None);
                                    } else {
                                        fileStream = new FileStream(localFile, FileMode.Create, FileAccess.Write, FileShare.None);
                                    }

                                    try {
                                        int count = 0;
                                        int progress;
                                        do {
                                            // Checked before each read; cancelling keeps the bytes
                                            // already written on disk.
                                            if (worker.CancellationPending) {
                                                e.Cancel = true;
                                                break;
                                            }

                                            count = responseStream.Read(buffer, 0, buffer.Length);
                                            fileStream.Write(buffer, 0, count);
                                            returnValue += count;
                                            // Uses the file length, so resumed bytes count: 1000
                                            // bytes on disk plus 1500 read, out of 5000, gives 50.
                                            progress = fileSize > 0 ? (int)((double)fileStream.Length / (double)fileSize * 100) : 0;
                                            if (worker.WorkerReportsProgress) {
                                                worker.ReportProgress(progress, new object[] { GlobalResources.FileDownloadManager_Msg_Downloading, string.Empty });
                                            }

                                            if (isPCMiler) {
                                                Thread.Sleep(10);
                                            }
                                            
                                        } while (count > 0);
                                    } finally {
                                        fileStream.Close();
                                    }
                                }
                            } else {
                                // Nothing to fetch, so the reported size is returned and the
                                // caller sees a positive length and marks success.
                                returnValue = fileSize;
                            }
                        }
                    }
                }
            } catch(WebException ex) {
                // Only WebException is caught; I/O and other errors propagate to the caller.
                this._lastError = ex;
            }
            return returnValue;
        }
    }
}
