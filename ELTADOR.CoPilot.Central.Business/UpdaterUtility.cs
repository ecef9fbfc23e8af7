/*
 * Launches the separate updater program, first downloading a newer build of it when the update
 * manager offers one. RunCentralUpdater raises UpdaterStarted and ends any running updater
 * processes, then checks for a newer version. If one is offered, the first download runs on the
 * caller's BackgroundWorker and the updater launches when that worker completes; otherwise it
 * launches at once. Path and Version must be set beforehand, since the version check, the launch
 * and its command line read them. UpdaterExited follows when the launched process ends.
 */
using System;
using System.Diagnostics;
using System.IO;
using ELTADOR.Net;
using System.ComponentModel;
using System.Windows.Forms;

namespace ELTADOR.CoPilot.Central.Business
{
    public class UpdaterUtility
    {
        private string _path;
        private string _version;
        
        public event EventHandler UpdaterStarted;
        public event EventHandler UpdaterExited;

        /// <summary>
        /// Write-only inputs, trimmed on set. Setting null throws NullReferenceException.
        /// </summary>
        public string Path { set { _path = value.Trim(); } }
        public string Version { set { _version = value.Trim(); } }

        public void RunCentralUpdater(BackgroundWorker bwUpdater)
        {
            OnUpdaterStarted(new EventArgs());

            try
            {
                // Running updater instances are ended before any download or launch.
                Process[] updaterProcesses = Process.GetProcessesByName(CentralConstants.ELTADOR_COPILOT_UPDATER);
                if (updaterProcesses != null && updaterProcesses.Length > 0)
                {
                    foreach (Process p in updaterProcesses)
                    {
                        p.Kill();
                    }
                }

                DownloadCollection updates = _checkForUpdate();

                if (updates != null && updates.Count > 0)
                {
                    // If the worker is already busy, this call neither downloads nor launches.
                    if (!bwUpdater.IsBusy)
                    {
                        bwUpdater.WorkerReportsProgress = false;
                        bwUpdater.WorkerSupportsCancellation = false;
                        bwUpdater.DoWork += new DoWorkEventHandler(bwUpdater_DoWork);
                        bwUpdater.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwUpdater_Completed);
                        // Only the first offered download is passed as the worker's argument.
                        bwUpdater.RunWorkerAsync(updates[0]);
                    }
                }
                else
                {
                    _startUpdaterProcess();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown. UpdaterStarted has already been raised,
                // and UpdaterExited follows only if a process was started.
                Common.LogMessage(ex.Message + " " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs on the worker thread. Download failures and exceptions are logged instead of
        /// rethrown, so the completion handler usually sees no error and goes on to launch the
        /// updater.
        /// </summary>
        private void bwUpdater_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgWorker = sender as BackgroundWorker;

            try
            {
                FileDownloadManager downloadManager = new FileDownloadManager(Application.StartupPath, Common.LogFilePath);

                Download d = downloadManager.DoDownload(bgWorker, e);

                if (!d.DownloadSuccessful)
                {
                    Common.LogMessage("Trouble downloading new updater.");
                }
            }
            catch (Exception ex)
            {
                Common.LogMessage(ex.Message + " " + ex.StackTrace);
            }
            finally
            {
                bgWorker.Dispose();
            }
        }

        /// <summary>
        /// Launches the updater whether or not the download succeeded. On success it first deletes
        /// the files directly inside the download folder under the application data directory,
        /// leaving subfolders alone.
        /// </summary>
        private void bwUpdater_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Common.LogMessage(e.Error.Source + " " + e.Error.Message + " " + e.Error.StackTrace);
            }
            else
            {
                //** delete the unziped files at the end of the process **//
                if (Directory.Exists(Common.ApplicationDataDirectory + @"\download"))
                {
                    foreach (string fileName in Directory.GetFiles(Common.ApplicationDataDirectory + @"\download"))
                    {
                        if (File.Exists(fileName))
                        {
                            File.Delete(fileName);
                        }
                    }
                } 
            }

            _startUpdaterProcess();
        }

        private void _startUpdaterProcess()
        {
            try
            {
                Process[] updaterProcesses = Process.GetProcessesByName(CentralConstants.ELTADOR_COPILOT_UPDATER);
                if (updaterProcesses != null && updaterProcesses.Length > 0)
                {
                    foreach (Process p in updaterProcesses)
                    {
                        p.Kill();
                    }
                }

                // If the updater file is missing, nothing starts and UpdaterExited is never raised
                // for this run.
                if (File.Exists(_path))
                {
                    Process curProc = Process.GetCurrentProcess();

                    Process updaterProc = new Process();
                    // Exited fires only with this set, and it drives UpdaterExited.
                    updaterProc.EnableRaisingEvents = true;
                    updaterProc.Exited += new EventHandler(proc_Exited);

                    ProcessStartInfo info = new ProcessStartInfo();
                    info.Arguments = string.Format("{0} {1} {2}", "Central", _version, curProc.Id);
                    info.FileName = _path;
                    // With UseShellExecute false, the file at _path is started directly as an
                    // executable.
                    info.UseShellExecute = false;

                    updaterProc.StartInfo = info;
                    updaterProc.Start();
                }
            }
            catch (Exception ex)
            {
                Common.LogMessage(ex.Message + " " + ex.StackTrace);
            }
        }

        private void proc_Exited(object sender, EventArgs e)
        {
            OnUpdaterExited(e);
        }

        /// <summary>
        /// Uses the installed updater's file version, or a fixed fallback when the file is absent,
        /// to ask for anything newer. Errors are logged and give null, which RunCentralUpdater
        /// treats as no update.
        /// </summary>
        private DownloadCollection _checkForUpdate()
        {
            try
            {
                string updaterVersion = "2.0.0.0";
                if (File.Exists(_path))
                {
                    FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(_path);
                    updaterVersion = versionInfo.FileVersion;
                }

                return CoPilotUpdateManager.CheckForNewerVersion(ELTADORStore.ProductType.CentralUpdaterUpdate, updaterVersion);
            }
            catch (Exception ex)
            {
                Common.LogMessage(ex.Message + " " + ex.StackTrace);
            }

            return null;
        }

        public void OnUpdaterStarted(EventArgs e)
        {
            EventHandler handler = UpdaterStarted;
            if (handler != null)
            {
                UpdaterStarted(this, e);
            }
        }

        /// <summary>
        /// Called from the process's Exited event, which .NET raises on a thread-pool thread unless
        /// a SynchronizingObject is set. UI subscribers must switch to their own thread.
        /// </summary>
        public void OnUpdaterExited(EventArgs e)
        {
            EventHandler handler = UpdaterExited;
            if (handler != null)
            {
                UpdaterExited(this, e);
            }
        }
    }
}
