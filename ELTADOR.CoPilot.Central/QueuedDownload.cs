/*
 * A queue entry that owns only its Action; Name, ProductId and Size are read live from the wrapped
 * StoreDownload on each call.
 */
using System;
using ELTADOR.Business;
using ELTADOR.CoPilot.Central.Business;

namespace ELTADOR.CoPilot.Central
{
	/// <summary>
	/// Queue entry for one store download; it reads through to the wrapped StoreDownload.
	/// </summary>
	internal class QueuedDownload : IQueuedProcess
	{
		/// <summary>
		/// Starts as Download, and callers may reassign it through Action.
		/// </summary>
		private QueueAction _action = QueueAction.Download;
		private StoreDownload _download;

		/// <summary>
		/// Stored as given; a null download makes Name, ProductId and Size throw.
		/// </summary>
		public QueuedDownload(StoreDownload download)
		{
			_download = download;
		}

		public StoreDownload Download
		{
			get { return _download; }
		}

		#region IQueuedProcess Members

		public QueueAction Action
		{
			get { return _action; }
			set { _action = value; }
		}

		public string Name
		{
			get { return _download.ProdName; }
		}

		public string ProductId
		{
			get { return _download.ProductId; }
		}

		public long Size
		{
			get { return _download.Size; }
		}

		#endregion
	}
}
