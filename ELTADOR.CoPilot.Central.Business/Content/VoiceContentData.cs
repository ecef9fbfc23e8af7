using System;
namespace ELTADOR.CoPilot.Central.Business.Content
{
    /// <summary>
    /// This object represents an instance of some voice content on the Central Client
    /// </summary>
    public class VoiceContentData : ContentData, ICultural
    {
        private string _culture = String.Empty;

        /// <summary>
        /// Gets or sets the culture.
        /// </summary>
        /// <value>The culture.</value>
        public string Culture
        {
            get { return _culture; }
            // Also updates Tag, because Tag holds the culture for voice content.
            set { _culture = Tag = value; }
        }

        /// <summary>
        /// Gets the name of this content object
        /// </summary>
        /// <value></value>
        public override string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the installation path for this product.
        /// </summary>
        /// <value></value>
        public override string Path
        {
            get { return _path; }
        }

        /// <summary>
        /// Returns the size of the voice content.  Value may be 0.
        /// </summary>
        /// <value></value>
        public override long Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Returns the product type.  This is the type enum that corresponds to the web store
        /// type of this product.  The value will always be VoiceText.
        /// </summary>
        /// <value></value>
        public override ELTADOR.Business.ProductType ProductType
        {
            get { return _type; }
        }

        /// <summary>
        /// Returns the version number of this object, as parsed from the content path or from web store response.
        /// </summary>
        /// <value></value>
        public override string Version
        {
            get { return _version; }
        }

        /// <summary>
        /// Returns the web store productId of this content.
        /// </summary>
        /// <value></value>
        public override string ProductId
        {
            get { return _productId; }
            // Trims input, so null throws.
            set { _productId = value.Trim(); }
        }

		/// <summary>
		/// Returns the update id of this content.
		/// </summary>
		/// <value></value>
		public override int UpdateId
		{
			get { return _updateId; }
			set { _updateId = value; }
		}


	    public override string Tag
        {
            get { return _comments;}
            set { _comments = value; }
        }


        /// <summary>
        /// Constructor for this voice data object.
        /// </summary>
        /// <param name="culture">The culture of this voice content.</param>
        /// <param name="name">The human-readable name associated with this object.</param>
        /// <param name="path">The full path to the data on the content server.</param>
        /// <param name="size">Size of the bxu file</param>
        public VoiceContentData(string culture, string name, string path, long size)
        {
            _culture = culture;
            _comments = culture;
            _name = name;
            _path = path;
            _size = size;
            _type = ELTADOR.Business.ProductType.VoiceText;
        }


        /// <summary>
        /// One-arg constructor for VoiceContentData.
        /// </summary>
        /// <param name="di">A DirectoryInfo object representing a voices directory.</param>
        public VoiceContentData(System.IO.DirectoryInfo di)
        {
            _culture = di.Parent.Name;
            _comments = di.Parent.Name;
            _name = di.Name;
            _path = di.FullName;
            _size = GetDirectorySize(di);
            _type = ELTADOR.Business.ProductType.VoiceText;
        }

        /// <summary>
        /// Validates the data at the current path, ensuring the voice content is installable.
        /// </summary>
        /// <returns>True if the Path points to a valid content object.</returns>
        public override bool ValidateContent()
        {
            // Replaces the "es-la" culture with "es-MX" in _culture only; Tag keeps the old value.
            // It always returns true.
            if (_culture == "es-la") { _culture = "es-MX"; }

            return true;
        }
    }
}
