using System;
using System.IO;
using ELTADOR.Business;
using ELTADOR.CoPilot.DataUtilities;

namespace ELTADOR.CoPilot.Central.Business.Content
{
    /// <summary>
    /// This class represents a theme content entry.
    /// </summary>
    public class ThemeContentData : ContentData
    {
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
            get 
            { 
                return _comments;
            }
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
        /// ThemeContentData Constructor
        /// </summary>
        /// <param name="di">Theme DirectoryInfo</param>
        public ThemeContentData(DirectoryInfo di)
        {
            _name = di.Name;
            _path = di.FullName;
            // The size of a directory theme is computed once, when the entry is built. Later
            // changes on disk are not reflected.
            _size = GetDirectorySize(di);
            _type = ProductType.TransferTheme;
        }

        /// <summary>
        /// ThemeContentData Constructor
        /// </summary>
        /// <param name="file">Theme FileInfo</param>
        public ThemeContentData(FileInfo file)
            : this(file.Name, file.FullName, file.Length)
		{
		}

        /// <summary>
        /// ThemeContentData Constructor
        /// </summary>
        /// <param name="name">Theme Name</param>
        /// <param name="path">Theme Path</param>
        /// <param name="size">Theme Size</param>
        public ThemeContentData(string name, string path, long size)
        {
            // These assignments are defaults. A name with an extension has its name and version
            // replaced below, and a directory path may be extended below.
            _name = name;
            _path = path;

            //if a file in the transferdata dir, pull out version, default Name (friendly name to product name)
            if( System.IO.Path.HasExtension(name) )
			{
				// A name with an extension is treated as a transfer file. Its friendly name and
				// version come from attributes read out of the file name, which overrides the name
				// stored above. The FileInfo constructor always reaches this branch when the file
				// has an extension.
				var ca = Packer.ExtractContentAttributes(name);
				_version = ca["version"];
				_name = ca["name"];
			}
            else if( !System.IO.Path.HasExtension(path) )
            {
				//if a dir in the themedata dir, add name to the path
				_path = System.IO.Path.Combine(path, name);
			}

			_size = size;
			_type = ProductType.TransferTheme;
        }

        /// <summary>
        /// Always return true so we don't auto delete any Theme files/directories.
        /// </summary>
        public override bool ValidateContent()
        {
            return true;
        }
    }
}
