/*
 * Defines the event argument objects that this business layer passes to handlers for update
 * discovery, update lists, transfers, progress reporting, content data refreshes, coordinator
 * device lists, marketing content, map selection and KML conversion results. Each class takes its
 * values in a constructor, keeps them in private fields and exposes them through properties. Some
 * properties have setters, so a handler can change what the raiser reads back after the event.
 * Only a few properties compute anything: Progress clamps negatives, ContentDataEventArgs turns a
 * RefreshOption into two flags, and KmlConversionEventArgs turns a null message into an empty one.
 */
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.Business;
using System;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using ELTADOR.Utilities;
using ELTADOR.Security;
namespace ELTADOR.CoPilot.Central.Business
{
    #region Event Arg Classes
    /// <summary>
    /// Carries the kind of update that became available; the value is fixed at construction and has
    /// no setter.
    /// </summary>
    public class UpdatesAvailableEventArgs : EventArgs
    {
        #region private variables
        private UpdateType _type;
        #endregion
        public UpdateType UpdateType
        {
            get { return _type; }
        }
        /// <summary>
        /// the UpdatesAvailableEventArgs constructor
        /// </summary>
        public UpdatesAvailableEventArgs(UpdateType type)
        {
            _type = type;
        }

    }
    public class UpdateCollectionEventArgs : EventArgs
    {
        #region private variables
        /// <summary>
        /// Held by reference as passed, with no null check, so the raiser and every handler see the
        /// same collection instance.
        /// </summary>
        private StoreDownloadCollection _list;
        #endregion

        public StoreDownloadCollection UpdatesCollection
        {
            get { return _list; }
        }
        /// <summary>
        /// the UpdateCollectionEventArgs constructor
        /// </summary>
        public UpdateCollectionEventArgs(StoreDownloadCollection list)
        {
            _list = list;
        }

    }

    /// <summary>
    /// All three values are settable, so a handler can change the account, enable flag or
    /// previous-downloads choice after the event is raised.
    /// </summary>
    public class UpdateListRequestEventArgs : EventArgs
    {
        #region private variables
        private bool _enable;
        private long _accountId;
        private bool _showPrevious;   
        #endregion

        public bool Enabled
        {
            get { return _enable; }
            set { _enable = value; }
        }
        public long AccountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }
        public bool ShowPrevious
        {
            get { return _showPrevious; }
            set { _showPrevious = value; }
        }
  
        /// <summary>
        /// the UpdateListRequestEventArgs constructor
        /// </summary>
        public UpdateListRequestEventArgs(bool enable, long accountId, bool previous)
 
