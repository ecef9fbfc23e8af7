using ELTADOR.Business;

namespace ELTADOR.CoPilot.Central.Business
{
    /// <summary>
    /// An interface for downloadable and queueable products.
    /// </summary>
    public interface IQueuedProcess
    {
        #region Properties

        /// <summary>
        /// The action that will be taken on this product (download, install, download+install)
        /// </summary>
        QueueAction Action
        {
            // The action is the only settable member, so a queue can change what it does with an
            // item without replacing the item.
            get; set;
        }

        /// <summary>
        /// The name of the product in friendly terms.
        /// </summary>
        string Name
        {
            get;
        }

        /// <summary>
        /// The product id used to track this through the backend
        /// </summary>
        string ProductId
        {
            get;
        }

        /// <summary>
        /// The size of the product once its on the drive (this will ultimately be inaccurate maybe).
        /// </summary>
        long Size
        {
            // This is the size once the product is on the drive, which may differ from the
            // download size.
            get;
        }

        #endregion
    }

    /// <summary>
    /// An interface for regional information.
    /// </summary>
    public interface IRegional
    {
        #region Properties

        /// <summary>
        /// Gets or sets the region the content data in question applies to.
        /// </summary>
        string Region
        {
            get;
            // Settable so that content can be given a region after it has been built, for example
            // POI sets that are moved between regional folders.
            set;
        }

        #endregion
    }

    /// <summary>
    /// An interface for content that is dependent on a particular language to make sense, 
    /// e.g. map sets with languages, or voice sets in different languages.
    /// </summary>
	public interface ICultural
	{
		#region Properties

		/// <summary>
		/// Indicates the culture for which the content is applicable.
        /// Ex. en-US for US English map content, or fr-FR for
        /// French France map content.
		/// </summary>
		string Culture
		{
			get;
			// Uses culture names such as "en-US", as in the example above.
			set;
		}

		#endregion
	}
}
