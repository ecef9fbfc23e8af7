using System;
using System.IO;

using ELTADOR.Business;


namespace ELTADOR.CoPilot.Central.Business.Content
{
	/// <summary>
	/// Base class for content data.
	/// </summary>
    public abstract class ContentData : IComparable
    {

		#region Fields
		/// <summary>
		/// Product id.
		/// </summary>
        protected string _productId = string.Empty;

        /// <summary>
        /// FI UPDATE ID.
        /// </summary>
        protected int _updateId = -1;

        /// <summary>
        /// User comments.
        /// </summary>
        protected string _comments = string.Empty;

		/// <summary>
		/// Display string for Version.
		/// </summary>
        protected string _version = "n/a";

		/// <summary>
		/// Content name.
		/// </summary>
		protected string _name = string.Empty;

		/// <summary>
		/// Product path.
		/// </summary>
		protected string _path = string.Empty;

		/// <summary>
		/// Product size.
		/// </summary>
		protected long _size;

		/// <summary>
		/// Product type.
		/// </summary>
        protected ProductType _type;
		#endregion Fields

		#region Properties
		/// <summary>
		/// The name of the content.
		/// I.E. United States - Eastern, Navigation 
		/// </summary>
        public abstract string Name
        {
            get;
        }

		/// <summary>
		/// Full path to the content.
		/// </summary>
        public abstract string Path
        {
            get;
        }

		/// <summary>
		/// The size of the content in bytes.
		/// </summary>
        public abstract long Size
        {
            get;
        }

		/// <summary>
		/// The product type.
		/// </summary>
        public abstract ProductType ProductType
        {
            get;
        }

		/// <summary>
		/// The version of the content.
		/// I.E. 2008.Q2
		/// </summary>
        public abstract string Version
        {
            get;
        }

		/// <summary>
		/// The product id.
		/// </summary>
        public abstract string ProductId
        {
            get;
            set;
        }

        /// <summary>
        /// FI Update Id.
        /// </summary>
        public abstract int UpdateId
        {
            get;
            set;
        }

		/// <summary>
		/// Tag string.
		/// </summary>
        public abstract string Tag
        {
            get;
            set;
        }

        #endregion Properties

        #region Methods 

        /// <summary>
		/// Validate the content.
		/// </summary>
        public abstract bool ValidateContent();

		/// <summary>
		/// Method to get the total size of a directory and all of its child directories.
		/// Map data is organized into sub directories.
		/// </summary>
		/// <param name="di"></param>
		/// <returns></returns>
        protected long GetDirectorySize(DirectoryInfo di)
        {
            // Running total in bytes; a directory with no files and no subdirectories yields 0.
            long size = 0;

            // Only files directly in this directory are counted here; nested files are added by
            // the recursive call below.
            foreach (FileInfo info in di.GetFiles())
            {
                size += info.Length;
            }

            // Recursion depth follows the directory nesting depth, so every level of the map data
            // tree is included in the total.
            foreach (DirectoryInfo childdi in di.GetDirectories())
            {
                size += GetDirectorySize(childdi);
            }

            return size;
        }


        #region IComparable Members

        public int CompareTo(object obj)
        {
            // The "as" cast yields null for both a null argument and a non-ContentData object, so
            // both cases throw below.
            ContentData thatSortValue = obj as ContentData;
            if (thatSortValue == null)
            {
                throw new ArgumentException("Argument is not ContentData.", "obj");
            }

            // Primary sort key is the tag, which is held in _comments and exposed by Tag, compared
            // without regard to case or culture.
            int result = String.Compare(_comments, thatSortValue.Tag, StringComparison.InvariantCultureIgnoreCase);
            if (result == 0)
            {
                return String.Compare(_name, thatSortValue.Name, StringComparison.InvariantCultureIgnoreCase);
            }
            else
            {
                return result;
            }
        }
        #endregion
        #endregion Methods
		
    }
}
