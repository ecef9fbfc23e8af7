using System;
using System.IO;
using ELTADOR.Business;

namespace ELTADOR.CoPilot.Central.Business.Content
{
    /// <summary>
    /// This class represents a trip content entry.
    /// </summary>
    public class TripContentData : ContentData
    {
        #region Local Constant(s)
        /// <summary>
        /// The leading dot is required, because FileInfo.Extension includes it. The comparison
        /// ignores case.
        /// </summary>
        private const string EXT_DOT_TRP = ".trp";

        #endregion

        #region Public Constructor(s)
        /// <summary>
        /// Constructor to extract TripContentData from a file
        /// </summary>
        /// <param name="file">File to extract data from</param>
        public TripContentData(FileInfo file)
        {
            _type = ProductType.SavedTrip;
            _path = file.FullName;
            // FileInfo.Length throws if the file does not exist, so the entry must point at an
            // existing file.
            _size = file.Length;
            _name = file.Name;
        }

        /// <summary>
        /// TripContentData constructor (main one used by ...ContentDataFactory)
        /// </summary>
        /// <param name="name">Trip name</param>
        /// <param name="path">Path for the trp file</param>
        /// <param name="size">File size of the trp file</param>
        public TripContentData(string name, string path, long size)
        {
            _name = name;
            // Path.Combine inserts a separator only when one is needed. If name is an absolute
            // path, path is ignored.
            _path = System.IO.Path.Combine(path, name);
            _size = size;
            _type = ProductType.SavedTrip;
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
        /// Gets the type of the product.
        /// </summary>
        /// <value>The type of the product.</value>
        public override ProductType ProductType
        {
            get { return _type; }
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
        /// Validates TRIP files via .TRP extension
        /// </summary>
        public override bool ValidateContent()
        {
            // Building a FileInfo does not touch the disk, so only the name is checked, not
            // existence.
            FileInfo sFileInfo = new FileInfo(_path);
            // Only the last extension counts. "a.trp" and "A.TRP" pass, while "a.trp.bak" and a
            // name with no extension fail.
            if (string.Compare(sFileInfo.Extension, EXT_DOT_TRP, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }

            return false;
        }
    }
}
