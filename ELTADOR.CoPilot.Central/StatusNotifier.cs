using System;

using ELTADOR.CoPilot.Central.Business;


namespace ELTADOR.CoPilot.Central
{
    /// <summary>
    /// Class responsible for responding to events from core classes 
    /// (e.g. logging, product list) and in turn notifying the main UI
    /// So the user gets useful status information.
    /// </summary>
    public sealed class StatusNotifier
    {
        #region Public Properties
        public static StatusNotifier Instance
        {
            get { return _instance;}
        }
        #endregion

        #region Public Methods

        // StatusNotifier is a singleton class and should have a private constructor
        private StatusNotifier()
        { }

        /// <summary>
        /// Consumes events from the map set object warning other objects that computation has started
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        public void ConsumePopulateStarted( object sender, EventArgs e )
        {
            // The one-argument constructor defaults State to Started. Each Started status should
            // be paired with an Ended status of the same Type.
            this.OnStatusChanged( new StatusNotifierEventArgs(StatusNotifierEventArgs.StatusType.Populating ));
        }

        /// <summary>
        /// Consumes events from the map set object warning that computation has ended.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        public void ConsumePopulateCompleted( object sender, EventArgs e )
        {
            this.OnStatusChanged( new StatusNotifierEventArgs(StatusNotifierEventArgs.StatusType.Populating , StatusNotifierEventArgs.ProgressState.Ended ));
        }

        /// <summary>
        /// Consumes events from the product list object warning that the store server is being queried.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        public void ConsumeProductListRequested( object sender, RequestProductListEventArgs e )
        {
            this.OnStatusChanged( new StatusNotifierEventArgs(  StatusNotifierEventArgs.StatusType.QueryingStore ));
        }

        /// <summary>
        /// Consumes events from the product list object warning that the store server query has completed.
        /// </summary>
        /// <param name="e">the product list</param>
        public void ConsumeFillProductList( ProductList e )
        {
            // The product list is not examined. Only the end of the QueryingStore phase is
            // reported.
            this.OnStatusChanged( new StatusNotifierEventArgs( StatusNotifierEventArgs.StatusType.QueryingStore, StatusNotifierEventArgs.ProgressState.Ended ));
        }

        /// <summary>
        /// Consumes events from the map set object warning that the store server is being queried.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        public void ConsumeMapListRequested(object sender, RequestMapListEventArgs e)
        {
            this.OnStatusChanged(new StatusNotifierEventArgs(StatusNotifierEventArgs.StatusType.QueryingStore));
        }

        /// <summary>
        /// This overload lets the same handler name subscribe to sibling map-data requests. It
        /// reports the same QueryingStore start as the RequestMapListEventArgs overload.
        /// </summary>
        public void ConsumeMapListRequested(object sender, MapDataSiblingEventArgs e)
        {
            this.OnStatusChanged(new StatusNotifierEventArgs(StatusNotifierEventArgs.StatusType.QueryingStore));
        }

        /// <summary>
        /// Consumes events from the map set object warning that the store server query has completed.
        /// </summary>
        /// <param name="list">the map sets</param>
        public void ConsumeMapSetReady(System.Collections.ObjectModel.Collection<MapSet> list)
        {
            // This reports the same status as the product-list completion, so a listener cannot
            // tell which store query has finished.
            this.OnStatusChanged(new StatusNotifierEventArgs(StatusNotifierEventArgs.StatusType.QueryingStore,
                StatusNotifierEventArgs.ProgressState.Ended));
        }
        
        /// <summary>
        /// Consumes events from the local store update query service warning that it is beginning the query.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        public void ConsumeUpdatesQueryStarted( object sender, EventArgs e )
        {
            this.OnStatusChanged( new StatusNotifierEventArgs( StatusNotifierEventArgs.StatusType.QueryingCoPilotUpdates ));
        }
 
        /// <summary>
        /// Consumes events from the local store update query service warning that it completed the query.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        public void ConsumeUpdatesQueryEnded( object sender, UpdateCollectionEventArgs e )
        {
            this.OnStatusChanged( new StatusNotifierEventArgs( StatusNotifierEventArgs.StatusType.QueryingCoPilotUpdates, StatusNotifierEventArgs.ProgressState.Ended ));
        }
        /// <summary>
        /// Consumes events from the central update query service warning that it is beginning the query.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        public void ConsumeUpdaterQueryStarted( object sender, EventArgs e )
        {
            this.OnStatusChanged( new StatusNotifierEventArgs( StatusNotifierEventArgs.StatusType.QueryingCentralUpdates  ));
        }

