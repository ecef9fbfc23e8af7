/*
 * Wraps one map style file as content of type MapConfiguration, taking name, full path and length
 * from a FileInfo at construction. Each property reads a base-class field, and Tag shares
 * _comments with the base CompareTo, which sorts by it first and then by name. ValidateContent
 * re-reads the file from disk and refreshes the stored size.
 */
using System;
using System.IO;

using ELTADOR.Business;

namespace ELTADOR.CoPilot.Central.Business.Content
{
    /// <summary>
    /// MapStyle Content Data File
    /// </summary>
    public class MapStyleContentData : ContentData
    {
        private const string EXT_DOT_STB = ".stb";


        
        public override string Name
        {
            get { return _name; }
        }

        public override string Path
        {
            get { return _path; }
        }

        /// <summary>
        /// Size of the file.
        /// </summary>
        public override long Size
        {
            get
            {
                return _size;
            }
        }

        public override ProductType ProductType
        {
            get { return _type; }
        }

        public override string ProductId
        {
            get { return _productId; }
            set
            {
                // A null value throws here, since Trim is called on it.
                _productId = value.Trim();
            }
        }

        public override int UpdateId
        {
            get { return _updateId; }
            set { _updateId = value; }
        }

        public override string Tag
        {
            get { return _comments; }
            set { _comments = value; }
        }

        public override string Version
        {
            get
            {
                // _version is never assigned in this class, so this returns the base default
                // "n/a".
                return _version;
            }
        }

        public MapStyleContentData(FileInfo file)
        {
            _name = file.Name;
            _path = file.FullName;
            // The size is fixed here and changes only when ValidateContent succeeds.
            _size = file.Length;
            _type = ProductType.MapConfiguration;
        }

        /// <summary>
        /// Validate the content to insure the file still exists and get the size.
        /// </summary>
        /// <returns></returns>
        public override bool ValidateContent()
        {
            // Assume FileInfo.Exists will reload the file properties.
            FileInfo fi = new FileInfo(_path);
            // The extension match ignores case, so "a.STB" passes; a missing file or other
            // extension returns false and keeps the old size.
            if (fi.Exists && 0 == String.Compare(fi.Extension, EXT_DOT_STB, StringComparison.OrdinalIgnoreCase))
            {
                _size = fi.Length;
                return true;
            }

            return false;
        }
    }
}
