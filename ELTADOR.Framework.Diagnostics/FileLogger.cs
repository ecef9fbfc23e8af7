/*
 * Writes timestamped text lines to one log file, either at once or by buffering them in the list
 * it inherits from ArrayList. Log, Trace and LogException each check their own Settings flag
 * before LogMessage stamps the text. In single-line mode the line is appended immediately;
 * otherwise it is added to the list until LogAllMessages writes and clears it. A static lock
 * shared by all instances serialises those instance writes. Two static helpers build a dated
 * log-file path and append to an error file with a size cap.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ELTADOR.Framework.Diagnostics.Properties;
using System.IO;
using System.Text;

namespace ELTADOR.Framework.Diagnostics
{
    public class FileLogger : ArrayList
    {
        // Hold month names for creating log folders
        private static string[] months = new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun",
                "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };

        /// <summary>
        /// True: each message goes straight to the file; false: messages collect in the list until
        /// LogAllMessages runs.
        /// </summary>
        private bool _singleLineLogging;
        private string _fileName;

        private static int MAX_FILESIZE = 1024 * 1024; // 1 MB max for the LogFile.txt

        /// <summary>
        /// Static, so two instances that share a file name do not interleave their appends.
        /// </summary>
        private static Object thisLock = new Object();

        public FileLogger(bool singleLine, string fileName)
        {
            _singleLineLogging = singleLine;
            _fileName = fileName;
        }

        public void LogException(Exception exception)
        {
            // The exception text is recorded only when EnableExceptionToFile is set, but the
            // buffer is flushed either way, so earlier Log and Trace lines also reach the file.
            if (Settings.Default.EnableExceptionToFile)
            {
                LogMessage(string.Format("Exception: {0}", exception.ToString()));
            }
            LogAllMessages();
        }

        public void Log(string text)
        {
            if (Settings.Default.EnableLogToFile)
            {
                LogMessage(text);
            }
        }

        public void Trace(string text)
        {
            if (Settings.Default.EnableTraceToFile)
            {
                LogMessage(text);
            }
        }

        private void LogMessage(string message)
        {
            DateTime time = DateTime.Now;
            // "hh" is the 12-hour clock with no AM/PM marker, so 14:05:03.250 is stamped
            // "02:05:03.250 : message".
            string stampedLine = string.Format("{0} : {1}", time.ToString("hh:mm:ss.fff"), message);
            if (_singleLineLogging)
            {
                lock (thisLock)
                {
                    try
                    {
                        // File.AppendText creates the file if it is missing; an I/O failure drops
                        // this line silently.
                        using (TextWriter log = TextWriter.Synchronized(File.AppendText(_fileName)))
                        {
                            log.WriteLine(stampedLine);
                            log.Flush();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                Add(stampedLine);
            }
        }

        private void LogMessages(List<string> messageList)
        {
            if (messageList != null)
            {
                foreach (string str in messageList)
                {
                    LogMessage(str);
                }
            }
        }

        public void LogAllMessages()
        {
            LogAllMessages(false);
        }

        private void LogAllMessages(bool logRequestTime)
        {
            if (Count == 0)
            {
                return;
            }

            try
            {
                // LogMessage buffers nothing in single-line mode, so this returns without writing
                // the list.
                if (_singleLineLogging) return;
                lock (thisLock)
                {
                    using (TextWriter sw = TextWriter.Synchronized(File.AppendText(_fileName)))
                    {
                        // Lines are removed from the list once the whole buffer has been written.
                        for (int i = 0; i < Count; i++)
                        {
                            sw.WriteLine(this[i]);
                        }

                        if (logRequestTime)
                        {
                            // Reached only from inside this class, since the public LogAllMessages
                            // passes false. It takes the stamp before " : " on the first and last
                            // lines; e.g. "09:00:01.000" and "09:00:03.500" give "Request time =
                            // 00:00:02.5000000".
                            string FirstTime = this[0].ToString();
                            string LastTime = this[Count - 1].ToString();

                            string FirstTimeTS = FirstTime.Substring(0, FirstTime.IndexOf(" : "));
                            string LastTimeTS = LastTime.Substring(0, LastTime.IndexOf(" : "));

                            DateTime firstTimeDate = new DateTime();
                            DateTime lastTimeDate = new DateTime();
                            firstTimeDate = DateTime.Parse(FirstTimeTS);
                            lastTimeDate = DateTime.Parse(LastTimeTS);

                            TimeSpan requestTime = lastTimeDate.Subtract(firstTimeDate);

                            sw.WriteLine("Request time = " + requestTime.ToString());
                            sw.WriteLine();
                            sw.Flush();
                            sw.Close();
                        }
                        // Runs only after every line is written; if a write throws, the catch runs
                        // instead and the lines stay buffered.
                        Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // This fallback write takes the lock, and a second I/O failure is ignored.
                lock (thisLock)
                {
                    try
                    {
                        using (TextWriter sw = TextWriter.Synchronized(File.AppendText(_fileName)))
                        {
                            sw.WriteLine("Writer execption " + ex);
                            sw.WriteLine();
                            sw.Flush();
                            sw.Close();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// To get log file path
        /// </summary>
        /// <param name="path">Log file to base folder</param>
        /// <returns>log file with new extension</returns>
        public static string GetLogFileName(string path)
        {
            StringBuilder logFileName = null;
            try
            {
                DateTime currDate = DateTime.Now;
                logFileName = new StringBuilder(path);
                // The folder is path plus the three-letter month and the year, appended with no
                // separator, so path must end with one; month 3 gives "Mar" followed by the year.
                logFileName.Append(months[currDate.Month - 1] + currDate.Year);

                if (!Directory.Exists(logFileName.ToString()))
                {
                    Directory.CreateDirectory(logFileName.ToString());
                }

                // The file name inside that folder is month-day-year without zero padding, then
                // "LogFile.txt"; e.g. month 3, day 7 gives "3-7-", the year, then "LogFile.txt".
                logFileName.Append("\\" + currDate.Month + "-");
                logFileName.Append(currDate.Day + "-");
                logFileName.Append(currDate.Year);
                logFileName.Append("LogFile.txt");
            }
            catch { }

            // If creating the folder throws, the name is only partly built, at that point just the
            // folder path, and that partial name is returned.
            return logFileName.ToString();
        }

        /// <summary>
        /// To log error message.
        /// </summary>
        /// <param name="logFileName">Log file to log message</param>
        /// <param name="LogMessage">Error message</param>
        public static void LogErrorMessage(string logFileName, string LogMessage)
        {
            // Path.Combine returns logFileName unchanged when it is already an absolute path.
            string logFilePath = Path.Combine(Environment.CurrentDirectory, logFileName);
            try
            {
                // Get the file info to check if its size if more than MAX_FILESIZE and then delete the file
                FileInfo fileInfo = new FileInfo(logFilePath);
                // A file over 1,048,576 bytes is deleted before the append, so logging starts over
                // in an empty file rather than trimming it.
                if (fileInfo != null && fileInfo.Exists && fileInfo.Length > MAX_FILESIZE)
                {
                    fileInfo.Delete();
                }

                // Open the file in append mode if the file exist other wise create a new one.
                using (FileStream fs = new FileStream(logFilePath,
                    FileMode.Append, FileAccess.Write))
                {
                    // Each entry is one line: short date, long time, " - ", the message and CRLF;
                    // any failure is ignored.
                    using (StreamWriter writer = new StreamWriter(fs))
                    {
                        // Append date & time 
                        writer.Write(DateTime.Now.ToShortDateString() + " " +
                            DateTime.Now.ToLongTimeString() + " - " +
                            // Append Log message
                            LogMessage + "\r\n");
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
