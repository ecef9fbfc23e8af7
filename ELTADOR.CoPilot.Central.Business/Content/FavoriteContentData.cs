using System;
using System.IO;
using ELTADOR.Business;

namespace ELTADOR.CoPilot.Central.Business.Content 
{
    /// <summary>
    /// This class represents a favorites content entry.
    /// </summary>
    public class FavoriteContentData : ContentData
    {
        #region Local Constant(s)
        /// <summary>
        /// ValidateContent accepts only this exact file name, compared without regard to case. Any
        /// other name in the same folder is invalid.
        /// </summary>
        private const string FAV_FILE = "favorites.lst";

        #endregion

        #region Public Constructor(s)
        /// <summary>
        /// Constructor to create FavoriteContentData from the FileInfo object
        /// The favorite content data object is used on the Offloader class scenarios.
        /// </summary>
        /// <param name="fileInfo">The file information.</param>
        public FavoriteContentData(FileInfo fileInfo)
        {
            _type = ProductType.SavedFavorites;
            _path = fileInfo.FullName;
            // FileInfo.Length reads the file system and throws if the file does not exist. The
            // entry must point at an existing file.
            _size = fileInfo.Length;
            _name = fileInfo.Name;
        }

        /// <summary>
        /// FavoriteContentData Constructor
        /// </summary>
        /// <param name="name">Favorite file name</param>
        /// <param name="path">Path to the favorite file</param>
        /// <param name="size">Size of the favorite file</param>
        public FavoriteContentData(string name, string path, long size)
        {
            _name = name;
            // This joins with a literal backslash, so path is expected without a trailing
            // separator. For example, "C:\Fav" and "favorites.lst" give "C:\Fav\favorites.lst".
            // The other constructor stores FileInfo.FullName unchanged instead.
            _path = path + @"\" + name;
            _size = size;
            _type = ProductType.SavedFavorites;
        }

        #endregion

        /// <summary>
        /// Gets a friendly name for display.
        /// </summary>
        /// <value>The name.</value>
        public override string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// The path to the content.
        /// </summary>
        /// <value>The path.</value>
        public override string Path
        {
            get { return _path; }
        }

        /// <summary>
        /// The size of the content.
        /// </summary>
        /// <value>The size.</value>
        public override long Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Gets or sets the product id.
        /// </summary>
        /// <value>The product id.</value>
        public override string ProductId
        {
            get { return _productId; }
            // Surrounding whitespace is stripped before storing. Assigning null throws here,
            // because Trim is called on the value.
            set { _productId = value.Trim(); }
        }

        /// <summary>
        /// Gets or sets the update id.
        /// </summary>
        /// <value>The update id.</value>
        public override int UpdateId
        {
            get { return _updateId; }
            set { _updateId = value; }
        }

        /// <summary>
        /// Gets the type of the product.
        /// </summary>
        /// <value>The type of the product.</value>
        public override ProductType ProductType
        {
            get { return _type; }
        }

        /// <summary>
        /// Gets the tag for content comments.
        /// </summary>
        public override string Tag
        {
            get { return _comments; }
            set { _comments = value; }
        }

        /// <summary>
        /// Getst the version for the content
        /// </summary>
        public override string Version
        {
            get { return _version; }
        }

        /// <summary>
        /// Validates a favorite file via its favorites.lst file name
        /// </summary>
        /// <returns></returns>
        public override bool ValidateContent()
        {
            // Building a FileInfo does not touch the disk, so validation never checks that the
            // file exists.
            FileInfo sFileInfo = new FileInfo(_path);

            // Only the file-name part of the path is compared, and the directory is ignored.
            // "FAVORITES.LST" passes.
            if (string.Compare(sFileInfo.Name, FAV_FILE, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }

            return false;
        }
    }
}
