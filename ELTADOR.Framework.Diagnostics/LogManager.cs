using System;
using System.IO;
using System.Messaging;

namespace ELTADOR.Framework.Diagnostics
{
    /// <summary>
    /// LogManager component is a simple logging mechanism used to log messages to local file on the 
    /// disk or to MSMQ queue on the machine.
    /// </summary>
    /// <example>
    /// Example to use this class:
    /// LogManager l = new LogManager(LogManager.LogEndpoint.File, "C:\Logs\log.txt"); // new LogManager(LogManager.LogEndpoint.MSMQ, ".\Private$\LiveMapsErrorLog");
    /// l.WriteEntry("Testing logging from LogManager at:" + DateTime.Now.ToString() );
    /// </example>
    public class LogManager
    {
        public enum LogEndpoint
        {
            File,
            MSMQ
        }

        public enum SerializationMethod
        {
            XML,
            Binary
        }
        #region Property Declaration
        private LogEndpoint _logEndpoint;   // Decide where to log the message file or MSMQ queue
        private string _logPath;            // Either path of the log file or the MSMQ location
        #endregion

        public LogEndpoint LogMethod
        {
            get 
            {
                return _logEndpoint;
            }
        }

        public string LogPath
        {
            get
            {
                return _logPath;
            }
        }

        public LogManager(LogEndpoint endpoint, string path)
        {
            _logEndpoint = endpoint;
            _logPath = path;

            // Only an empty path is rejected; a null path passes and fails later when writing.
            if (endpoint != LogEndpoint.MSMQ && path == string.Empty)
            {
                throw new ArgumentNullException("Specify log file path.");
            }
        }

        public void WriteEntry(string entry)
        {
            // Locking on the type object serializes every LogManager instance in the process, and
            // any outside code that locks the same type joins in.
            lock (typeof(LogManager))
            {
                FileStream fs = null;
                try
                {
                    // The exists-then-CreateNew pair can race with other processes; if the file
                    // appears in between, CreateNew throws.
                    if (File.Exists(_logPath))
                    {
                        fs = new FileStream(_logPath, FileMode.Append);
                    }
                    else
                    {
                        fs = new FileStream(_logPath, FileMode.CreateNew);
                    }

                    // Disposing the writer already closes fs; the Close call in finally is a
                    // harmless second close.
                    using (StreamWriter writer = new StreamWriter(fs))
                    {
                        writer.WriteLine(entry);
                    }
                }
                finally
                {
                    if (fs != null)
                        fs.Close();
                }
            }
        }

        /// <summary>
        /// Writes to the MSMQ queue at _logPath whatever the endpoint setting; the other overload
        /// writes to a file whatever the endpoint setting.
        /// </summary>
        public void WriteEntry(object message, SerializationMethod serializationMethod)
        {
            lock (typeof(LogManager))
            {
                MessageQueue queue = null;

                // Open the queue if it exists,
                // otherwise create it.
                if (MessageQueue.Exists(_logPath))
                {
                    try
                    {
                        queue = new MessageQueue(_logPath);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        // Creates a non-transactional queue, which matches the plain Send call
                        // below.
                        queue = MessageQueue.Create(_logPath, false);
                    }
                    catch
                    {
                    }
                }

                // Create a message and set its properties.
                Message m = new Message();
                // Without Binary, the queue's default XML formatter is used, so the message type
                // must be XML-serializable.
                if (serializationMethod == SerializationMethod.Binary)
                {
                    m.Formatter = new BinaryMessageFormatter();
                }
                m.AcknowledgeType = AcknowledgeTypes.None;
                m.Label = message.ToString();
                m.Body = message;
                m.Priority = MessagePriority.Low;

                // Send the message to the queue.
                try
                {
                    // If opening or creating the queue failed, queue is null here; the resulting
                    // exception is swallowed and the message is dropped.
                    queue.Send(m);
                }
                catch
                {
                }
                finally
                {
                    if (m != null)
                        m.Dispose();

                    if (queue != null)
                    {
                        queue.Close();
                        queue.Dispose();
                    }
                }
            }
        }
    }

    
}