        {
            _enable = enable;
            _accountId = accountId;
            _showPrevious = previous;
 
        }

    }

    public class UpdatesTransferredEventArgs : EventArgs
    {
        #region private variables
        /// <summary>
        /// Kept as one string; nothing here splits or checks it.
        /// </summary>
        private string _updateIds;
        #endregion
        public string UpdateIds
        {
            get { return _updateIds; }
            set { _updateIds = value; }
        }

        /// <summary>
        /// the UpdatesTransferredEventArgs constructor
        /// </summary>
        public UpdatesTransferredEventArgs(string updateIds)
        {
            _updateIds = updateIds;
        }

    }
    public class ProgressEventArgs : EventArgs
    {
        #region private variables
        /// <summary>
        /// Stays empty when the single-argument constructor is used.
        /// </summary>
        private string _filename = string.Empty;
        private int _value;
        /// <summary>
        /// Default label, which the single-argument constructor keeps because it never assigns a
        /// type.
        /// </summary>
        private string _type = GlobalResources.EventArgs_Downloading;
#endregion

        public string File
        {
            get { return _filename; }
        }
        public int Progress
        {
            // Negative values are reported as 0, for example -5 gives 0 and 42 gives 42; there is
            // no upper limit, so values above 100 pass through unchanged.
            get { if (0 < _value)  return _value; return 0; }
        }
        public string Type
        {
            get { return _type; }
        }
        /// <summary>
        /// the ProgressEventArgs constructor
        /// </summary>
        public ProgressEventArgs(string type, string fileName, int value)
        {
            _filename = fileName;
            _value = value;
            _type = type;
        }
        /// <summary>
        /// a ProgressEventArgs constructor
        /// </summary>
        public ProgressEventArgs(int value)
        {
            _value = value;
        }
    }

    public class ContentDataEventArgs : EventArgs
    {
        #region private variables
        /// <summary>
        /// Settable so a handler can flag cancellation for the raiser to read; this class never
        /// reads it itself.
        /// </summary>
        private bool _canceled;
        private RefreshOption _options;
        private ContentData _cd;
        #endregion
        public bool RefreshControls
        {
            // True for any option except None, so All sets both this and RefreshMemory, and None
            // clears both.
            get { return (RefreshOption.None != _options); }
        }
        public bool RefreshMemory
        {
            // True only for All; any option other than None and All refreshes controls but not
            // memory.
            get { return (RefreshOption.All == _options); }
        }
        public bool Canceled
        {
            get { return _canceled; }
            set { _canceled = value; }
        }
        public ContentData Data
        {
            get { return _cd; }
        }
        /// <summary>
        /// the ContentDataEventArgs constructor
        /// </summary>
        public ContentDataEventArgs(ContentData cd)
            : this(cd, RefreshOption.All)
        {
        }
        /// <summary>
        /// a ContentDataEventArgs constructor
        /// </summary>
        public ContentDataEventArgs(ContentData cd, RefreshOption opts)
        {
            _cd = cd;
            _options = opts;
        }

    }

    public class CoordinatorContentEventArgs : EventArgs
    {
        #region private variables
        /// <summary>
        /// The array is stored as passed, not copied, so changes to its elements are seen by
        /// everyone holding these args.
        /// </summary>
        private DeviceContentManager[] _availDevices;
        private bool _footprintAcquired;
        /// <summary>
        /// Read-only, unlike UpdateListRequestEventArgs, so handlers cannot change the account or
        /// the flags after construction.
        /// </summary>
        private long _accountId;
        private bool _showPreviousDownload;
        #endregion

        public DeviceContentManager[] AvailableDevices
        {
            get { return _availDevices; }
        }
        public bool FootprintAcquired
        {
            get { return _footprintAcquired; }
        }
        public long AccountId
        {
            get { return _accountId; }
        }
        public bool ShowPreviousDownloads
        {
            get { return _showPreviousDownload; }
        }

        /// <summary>
        /// the CoordinatorContentEventArgs constructor
        /// </summary>
        public CoordinatorContentEventArgs( DeviceContentManager[] availableDevices, bool footprintAcquired, long accountId, bool showPreviousDownload)
        {
            _availDevices = availableDevices;
            _footprintAcquired = footprintAcquired;
            _accountId = accountId;
            _showPreviousDownload = showPreviousDownload;

        }

    }
    public class MarketingContentRequestEventArgs : EventArgs
    {
        #region private variables
        /// <summary>
        /// Vendor and CustomerId both have setters, so a handler can change the request it
        /// receives.
        /// </summary>
        private string _vendor;
        private long _customerId;
        #endregion

        public string Vendor
        {
            get { return _vendor; }
            set { _vendor = value; }
        }
        public long CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }

        /// <summary>
        /// the MarketingContentRequestEventArgs constructor
        /// </summary>
        public MarketingContentRequestEventArgs(string vender, long customerId)
        {
            _vendor = vender;
            _customerId = customerId;
        }

    }

    public class MarketingContentRequestResultEventArgs : EventArgs
    {
        #region private variables
        /// <summary>
        /// Stored as passed; a null collection is accepted and returned as null from List.
        /// </summary>
        private Collection<MarketingContent> _list;
        #endregion

        public Collection<MarketingContent> List
        {
            get { return _list; }
        }

        /// <summary>
        /// the MarketingContentRequestResultEventArgs constructor
        /// </summary>
        public MarketingContentRequestResultEventArgs(Collection<MarketingContent> content)
        {
            _list = content;
        }

    }

    public class RequestMapListEventArgs : EventArgs
    {
        #region private variables
        /// <summary>
        /// Read-only account identifier, fixed at construction.
        /// </summary>
        private long _accountId;
        #endregion

        public long AccountId
        {
            get { return _accountId; }
        }

        /// <summary>
        /// the RequestMapListEventArgs constructor
        /// </summary>
        public RequestMapListEventArgs(long accountId)
        {
            _accountId = accountId;
        }

    }
    public class MapDataSelectedEventArgs : EventArgs
    {
        #region private variables
        private MapSet _theData;
        #endregion

        /// <summary>
        /// Has a setter, so a handler can replace the selected map set that the raiser reads back.
        /// </summary>
        public MapSet TheData
        {
            get { return _theData; }
            set { _theData = value; }
        }


        /// <summary>
        /// the MapDataSelectedEventArgs constructor
        /// </summary>
        public MapDataSelectedEventArgs(MapSet theData)
        {
            _theData = theData;
        }
    }

    public class MapDataSiblingEventArgs : EventArgs
    {
        #region private variables
        /// <summary>
        /// Read-only identifier, fixed at construction.
        /// </summary>
        private long _parentId;
        #endregion

        public long ParentId
        {
            get { return _parentId; }
        }

        /// <summary>
        /// the MapDataSiblingEventArgs constructor
        /// </summary>
        public MapDataSiblingEventArgs(long parentId)
        {
            _parentId = parentId;
        }
    }

    public class KmlConversionEventArgs : EventArgs
    {
        #region private variables
        /// <summary>
        /// The constructor turns null into empty, so Message never returns null.
        /// </summary>
        private string _msg = string.Empty;
        private bool _success;
        private Exception _error;
        #endregion

        public string Message
        {
            get { return _msg; }
        }
        public bool Success
        {
            get { return _success; }
        }
        public Exception Error
        {
            get { return _error; }
        }

        /// <summary>
        /// the KmlConversion constructor
        /// </summary>
        public KmlConversionEventArgs(string message, bool success, Exception error)
        {
            // A null or empty message both become string.Empty. Success and Error are stored as
            // given with no check that they agree, so a result can be successful and still carry
            // an exception.
            _msg = (string.IsNullOrEmpty(message)) ? string.Empty : message;
            _success = success;
            _error = error;
        }

    }

    #endregion
}
