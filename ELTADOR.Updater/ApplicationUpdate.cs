/*
 * A flat record of one update that is filled from either of two source types. Each constructor
 * copies the same eight values field by field, so updates from either source share one shape.
 */
using System;

namespace ELTADOR.Updater
{
    /// <summary>
    /// This class holds one update as it is listed, checked and downloaded by the updater
    /// </summary>
    public class ApplicationUpdate
    {
        #region Public Properties

        public string ServerVersionNumber { get; set; }

        public string ProductName { get; set; }

        public string ExtractLocation { get; set; }

        public string HTTPDownloadURL { get; set; }

        public string HTTPDownloadURL64Bit { get; set; }

        public int UpdateID { get; set; }

        public string UpdateTag { get; set; }

        /// <summary>
        /// Kept as text and copied unchanged from either source, with no parsing.
        /// </summary>
        public string FileSize { get; set; }

        #endregion Public Properties

        #region Constructors

        public ApplicationUpdate(ELTADORStore.Update update)
        {
            ServerVersionNumber = update.ServerVersionNumber;
            ProductName = update.ProductName;
            ExtractLocation = update.ExtractLocation;
            HTTPDownloadURL = update.HTTPDownloadURL;
            HTTPDownloadURL64Bit = update.HTTPDownloadURL64Bit;
            UpdateID = update.UpdateID;
            UpdateTag = update.UpdateTag;
            FileSize = update.FileSize;
        }

        public ApplicationUpdate(ELTADOR.Business.StoreDownload download)
        {
            // The Version is stored as its string form, matching the string ServerVersionNumber
            // taken from the store Update.
            ServerVersionNumber = download.Version.ToString();
            ProductName = download.ProdName;
            // The field names differ between the sources: ExtractDirectory feeds ExtractLocation,
            // and ProdName feeds ProductName.
            ExtractLocation = download.ExtractDirectory;
            HTTPDownloadURL = download.HttpDownloadUrl;
            HTTPDownloadURL64Bit = download.HttpDownloadUrl64Bit;
            UpdateID = download.UpdateID;
            UpdateTag = download.UpdateTag;
            FileSize = download.FileSize;
        }

        #endregion Constructors

        // The text shown in the list of updates
        public override string ToString()
        {
            // Joins the name and the version with one space; for example, "Viewer" at "2.1" gives
            // "Viewer 2.1".
            return ProductName + " " + ServerVersionNumber;
        }
    }
}
