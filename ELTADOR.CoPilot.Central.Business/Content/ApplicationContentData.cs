/*
 * Describes an application package on disk as a ContentData item whose ProductType is always
 * Application. It is built either from an explicit name, path and size, or from a DirectoryInfo
 * whose Name and FullName become the name and path. ValidateContent checks that the stored path
 * names an existing directory. When it does, it refreshes the size from GetDirectorySize, so Size
 * reflects the directory's contents only after a successful validation.
 */
using System;
using System.IO;

using ELTADOR.Business;
using ELTADOR.Communication;

namespace ELTADOR.CoPilot.Central.Business.Content
{
    public class ApplicationContentData : ContentData
    {
        public ApplicationContentData(string name, string path, long size)
        {
            _name = name;
            _path = path;
            _size = size;
            _type = ProductType.Application;
        }

        /// <summary>
        /// This constructor does not assign _size; ValidateContent computes it from the directory.
        /// </summary>
        public ApplicationContentData(DirectoryInfo di)
        {
            _name = di.Name;
            _path = di.FullName;
            _type = ProductType.Application;
        }

        public override string Name
        {
            get
            {
                return _name;
            }
        }

        public override string Path
        {
            get
            {
                return _path;
            }
        }

        public override long Size
        {
            get
            {
                return _size;
            }
        }
        
        public override ProductType ProductType
        {
            get
            {
                return _type;
            }
        }

        public override string ProductId
        {
            get
            {
                return _productId;
            }
            set
            {
                // Surrounding whitespace is removed on set, so " A1 " is stored as "A1".
                _productId = value.Trim();
            }
        }

        public override int UpdateId
        {
            get
            {
                return _updateId;
            }
            set
            {
                _updateId = value;
            }
        }

        public override string Tag
        {
            get
            {
                return _comments;
            }
            set
            {
                _comments = value;
            }
        }

        public override string Version
        {
            get
            {
                return _version;
            }
        }

        public override bool ValidateContent()
        {
            // An empty path fails at once without touching the file system.
            if (_path.Length == 0)
            {
                return false;
            }
            else
            {
                DirectoryInfo di = new DirectoryInfo(_path);
                if (di.Exists)
                {
                    // The size is recomputed on every successful validation, so it tracks the
                    // directory as it is now.
                    _size = GetDirectorySize(di);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