        /// <summary>
        /// Consumes events from the central update query service warning that it completed the query.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        public void ConsumeUpdaterQueryEnded( object sender, EventArgs e )
        {
            this.OnStatusChanged( new StatusNotifierEventArgs( StatusNotifierEventArgs.StatusType.QueryingCentralUpdates , StatusNotifierEventArgs.ProgressState.Ended ));
        }

        /// <summary>
        /// Consumes events from the map set object warning that the kml conversion has started
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        public void ConsumeKmlConversionStarted( object sender, EventArgs e )
        {
            // Going through the string constructor gives this status the GenericMessage type with
            // an empty message, so listeners cannot recognise it as a KML conversion by its Type,
            // only by State being Started.
            this.OnStatusChanged( new StatusNotifierEventArgs( string.Empty, StatusNotifierEventArgs.ProgressState.Started ));
        }

        /// <summary>
        /// Consumes events from the map set object warning that kml conversion has ended.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        public void ConsumeKmlConversionEnded( object sender, KmlConversionEventArgs e )
        {
            // e.Message must not be null, because the constructor calls Trim on it and a null
            // message would throw NullReferenceException inside this handler.
            this.OnStatusChanged( new StatusNotifierEventArgs( e.Message, StatusNotifierEventArgs.ProgressState.Ended ));
        }

        /// <summary>
        /// Consumes events from map data object warning that the file content delete has finished
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        public void ConsumeContentDeleteEnded( object sender, EventArgs e )
        {
            // Content deletion is only ever reported as Ended in this class, and no matching
            // Started notification is raised here.
            this.OnStatusChanged( new StatusNotifierEventArgs( StatusNotifierEventArgs.StatusType.ContentDeleted, StatusNotifierEventArgs.ProgressState.Ended ));
        }
        #endregion

        #region Public Events
        /// <summary>
        /// Returns information about the current executing task
        /// </summary>
        public event EventHandler<StatusNotifierEventArgs> StatusChanged;

        /// <summary>
        /// Invokes the StatusChanged event
        /// </summary>
        /// <param name="e">The event parameters.</param>
        public void OnStatusChanged(StatusNotifierEventArgs e)
        {
            // With no subscribers, the status is dropped without error. Handlers run synchronously
            // on the thread that raised the source event, not necessarily the UI thread.
            if( this.StatusChanged != null )
                this.StatusChanged(this, e);
        }
        #endregion

        #region Private Members
        /// <summary>
        /// The instance is created during type initialization. One object serves the whole process,
        /// so event sources and the main window must all use Instance to reach the same subscriber
        /// list.
        /// </summary>
        private static readonly StatusNotifier _instance = new StatusNotifier();
        #endregion
	}

    /// <summary>
    /// Class used to pass data to the notifier event
    /// </summary>
    public class StatusNotifierEventArgs : EventArgs
    {
        #region Enums
        /// <summary>
        /// Enum representing possible state of a progress indicator
        /// </summary>
        public enum ProgressState
        {
            Started,
            Ended,
        }
        /// <summary>
        /// Enum used to indicate what the application is doing
        /// </summary>
        public enum StatusType
        {
            /// <summary>
            /// Populating covers map-set computation, and its start and end come from the populate
            /// events.
            /// </summary>
            Populating,
            QueryingStore,
            QueryingCentralUpdates,
            QueryingCoPilotUpdates,
            ContentDeleted,
            /// <summary>
            /// GenericMessage is the only type that carries text, and it is set only by the string
            /// constructors.
            /// </summary>
            GenericMessage,
        }
        #endregion

        #region Public Properties
        public StatusType Type
        {
            get { return _type; }
        }
        public string Message
        {
            get { return _message; }
        }
        public ProgressState State
        {
            get { return _state; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public StatusNotifierEventArgs(StatusType type)
        {
            this._type = type;
            // Message is never null for typed statuses. Listeners can test for an empty string
            // instead of null.
            this._message = String.Empty;
            this._state = ProgressState.Started;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public StatusNotifierEventArgs(StatusType type, ProgressState state)
        {
            this._type = type;
            this._message = String.Empty;
            this._state = state;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public StatusNotifierEventArgs(string message)
        {
            this._type = StatusType.GenericMessage;
            // Only leading and trailing whitespace is removed, so "  Saved \r\n" becomes "Saved".
            // A null message throws here.
            this._message = message.Trim();
            this._state = ProgressState.Started;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public StatusNotifierEventArgs(string message, ProgressState state)
        {
            this._type = StatusType.GenericMessage;
            this._message = message.Trim();
            this._state = state;
        }
        #endregion
        #region Private Members
        private StatusType _type;
        private string _message;
        private ProgressState _state;
        #endregion
    }
}
