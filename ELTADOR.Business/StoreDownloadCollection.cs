using System;
using System.Collections.Generic;
using ELTADOR.Net;

namespace ELTADOR.Business
{
    /// <summary>
    /// A list of store downloads.
    /// </summary>
    public class StoreDownloadCollection : DownloadCollection
    {
        /// <summary>
        /// Gets the store download at the specified index.
        /// </summary>
        public new StoreDownload this[int index]
        {
            get { return (StoreDownload)base[index]; }
        }

        /// <summary>
        /// Returns the downloads of one product type, in list order.
        /// </summary>
        /// <param name="type">The product type.</param>
        public IList<Download> GetCollection(ProductType type)
        {
            return FindAll(delegate(Download d) { return ((StoreDownload)d).ProductType == type; });
        }

        /// <summary>
        /// Returns the downloads of one product type whose version is newer than the given one.
        /// </summary>
        /// <param name="type">The product type.</param>
        /// <param name="version">The version already installed.</param>
        public IList<Download> GetCollection(ProductType type, VersionType version)
        {
            return FindAll(delegate(Download d)
            {
                StoreDownload sd = (StoreDownload)d;
                return sd.ProductType == type && sd.Version > version;
            });
        }

        /// <summary>
        /// Sorts the downloads by product name, then by version, oldest first, so the updates of
        /// one product follow each other in the order they have to be applied.
        /// </summary>
        public new void Sort()
        {
            base.Sort(delegate(Download x, Download y)
            {
                StoreDownload a = (StoreDownload)x;
                StoreDownload b = (StoreDownload)y;
                int result = string.Compare(a.ProdName, b.ProdName, StringComparison.OrdinalIgnoreCase);
                if (result == 0)
                    result = (a.Version < b.Version) ? -1 : ((a.Version > b.Version) ? 1 : 0);
                return result;
            });
        }
    }
}
