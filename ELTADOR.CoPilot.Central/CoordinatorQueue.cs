/*
 * Runs queued store downloads and content transfers one at a time on a dedicated background
 * thread. The two add methods put items into a CentralQueue shared under _syncLock, refresh the
 * queue control and start the queue. The worker thread peeks at the head item, hands it to a
 * thread-pool worker and blocks on two AutoResetEvents until that worker signals both; only then
 * is the item dequeued, and only if it is still the head. When the queue is empty the worker marks
 * itself Stopped and waits on a ManualResetEvent that the start handler sets and the cancel
 * handler resets. Successful downloads become ContentData, are announced through
 * ContentDownloadEnded, and go on to the transfer coordinator when their action includes Transfer.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using ELTADOR.Business;
using ELTADOR.Net;
using ELTADOR.CoPilot.Central.Business;
using System.IO;
using System.Diagnostics;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.CoPilot.Central.Controls;
using System.Collections;

namespace ELTADOR.CoPilot.Central
{   
    public class CoordinatorQueue
    {        
        #region Private members
        /// <summary>
        /// The running item stays at the head until it finishes, so the pool workers read it with
        /// Peek instead of receiving it.
        /// </summary>
        private CentralQueue _queue = null;
        private QueueControl _queueControl = null;

        /// <summary>
        /// Static, so every instance shares it; it keeps the worker's peek and dequeue apart from
        /// the cancel handler's Clear.
        /// </summary>
        private static readonly object _syncLock = new object();

        /// <summary>
        /// Also static: slot 0 and slot 1 go to each pool worker as its state, and both start
        /// unsignalled.
        /// </summary>
        private static WaitHandle[] _waitHandles = new WaitHandle[] { new AutoResetEvent(false), new AutoResetEvent(false) };
        private Thread _queueWorkingThread = null;
        /// <summary>
        /// Gate for the worker thread: the start handler sets it, and it is reset when the queue is
        /// found empty or on cancel.
        /// </summary>
        private ManualResetEvent _waitForObject = null;
        /// <summary>
        /// Written by the worker thread and the start and cancel handlers, and read by the pool
        /// worker after a download to decide whether to convert and transfer.
        /// </summary>
        private QueueState _state = QueueState.Stopped;
        #endregion

        public CentralQueue Queue
        {
            get { return _queue; }
        }

        /// <summary>
        /// The worker thread starts at once, finds the queue empty and parks on _waitForObject; as
        /// a background thread it does not keep the process alive.
        /// </summary>
        public CoordinatorQueue(QueueControl queueUI)
        {            
            _queue = new CentralQueue();
            _queueControl = queueUI;
            _waitForObject = new ManualResetEvent(false);
            _queueWorkingThread = new Thread(new ThreadStart(_processQueue));
            _queueWorkingThread.Name = "Queue";
            _queueWorkingThread.IsBackground = true;
            _queueWorkingThread.Start();
            _queueControl.CancelClicked += ConsumeCancelEvent;
            // The start/stop button is wired only to the start handler, so clicking it always sets
            // Running.
            _queueControl.StartStopClicked += ConsumeStartEvent;
        }

        #region Events        
        public event EventHandler<ContentDataEventArgs> ContentDownloadEnded;
        /// <summary>
        /// Called from _convertDownloadToContent on a thread-pool thread, so subscribers run on
        /// that thread, not the UI thread.
        /// </summary>
        private void OnContentDownloadEnded(ContentDataEventArgs e)
        {
            Trace.WriteLine(string.Format("{0}: OnContentDownloadEnded", DateTime.Now.ToString()));

            // Copying to a local keeps a handler removed between the null check and the call from
            // causing a null invocation.
            EventHandler<ContentDataEventArgs> handler = ContentDownloadEnded;
            if (handler != null)
            {
                handler(this,e);
            }
        }
        #endregion

        #region Queue processing thread
        public void AddDownloadsToQueue(StoreDownloadCollection coll, bool transfer)
        {
            QueuedDownload qd;

            foreach (StoreDownload download in coll)
            {                
                qd = new QueuedDownload(download);
                // With transfer true the action is Both, so the downloaded content is also
                // transferred once it is built.
                qd.Action = (transfer ? QueueAction.Both : QueueAction.Download);

                // Items that the queue already contains are skipped; what counts as a match is
                // decided by CentralQueue.Contains and the item's equality.
                if (!_queue.Contains(qd))
                {//just transfer if there is no transaction for this queue item in the queue                    
                    _queue.Enqueue(qd);                                        
                }                     
            }

            // Runs once after the loop, even when every item was skipped, so the control is
            // repopulated and start is fired anyway.
            _updateRunningState();            
        }       
                
        public void AddTransfersToQueue(ReadOnlyCollection<ELTADOR.CoPilot.Central.Business.Content.ContentData> list)
        {
            QueuedContent qc;
            foreach (ContentData d in list)
            {
                qc = new QueuedContent(d);
                if (!_queue.Contains(qc))
                {
                    _queue.Enqueue(qc);
                }
            }

            _updateRunningState();
        }

        private void _updateRunningState()
        {
            // Populate rebuilds the control from the queue after the add methods have enqueued
            // their items.
            _queueControl.Populate();

            if (_state != QueueState.Running)
            {
                ConsumeStartEvent(this, EventArgs.Empty);
            }

            _queueControl.EnableCancelButton(true);
        }

        /// <summary>
        /// The loop never exits; the thread lives as long as the process.
        /// </summary>
        private void _processQueue()
        {
            while (true)
            {
                IQueuedProcess qp = null;
                lock (_syncLock)
                {
                    if (_queue.Count > 0)
                    {
                        // Peek, not Dequeue: the pool worker fetches this same item with
                        // _queue.Peek().
                        qp = _queue.Peek();
                    }
                    else
                    {
                        // Cleared under the lock so the wait below blocks until the start handler
                        // sets the gate again.
                        _waitForObject.Reset();
                    }
                }

                if (qp != null)
                {
                    _takeAction(qp);

                    lock (_syncLock)
                    {
                        // Reference check: a cancel during the action clears the queue and may be
                        // followed by new items, so only the item just run is removed.
                        if (_queue.Count > 0 && _queue.Peek() == qp)
                        {
                            _queue.Dequeue();
                            _queueControl.Dequeue();
                        }
                    }
                }
                else
                {
                    // Stopped makes the next add call the start handler and wake this thread.
                    _state = QueueState.Stopped;
                    _waitForObject.WaitOne();
                } 
            }
        }

        private void _takeAction(IQueuedProcess item)
        {
            _queueControl.EnableCancelButton(true);
            // Download and Both share one worker; the difference between them is settled by the
            // Transfer bit test in _convertDownloadToContent.
            switch(item.Action)
            {
                case QueueAction.Transfer:
                    ThreadPool.QueueUserWorkItem(_doTransfer, _waitHandles);                    
                    break;
                case QueueAction.Download:
                case QueueAction.Both:
                    ThreadPool.QueueUserWorkItem(_doDownloadTransfer, _waitHandles);
                    break;
            }

            // Both handles are AutoResetEvents, so WaitAll returns only after the worker has set
            // both: slot 0 when the transfer, or the download and its transfer, have returned, slot 1 when the follow-up
            // step is done. The queue thread stays blocked here until then, so items run strictly
            // one at a time.
            WaitHandle.WaitAll(_waitHandles);
        }        

        private void _doTransfer(Object state)
        {
            WaitHandle[] waitHandles = (WaitHandle[])state;

            AutoResetEvent are = (AutoResetEvent)waitHandles[0];
            AutoResetEvent eventOrder = (AutoResetEvent)waitHandles[1];

            // The head is cast to QueuedContent because only the Transfer action reaches this
            // worker.
            QueuedContent qc = (QueuedContent)_queue.Peek();
            List<ContentData> list = new List<ELTADOR.CoPilot.Central.Business.Content.ContentData>();
            list.Add(qc.Content);
            // Slot 0 goes to the transfer as well; it is set again after the call returns so
            // WaitAll can complete.
            CoordinatorTransfer.Instance.Transfer(list.AsReadOnly(), CoordinatorContent.Instance.SelectedDevice, are);
            are.Set();
            eventOrder.Set();
        }
        
        //downloads and at the same time, if it's a sucess, checks if there are any items ready for transfering in the queue and kicks of a transfer thread.
        private void _doDownloadTransfer(Object state)
        {
            // Pool threads are reused and a thread's Name can be set only once, hence the null
            // check.
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = "Download & Transfer";
            WaitHandle[] waitHandles = (WaitHandle[])state;
                        
            AutoResetEvent are = (AutoResetEvent)waitHandles[0];
            AutoResetEvent eventOrder = (AutoResetEvent)waitHandles[1];

            // Safe to read the head here because the queue thread does not dequeue until both
            // handles are set.
            QueuedDownload qd = (QueuedDownload)_queue.Peek();

            Builder.Instance.DownloadCoordinator.Download(qd.Download, are);

            // If cancel set Stopped during the download, the conversion, the ContentDownloadEnded
            // event and the transfer are all skipped.
            if (_state == QueueState.Running)
            {
                System.Collections.ObjectModel.ReadOnlyCollection<ContentData> cd = _convertDownloadToContent(qd);
                if (cd.Count > 0)
                {
                    // The transfer gets slot 1, which is why slot 0 must not be set before it
                    // returns.
                    CoordinatorTransfer.Instance.Transfer(cd, CoordinatorContent.Instance.SelectedDevice, eventOrder);        
                }                  
            }                  
            // Set on every path, also when nothing is transferred, or WaitAll in _takeAction would
            // never return. Slot 0 is set only now: set before the transfer, it let WaitAll take the
            // transfer's own signal on eventOrder, and the transfer waited for ever.
            are.Set();
            eventOrder.Set();                                              
        }

        /// <summary>
        /// Returns an empty collection unless the download and extraction both succeeded and
        /// content could be built.
        /// </summary>
        private System.Collections.ObjectModel.ReadOnlyCollection<ContentData> _convertDownloadToContent(QueuedDownload qd)
        {            
            Trace.WriteLine(string.Format("{0}: ConvertDownloadsToContent",DateTime.Now.ToString()));
            List<ContentData> contents = new List<ContentData>();
            StoreDownload d = qd.Download;
            
            if (d.DownloadSuccessful && d.ExtractSuccessful)
            {
                ContentData cd = _buildContent(d);
                if (cd != null)
                {
                    ContentDataEventArgs dsArgs = new ContentDataEventArgs(cd);
                    OnContentDownloadEnded(dsArgs);

                    // Only actions with the Transfer bit set put the content in the result; for
                    // any other action the event above has still fired, but nothing is
                    // transferred.
                    if (((int)qd.Action & (int)ELTADOR.CoPilot.Central.Business.QueueAction.Transfer) == (int)ELTADOR.CoPilot.Central.Business.QueueAction.Transfer)
                    {
                        // The store's update and product ids travel with the content into the
                        // transfer.
                        cd.UpdateId = d.UpdateID;
                        cd.ProductId = d.ProductId;
                        contents.Add(cd);
                    }
                }
            }
            
            return contents.AsReadOnly();
        }

        public void LaunchCopilotInstallation(object sender, EventArgs e)
        {
            if (e != null) //jsut checking to see if the event came from a button click and no an error happened on the worker thread.
            {
                ELTADOR.CoPilot.Central.Business.CopilotInstaller.RunAppManager();

                // Every subdirectory of the installer directory is deleted recursively after the
                // app manager runs; files directly in that directory stay.
                string[] installerDirs = Directory.GetDirectories(Business.CentralDataHelper.CentralInstallerDirPath);
                foreach (string installerDir in installerDirs)
                {
                    Directory.Delete(installerDir, true);
                }
            }
        }
        #endregion
        
        #region Private Methods
        /// <summary>
        /// Returns null for a product type not listed below, or when building throws; the exception
        /// itself is dropped after the message is logged.
        /// </summary>
        private ContentData _buildContent(ELTADOR.Business.StoreDownload d)
        {
            ContentData cd = null;

            try
            {
                switch (d.ProductType)
                {
                    case ProductType.MapSet:                    
                        cd = ContentDirector.Instance.BuildContent(d.ProdName, d.ExtractDirectory, d.Size, ProductType.MapSet);
                        break;
                    case ProductType.Voice:
                        DirectoryInfo di = new DirectoryInfo(d.ExtractDirectory);
                        FileInfo fi = new FileInfo(Path.Combine(di.FullName, d.FileName));
                        // Names come from the extract path: for an extract directory ending in X\Y
                        // the content gets "X" and "Y", plus the full file path and the size
                        // converted to long.
                        cd = new VoiceContentData(di.Parent.Name, di.Name, fi.FullName, Convert.ToInt64(d.FileSize));                        
                        break;
                    case ProductType.Overview:
                    case ProductType.RegionOverview:
                        // RegionOverview downloads are built as ordinary Overview content.
                        cd = ContentDirector.Instance.BuildContent(new DirectoryInfo(d.ExtractDirectory), ProductType.Overview);
                        break;
                    case ProductType.VoiceTheme:
                        cd = new ThemeContentData(new FileInfo(Path.Combine(d.ExtractDirectory, d.FileName)));                        
                        break;
                    case ProductType.MapOverlay:
                        cd = ContentDirector.Instance.BuildContent(new FileInfo(Path.Combine(d.ExtractDirectory, d.FileName)), ProductType.MapOverlay);
                        break;
                    case ProductType.WayPoints:
                        cd = ContentDirector.Instance.BuildContent(new FileInfo(Path.Combine(d.ExtractDirectory, d.FileName)), ProductType.WayPoints);
                        break;
                }
            }
            catch (Exception)
            {
                Common.LogMessage(string.Format("Unable to build content for the download {0} and extract directory {1}.", d.Name, d.ExtractDirectory));
            }

            return cd;
        }

        /// <summary>
        /// The running item is not interrupted; its worker finishes, and the head check in
        /// _processQueue stops it dequeuing whatever was added afterwards.
        /// </summary>
        private void ConsumeCancelEvent(object sender, EventArgs e)
        {            
            _waitForObject.Reset();
            _state = QueueState.Stopped;
            lock (_syncLock)
            {
                _queue.Clear();
                _queueControl.Clear();
            }
        }

        private void ConsumeStartEvent(object sender, EventArgs e)
        {            
            // Running is set before the gate opens, so the worker sees Running when it wakes.
            _state = QueueState.Running;
            _waitForObject.Set();
        }
        #endregion
    }
}
