/*
 * Buffers DataRows in a static queue shared by the whole process and bulk-writes them to a SQL
 * table from one background thread. The first instance created reads the interval and buffer size
 * from app settings, creates the queue and starts that thread. BeginWriteLog adds rows and
 * releases the semaphore once the buffer is full. The thread loops on _dequeue, which waits for
 * that signal or for the interval to expire, then writes and clears the queue under its lock.
 * AbortLogging ends the loop and runs one last _dequeue on the caller's thread.
 */
using System;
using System.Threading;
using ELTADOR.Framework.DataServices;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Configuration;

namespace ELTADOR.Framework.Diagnostics
{
    public class BatchLogger
    {
        #region Property  Declaration
        /// <summary>
        /// Shared by all instances and also used as the lock object by both BeginWriteLog and
        /// _dequeue, so an enqueue cannot land between the copy and the Clear.
        /// </summary>
        private static Queue<DataRow> _msgQueue = null;                         // To handle all the messages received.
        /// <summary>
        /// Counted in minutes: _dequeue multiplies it by 60000, so the default 15 waits 900000 ms.
        /// </summary>
        private static int _logTimeInterval = 15;
        /// <summary>
        /// Queue length at which BeginWriteLog asks for an early flush instead of waiting for the
        /// interval.
        /// </summary>
        private static int _logMaxBufferSize = 100;
        private static string _connectionStringLocation = string.Empty;         // To Get connection string from settings
        private static string _tableName = string.Empty;
        /// <summary>
        /// Counting semaphore that starts at zero; each Release lets one WaitOne in _dequeue return
        /// before its timeout.
        /// </summary>
        private static Semaphore ItemAdded = new Semaphore(0, Int32.MaxValue);
        private static bool _abort = false;                                     // To abort the main thread.
        private static Thread _dequeueThread = null;                             // Initializactions for thread
        /// <summary>
        /// Used as a 0/1 flag: set to 1 after the thread starts, so later instances skip setup and
        /// share the static state already built.
        /// </summary>
        private static byte _nbrOfLogger = 0;                                   // Used to make singleton instance of BatchLogger class
        private static DatabaseGateway _dbg = new DatabaseGateway();            // Used to make database gateway instance.
        #endregion

        #region Constructor
        public BatchLogger()
        {
            if (_nbrOfLogger < 1)
            {
                if (_msgQueue == null)
                {
                    _msgQueue = new Queue<DataRow>();
                }
                int parsedValue = 0;
                string logTimeInterval = ConfigurationManager.AppSettings["logTimeInterval"];
                if (Int32.TryParse(logTimeInterval, out parsedValue)) // If value not found in config than default value will be used.
                {
                    _logTimeInterval = parsedValue;
                }
                string logMaxBufferSize = ConfigurationManager.AppSettings["logMaxBufferSize"];
                // parsedValue is reused here; a failed parse writes 0 into it, but the branch is
                // skipped, so the default of 100 stays.
                if (Int32.TryParse(logMaxBufferSize, out parsedValue)) // If value not found in config than default value will be used.
                {
                    _logMaxBufferSize = parsedValue;
                }

                _tableName = ConfigurationManager.AppSettings["AppLogTableName"];
                // Connection-string name handed to the gateway before each bulk write.
                _connectionStringLocation = "DiagnosticsConnection";
                _dequeueThread = new Thread(new ThreadStart(_runDequeue));
                _dequeueThread.Start();
                _nbrOfLogger = 1;
            }
        }
        #endregion

        #region Public Method

        /// <summary>
        /// Writes log entry.
        /// </summary>
        /// <param name="message">DataRow</param>
        public void BeginWriteLog(DataRow message)
        {
            lock (_msgQueue)
            {
                // Once AbortLogging has set _abort, new rows are dropped, though the size check
                // below still runs.
                if (!_abort)
                {
                    _msgQueue.Enqueue(message);
                }
                // With the default limit of 100, the 100th queued row releases the semaphore, and
                // each further row releases it again while the count stays at or above the limit.
                if (_msgQueue.Count >= _logMaxBufferSize)
                {
                    ItemAdded.Release();
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// aborting main thread.
        /// </summary>
        public static void AbortLogging()
        {
            // Setting the flag first stops BeginWriteLog from enqueuing and ends the _runDequeue
            // loop.
            _abort = true;
            if(_dequeueThread != null)
            {
                _dequeueThread.Abort();
                // This extra release lets the WaitOne in the following _dequeue return at once
                // instead of blocking for the whole interval.
                ItemAdded.Release();
                // Flushes the rows still queued, on the caller's thread.
                _dequeue();
            }
        }
        #endregion

        #region Private Method

        private static void _runDequeue()
        {
            while (!_abort)
            {
                _dequeue();
            }
        }

        private static void _dequeue()
        {
            // The result of WaitOne is ignored, so a signal and a timeout both lead to the same
            // flush of whatever is queued.
            ItemAdded.WaitOne(_logTimeInterval * 60000);
            try
            {

                DataRow[] item;

                lock (_msgQueue)
                { // GetEnumerator this collection is not thread-safe, so have to lock
                    if (_msgQueue.Count > 0)
                    {
                        item = _msgQueue.ToArray();

                        if (item != null && item.Length > 0)
                        {
                            _dbg.ConnectionStringLocation = _connectionStringLocation;
                            _dbg.BulkWrite(item, _tableName, SqlBulkCopyOptions.Default);
                        }
                        // Reached only if BulkWrite returns; if it throws, control jumps to the
                        // empty catch and the rows stay queued for the next pass.
                        _msgQueue.Clear();
                    }
                }
            }
            catch
            {
            }
        }
        
        #endregion
    }
}
