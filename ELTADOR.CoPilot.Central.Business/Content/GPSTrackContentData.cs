/*
 * Describes one GPS track file as content, recording its name, full path, size and creation time.
 * It is accepted only when the path has a .gps extension. Both constructors fix the product type
 * to GPSTrackData; the FileInfo one reads everything from the file, while the other joins a folder
 * and name.
 */
using System;
using System.IO;

namespace ELTADOR.CoPilot.Central.Business.Content
{
    public class GPSTrackContentData : ContentData
    {
        private const string EXT_DOT_GPS = ".gps";
        private DateTime _createdOn;

        public override string Name
        {
            get { return _name; }
        }

        public override string Path
        {
            get { return _path; }
        }

        public override long Size
        {
            get { return _size; }
        }

        public override ELTADOR.Business.ProductType ProductType
        {
            get { return _type; }
        }

        public override string ProductId
        {
            get { return _productId; }
            set { _productId = value.Trim(); }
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
            get { return _version; }
        }

        public DateTime CreatedOn
        {
            get { return _createdOn; }
        }

        /// <summary>
        /// Reading Length throws FileNotFoundException when the file does not exist.
        /// </summary>
        public GPSTrackContentData(FileInfo file)
        {
            _type = ELTADOR.Business.ProductType.GPSTrackData;
            _name = file.Name;
            _path = file.FullName;
            _size = file.Length;
            _createdOn = file.CreationTime;
        }

        public GPSTrackContentData(string name, string path, long size, DateTime createTime)
        {
            _createdOn = createTime;
            _name = name;
            // Joins folder and name with a backslash, e.g. path C:\Tracks and name a.gps give
            // C:\Tracks\a.gps.
            _path = path + @"\" + name;
            _size = size;
            _type = ELTADOR.Business.ProductType.GPSTrackData;
        }

        /// <summary>
        /// The extension is compared without regard to case, so trip.GPS passes. trip.gpx fails,
        /// and so does a path with no extension, which gives an empty string.
        /// </summary>
        public override bool ValidateContent()
        {
            string extension = System.IO.Path.GetExtension(_path);
            if (String.Compare(extension, EXT_DOT_GPS, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }

            return false;
        }
    }
}
