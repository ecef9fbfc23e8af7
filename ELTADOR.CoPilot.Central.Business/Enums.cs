using System;
using System.Collections.ObjectModel;

using ELTADOR.CoPilot.Central.Business.ELTADORStore;


namespace ELTADOR.CoPilot.Central.Business
{
	#region delegates

	/// <summary>
	/// Delegate declaration for an event to notify when our order status has been updated.
	/// </summary>
	/// <param name="order"></param>
	public delegate void OrderUpdatedEventHandler( Order order );

	/// <summary>
	/// Delegate declaration for an event to notify when the collection of current maps changes.
	/// </summary>
	public delegate void MapListReadyEventHandler( Collection<MapSet> list );

	/// <summary>
	/// Delegate declaration for an event to notify when the user logs in/out.
	/// </summary>
	public delegate void UserStateChangeEventHandler( UserState state );

	#endregion

	#region Enumerations

	/// <summary>
	/// The status of a license.
	/// </summary>
	public enum LicenseStatus
	{
		/// <summary>
		/// These values come from the licence back end; the negative codes have to stay as they are
		/// to match it.
		/// </summary>
		LIC_IN_GRACE_PERIOD =					-702,
		LIC_EXPIRED =							-703,
		LIC_GRACE_PERIOD_EXPIRED =				-705,
		LIC_DEACTIVATED =						-713,
		LIC_WILL_EXPIRE =						-714,

		/// <summary>
		/// Unknown Status.
		/// </summary>
		UNKNOWN = -1,

		/// <summary>
		/// Unlimited activation.
		/// </summary>
		LIC_UNLIMITED = 0
	}

	/// <summary>
	/// An enumeration to denote the activation status of a license.
	/// </summary>
	public enum ActivationStatus
	{
		/// <summary>
		/// Unknown Status.
		/// </summary>
		UNKNOWN = -1,

		/// <summary>
		/// Not Activated.
		/// </summary>
		NOT_ACTIVATED = 0,

		/// <summary>
		/// Activated.
		/// </summary>
		ACTIVATED = 1
	}

	/// <summary>
	/// An enumeration to denote whether or not we are logged in or not.
	/// </summary>
	public enum UserState : byte
	{
		/// <summary>
		/// Logging on
		/// </summary>
		LoggingOn,

		/// <summary>
		/// The members from here down have no explicit values, so they are numbered from 0 in
		/// order; because the type is byte, reordering them changes the stored values.
		/// </summary>
		LoggedOn,

		LoggingOff,

		LoggedOff,

		LogOnFailed,

		LoggedIn = LoggedOn,

		Established = LoggedOn,

		LoggedOut = LoggedOff,

		BadCredentials = LogOnFailed
	}

	/// <summary>
	/// An enumeration to represent the types of data regions available from the back end.
	/// </summary>
	public enum DataRegionType
	{
		/// <summary>
		/// Unknown Type.
		/// </summary>
		UNKNOWN = -1,

		/// <summary>
		/// Denotes a full data region.
		/// </summary>
		FULL = 0,

		/// <summary>
		/// Denotes a major data region.
		/// </summary>
		MAJOR = 1,

		/// <summary>
		/// Denotes a minor data region.
		/// </summary>
		MINOR = 2
	}
    /// <summary>
    /// Action of the queue
    /// </summary>
    [Flags]
    public enum QueueAction
    {
        /// <summary>
        /// Although the enum is marked Flags, the values run 0, 1, 2 and 3 in order, so Both equals
        /// Download | Transfer.
        /// </summary>
        None,

        Download,

        Transfer,

        Both,

        UpdateContent = Transfer
    }

    /// <summary>
    /// State of the queue
    /// </summary>
    public enum QueueState
    {
        /// <summary>
        /// Working
        /// </summary>
        Working = 0,

        /// <summary>
        /// Paused
        /// </summary>
        Paused = 1,

        /// <summary>
        /// Ended
        /// </summary>
        Ended = 2,

        /// <summary>
        /// Ended with error
        /// </summary>
        EndedWithError = 3,

        Running = Working,

        Stopped = Ended
    }
    /// <summary>
    /// Information to check for update
    /// </summary>
    public enum UpdateType
    {
        /// <summary>
        /// Updater
        /// </summary>
        Updater = 0,

        /// <summary>
        /// Central software
        /// </summary>
        CentralSoftware = 1,

        /// <summary>
        /// Copilot software.
        /// </summary>
        CoPilotSoftware = 2,

        /// <summary>
        /// Content
        /// </summary>
        Content = 3
    }

    /// <summary>
    /// Which views refresh after a content change
    /// </summary>
    public enum RefreshOption
    {
        /// <summary>
        /// No refresh
        /// </summary>
        None,

        /// <summary>
        /// Refresh content and controls
        /// </summary>
        All,

        /// <summary>
        /// Refresh the controls only
        /// </summary>
        Controls,

        /// <summary>
        /// Refresh once the last item of a run has ended
        /// </summary>
        RefreshAfterEnd
    }
    #endregion
}
