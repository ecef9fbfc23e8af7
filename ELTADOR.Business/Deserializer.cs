using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace ELTADOR.Business
{
    /// <summary>
    /// Turns tables of store data into business objects.
    /// </summary>
    public static class Deserializer
    {
        /// <summary>
        /// Turns a table of application updates into a StoreDownloadCollection, one download per row.
        /// The columns update_id, product_id, product_type_id (or product_category),
        /// http_download_url, previously_downloaded and update_tag fill the members of the same
        /// meaning; version_xml holds the rest of the download as XML-serialized StoreDownload,
        /// e.g. &lt;StoreDownload&gt;&lt;ProdName&gt;..&lt;/ProdName&gt;&lt;FileSize&gt;..&lt;/FileSize&gt;
        /// &lt;Version&gt;&lt;Major&gt;9&lt;/Major&gt;..&lt;/Version&gt;&lt;/StoreDownload&gt;.
        /// </summary>
        /// <param name="table">The updates, one per row.</param>
        /// <param name="useCategoryName">True to take the product type from product_category by
        /// name, false to take it from the number in product_type_id.</param>
        /// <returns>A StoreDownloadCollection.</returns>
        public static object XmlDeserialize(DataTable table, bool useCategoryName)
        {
            StoreDownloadCollection list = new StoreDownloadCollection();
            XmlSerializer serializer = new XmlSerializer(typeof(StoreDownload));

            foreach (DataRow row in table.Rows)
            {
                StoreDownload download;
                string xml = row["version_xml"].ToString();
                if (xml.Length > 0)
                {
                    using (StringReader reader = new StringReader(xml))
                    {
                        download = (StoreDownload)serializer.Deserialize(reader);
                    }
                }
                else
                {
                    download = new StoreDownload();
                }

                download.UpdateID = int.Parse(row["update_id"].ToString(), CultureInfo.InvariantCulture);
                download.ProductId = row["product_id"].ToString();
                if (useCategoryName)
                    download.ProductType = (ProductType)Enum.Parse(typeof(ProductType), row["product_category"].ToString());
                else
                    download.ProductType = (ProductType)int.Parse(row["product_type_id"].ToString(), CultureInfo.InvariantCulture);
                download.HttpDownloadUrl = row["http_download_url"].ToString();
                string previous = row["previously_downloaded"].ToString();
                download.PreviouslyDownloaded = previous == "1" || string.Equals(previous, bool.TrueString, StringComparison.OrdinalIgnoreCase);
                download.UpdateTag = row["update_tag"].ToString();

                list.Add(download);
            }

            return list;
        }
    }
}
