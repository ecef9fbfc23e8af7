using System;

namespace ELTADOR.Business
{
    /// <summary>
    /// What a click on a piece of marketing content does; the store sends it as a number.
    /// </summary>
    public enum MarketingContentType
    {
        /// <summary>Opens a store page; ContentData names a StoreContent value.</summary>
        Store = 0,
        /// <summary>Adds a product to the cart; ContentData is the product id.</summary>
        Product = 1,
        /// <summary>Opens a web site; ContentData is the URL.</summary>
        URL = 2,
        /// <summary>Shows local content; ContentData names a ProductType value.</summary>
        MAK = 3
    }

    /// <summary>
    /// A piece of marketing content from the store: an image with a tool tip and an action.
    /// </summary>
    public class MarketingContent
    {
        private int _contentId;
        private string _contentData = string.Empty;
        private string _contentText = string.Empty;
        private MarketingContentType _contentType;
        private Uri _imageUri;
        private DateTime _addedOn;
        private DateTime _modifiedOn;

        public int ContentId
        {
            get { return _contentId; }
            set { _contentId = value; }
        }

        /// <summary>
        /// Gets or sets the data of the action; its meaning depends on ContentType.
        /// </summary>
        public string ContentData
        {
            get { return _contentData; }
            set { _contentData = value; }
        }

        public string ContentText
        {
            get { return _contentText; }
            set { _contentText = value; }
        }

        public MarketingContentType ContentType
        {
            get { return _contentType; }
            set { _contentType = value; }
        }

        public Uri ImageUri
        {
            get { return _imageUri; }
            set { _imageUri = value; }
        }

        public DateTime AddedOn
        {
            get { return _addedOn; }
            set { _addedOn = value; }
        }

        public DateTime ModifiedOn
        {
            get { return _modifiedOn; }
            set { _modifiedOn = value; }
        }
    }
}
