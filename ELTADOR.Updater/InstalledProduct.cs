/*
 * Holds the name, version, install location, executable name and product type of an installed
 * product, and orders products by name so they can be sorted. Setters trim the name, location and
 * executable name, but store the version as given.
 */
using System;
using ELTADOR.Business;

namespace ELTADOR.Updater
{
    public class InstalledProduct : IComparable
    {
        private string _productName;
        private string _installLocation;
        private string _productVersion;
        private string _exeName;
        private ProductType _productType;

        public string ProductName
        {
            get { return _productName; }
            // Trimming a null value throws NullReferenceException, so every string setter except
            // Version rejects null.
            set { _productName = value.Trim(); }
        }

        public string Version
        {
            get { return _productVersion; }
            set { _productVersion = value; }
        }

        public string InstallLocation
        {
            get { return _installLocation; }
            set { _installLocation = value.Trim(); }
        }

        public string ExeName
        {
            get { return _exeName; }
            set { _exeName = value.Trim(); }
        }

        public ProductType ProductType
        {
            get { return _productType; }
            set { _productType = value; }
        }

        /// <summary>
        /// Keeps the name untrimmed and sets the location to an empty string; ExeName stays null
        /// until set.
        /// </summary>
        public InstalledProduct(string name, string version)
        {
            _productName = name;
            _productVersion = version;
            _installLocation = string.Empty;
        }

        public InstalledProduct(string name, string version, string location)
        {
            _productName = name.Trim();
            _productVersion = version;
            _installLocation = location.Trim();
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            InstalledProduct ip = obj as InstalledProduct;

            // A null argument also ends here, because the as cast yields null.
            if (ip == null)
                throw new ArgumentException("obj is not of type InstalledProduct.");

            // Uses the culture-sensitive string comparison, so "Alpha" sorts before "Beta".
            return _productName.CompareTo(ip.ProductName);
        }

        #endregion
    }
}
