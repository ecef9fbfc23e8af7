namespace ELTADOR.Net {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Class which encapsulates logic to handle a Http
    /// download.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors")]
    public class DownloadCollection : List<Download> {
        /// <summary>
        /// Initializes a new instance of the
        /// DownloadCollection class.
        /// </summary>
        public DownloadCollection() {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// DownloadCollection class.
        /// </summary>
        /// <param name="d">A download.</param>
        public DownloadCollection(Download d) {
            // Starts the collection with exactly one item. OnDownloadEnded uses this to wrap a
            // single finished download.
            this.Add(d);
        }

        #region Properties

        /// <summary>
        /// Gets and sets the download at the specified
        /// index. If the index is inexistant it
        /// will add it.
        /// </summary>
        public new Download this[int index] {
            get {
                return base[index];
            }
            set {
                // An index at or past Count appends instead of storing at that index. Setting [5]
                // on a two-item list puts the value at position 2. A negative index still goes to
                // the base indexer, which throws.
                if (index >= this.Count) {
                    this.Add(value);
                } else {
                    base[index] = value;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Class which implements IComparable.
    /// </summary>
    public class Download : IComparable {
        private bool _downloadSuccessful;
        private bool _extractSuccessful;
        private string _compressedFileSize = string.Empty;
        private string _displayName = string.Empty;
        private string _extractDirectory = string.Empty;
        private string _fileName = string.Empty;
        private string _fileSize = string.Empty;
        private string _httpDownloadUrl = string.Empty;
        private string _64bitDownloadUrl = string.Empty;
        private string _targetDirectory = string.Empty;
        private string _rawTargetDirectory = string.Empty;
        private long _size = 0;
        private string _zipFilePath = string.Empty;

        #region Properties

        /// <summary>
        /// Gets or sets the size of the compressed file.
        /// </summary>
        /// <value>The size of the compressed file.</value>
        public string CompressedFileSize {
            get {
                return _compressedFileSize;
            }
            set {
                _compressedFileSize = value;
            }
        }

        /// <summary>
        /// Gets or sets if download successful.
        /// </summary>
        /// <value>The download successful.</value>
        public bool DownloadSuccessful {
            get {
                return (_downloadSuccessful);
            }
            set {
                _downloadSuccessful = value;
            }
        }

        /// <summary>
        /// Gets or sets the extract directory.
        /// </summary>
        /// <value>The extract directory.</value>
        public string ExtractDirectory {
            get {
                return _extractDirectory;
            }
            set {
                _extractDirectory = value;
            }
        }

        /// <summary>
        /// Gets or sets the extract successful indicator.
        /// </summary>
        /// <value>True if extract successful.</value>
        public bool ExtractSuccessful {
            get {
                return _extractSuccessful;
            }
            set {
                _extractSuccessful = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName {
            get {
                return _fileName;
            }
            set {
                _fileName = value;
            }
        }

        /// <summary>
        /// Gets or sets the HTTP download URL.
        /// </summary>
        /// <value>The HTTP download URL.</value>
        public string HttpDownloadUrl {
            get {
                return _httpDownloadUrl;
            }
            set {
                _httpDownloadUrl = value;
            }
        }

        /// <summary>
        /// Gets or sets the 64bit HTTP download URL.
        /// </summary>
        /// <value>The HTTP download URL.</value>
        public string HttpDownloadUrl64Bit {
            get {
                return _64bitDownloadUrl;
            }
            set {
                _64bitDownloadUrl = value;
            }
        }

        /// <summary>
        /// Gets or sets the target directory.
        /// </summary>
        /// <value>The target directory.</value>
        public string TargetDirectory {
            get {
                return _targetDirectory;
            }
            set {
                _targetDirectory = value;
            }
        }

        /// <summary>
        /// Gets or sets the Raw target directory.
        /// </summary>
        /// <value>The raw target directory.</value>
        public string RawTargetDirectory {
            get {
                return _rawTargetDirectory;
            }
            set {
                _rawTargetDirectory = value;
            }
        }

        /// <summary>
        /// Gets or sets the zip file path.
        /// </summary>
        /// <value>The zip file path.</value>
        public string ZipFilePath {
            get {
                return _zipFilePath;
            }
            set {
                _zipFilePath = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the file.
        /// </summary>
        /// <value>The size of the file.</value>
        public string FileSize {
            get {
                return _fileSize;
            }
            set {
                _fileSize = value;
                // Size follows every FileSize assignment, so the text must parse as a whole
                // number. Null or non-numeric text throws after _fileSize has already been stored.
                // Setting Size directly does not update FileSize.
                _size = Int64.Parse(_fileSize);
            }
        }

        /// <summary>
        /// Gets or sets the size of the file.
        /// </summary>
        /// <value>The size of the file.</value>
        public long Size {
            get {
                return _size;
            }
            set {
                _size = value;
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the Download class.
        /// </summary>
        public Download()
            : this(string.Empty) {
            
        }

        /// <summary>
        /// Initializes a new instance of the Download class.
        /// </summary>
        /// <param name="downloadUrl">The
        /// download URL.</param>
        public Download(string downloadUrl)
            : this(downloadUrl, string.Empty) {
        }

        /// <summary>
        /// Initializes a new instance of the Download class.
        /// </summary>
        /// <param name="downloadUrl">The download URL.</param>
        /// <param name="targetDir">The target directory.</param>
        public Download(string downloadUrl, string targetDir) {
            _httpDownloadUrl = downloadUrl;
            // Both directories start out equal. DoDownload copies RawTargetDirectory back into
            // TargetDirectory before expanding it, so later runs build from the raw value.
            _rawTargetDirectory = _targetDirectory = targetDir;
        }

        #region IComparable Members

        /// <summary>
        /// Compares this instance to an object.
        /// </summary>
        /// <param name="obj">An object.</param>
        /// <returns>-1, 0, 1</returns>
        public int CompareTo(object obj) {
            Download o = obj as Download;

            if (obj != null) {
                // Ordering uses FileName alone, with culture-sensitive string comparison. Two
                // downloads with the same file name compare equal even if their URLs differ.
                return _fileName.CompareTo(o.FileName);
            }
            throw new ArgumentException(string.Format("Cannot compare a Download to an {0}", obj.GetType().ToString()));
        }

        #endregion
    }
}
