using System;
using System.Xml.Serialization;
using ELTADOR.Net;

namespace ELTADOR.Business
{
    /// <summary>
    /// A download offered by the store: a product, an update or content, with what the store
    /// says about it besides the file itself.
    /// </summary>
    public class StoreDownload : Download
    {
        private string _prodName = string.Empty;
        private string _prodDescription = string.Empty;
        private string _productId = string.Empty;
        private string _releaseDate = string.Empty;
        private string _updateTag = string.Empty;
        private int _updateId = -1;
        private bool _previouslyDownloaded;
        private ProductType _productType;
        private VersionType _version = new VersionType();

        /// <summary>
        /// Initializes a new instance of the StoreDownload class.
        /// </summary>
        public StoreDownload()
        {
        }

        /// <summary>
        /// Initializes a new instance of the StoreDownload class for a store product.
        /// </summary>
        /// <param name="productId">The product id.</param>
        /// <param name="name">The product name.</param>
        /// <param name="url">The download URL.</param>
        /// <param name="type">The product type.</param>
        /// <param name="extractDirectory">Where the download goes, under the application directory.</param>
        public StoreDownload(long productId, string name, string url, ProductType type, string extractDirectory)
            : base(url, extractDirectory)
        {
            _productId = productId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            _prodName = name;
            _productType = type;
        }

        /// <summary>
        /// Initializes a new instance of the StoreDownload class for an application update.
        /// </summary>
        /// <param name="version">The version of the update.</param>
        /// <param name="updateId">The update id.</param>
        /// <param name="name">The product name.</param>
        /// <param name="url">The download URL.</param>
        /// <param name="type">The product type.</param>
        /// <param name="extractDirectory">Where the download goes, under the application directory.</param>
        /// <param name="updateTag">The update tag (the installer's file name for some products).</param>
        public StoreDownload(string version, int updateId, string name, string url, ProductType type, string extractDirectory, string updateTag)
            : base(url, extractDirectory)
        {
            _version = new VersionType(version);
            _updateId = updateId;
            _prodName = name;
            _productType = type;
            _updateTag = updateTag;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the product name.
        /// </summary>
        public string ProdName
        {
            get { return _prodName; }
            set { _prodName = value; }
        }

        /// <summary>
        /// Gets the name of the download: the product name.
        /// </summary>
        public string Name
        {
            get { return _prodName; }
        }

        /// <summary>
        /// Gets or sets the product description.
        /// </summary>
        public string ProdDescription
        {
            get { return _prodDescription; }
            set { _prodDescription = value; }
        }

        /// <summary>
        /// Gets or sets the product id.
        /// </summary>
        public string ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }

        /// <summary>
        /// Gets or sets the product type.
        /// </summary>
        [XmlIgnore]
        public ProductType ProductType
        {
            get { return _productType; }
            set { _productType = value; }
        }

        /// <summary>
        /// Gets or sets the update id; -1 when the download is no update.
        /// </summary>
        public int UpdateID
        {
            get { return _updateId; }
            set { _updateId = value; }
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        public VersionType Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// Gets or sets the release date as the store gives it.
        /// </summary>
        public string ReleaseDate
        {
            get { return _releaseDate; }
            set { _releaseDate = value; }
        }

        /// <summary>
        /// Gets or sets the update tag.
        /// </summary>
        public string UpdateTag
        {
            get { return _updateTag; }
            set { _updateTag = value; }
        }

        /// <summary>
        /// Gets or sets whether this download was downloaded before.
        /// </summary>
        public bool PreviouslyDownloaded
        {
            get { return _previouslyDownloaded; }
            set { _previouslyDownloaded = value; }
        }

        #endregion
    }
}
