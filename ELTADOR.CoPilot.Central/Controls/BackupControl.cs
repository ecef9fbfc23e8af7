/*
 * Presents a two-tab backup and restore screen: the backup tree is built from the content and
 * application folders of the selected device, and the restore tree from the folders found under
 * the desktop backup path. Each transferable leaf carries a BackupRestoreDirInfo tag with a
 * directory, an optional file filter, a size and a type. A click first sums the chosen tags into a
 * working total and asks the user to confirm. A BackgroundWorker then walks the leaves and hands
 * each directory to CoordinatorTransfer together with shared transferred and total counters.
 * Progress from the worker and from CoordinatorTransfer both reach the percent label on the UI
 * thread, and completion re-enables the controls and raises BackupEnded or RestoreEnded.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.CoPilot.Central.Forms;
using ELTADOR.CoPilot.Central.Properties;
using ELTADOR.CoPilot.FileManager;
using ELTADOR.Utilities;
using HoverButton = ELTADOR.Controls.HoverButton;

#endregion

namespace ELTADOR.CoPilot.Central.Controls
{
    public partial class BackupControl : UserControl, IContentControl
    {
        #region Constants and Fields

        /// <summary>
        /// Name of the favorites list file. It is the filter stored on favorites tags and also the
        /// search pattern that marks a backup folder as holding favorites.
        /// </summary>
        private const string FAV_FILE = "favorites.lst";
        /// <summary>
        /// Wildcard pattern for trip files, used the same way as FAV_FILE but for trips.
        /// </summary>
        private const string TRIP_FILE = "*.trp";
        /// <summary>
        /// Folder name that, when found (case-insensitively) under the backup path or under the
        /// device data base path, produces the autorun node under the application header.
        /// </summary>
        private const string AUTORUN_FOLDER = "2577";
        /// <summary>
        /// Executable searched for in each backup subfolder. The first folder that contains it
        /// becomes the restore tree's application node.
        /// </summary>
        private const string EXE_FILE = "copilot.exe";

        /// <summary>
        /// A new worker is created for each run by the click handlers. btnCancel_Click checks for
        /// null and IsBusy before cancelling, and _backupNodes passes this instance to
        /// CoordinatorTransfer.
        /// </summary>
        private BackgroundWorker _bgWorkerBackup;
        private BackgroundWorker _bgWorkerRestore;
        /// <summary>
        /// One balloon tooltip is shared by both trees and shows the directory of the node under
        /// the mouse.
        /// </summary>
        private ToolTip _nodeToolTip;

        /// <summary>
        /// Byte totals are set by _prepareBackup and _prepareRestore before a worker starts. The
        /// transferred counters are reset to zero there and passed by ref to every
        /// CoordinatorTransfer call, so they add up over all leaves of one run.
        /// </summary>
        private long _workingTotalBackupSize;
        private long _workingTotalRestoreSize;
        private long _workingTransferredBackupSize;
        private long _workingTransferredRestoreSize;

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when [backup ended].
        /// </summary>
        public event EventHandler BackupEnded;

        /// <summary>
        /// Occurs when [restore ended].
        /// </summary>
        public event EventHandler RestoreEnded;

        #endregion

        #region Constructors

        public BackupControl()
        {
            InitializeComponent();

            // Tooltip colors come from the application settings; the balloon style is used with
            // animation and fading turned off.
            _nodeToolTip = new ToolTip();
            _nodeToolTip.BackColor = Settings.Default.ToolTipColor;
            _nodeToolTip.ForeColor = Settings.Default.ToolTipTextColor;
            _nodeToolTip.IsBalloon = true;
            _nodeToolTip.UseAnimation = false;
            _nodeToolTip.UseFading = false;
            _nodeToolTip.ToolTipTitle = GlobalResources.BackupControl_Location;
        }

        #endregion

        #region Implemented Interfaces

        /// <summary>
        /// Rebuilds the backup tree from the selected device. When called off the UI thread it
        /// queues itself with BeginInvoke and returns at once, so the tree is not yet rebuilt when
        /// such a call returns.
        /// </summary>
        public void LoadCopilotContent()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(LoadCopilotContent));
                return;
            }

            Trace.WriteLine(string.Format("{0}: BackupControl::LoadCopilotContent", DateTime.Now.ToString()));

            // Skips the rebuild if the tree has already been disposed, for example after the
            // control has been torn down.
            if (tvBackupBrowser.IsDisposed)
            {
                return;
            }

            tvBackupBrowser.Nodes.Clear();
            _populateBackupNodes();

            // Both buttons are recomputed, because _enableButton also makes the restore button
            // depend on the selected device.
            btnBackup.Enabled = _enableButton(tvBackupBrowser.Nodes.Count);
            btnRestore.Enabled = _enableButton(tvRestoreBrowser.Nodes.Count);
        }

        /// <summary>
        /// Rebuilds the restore tree from the backup folder on disk, with the same threading and
        /// disposal handling as LoadCopilotContent.
        /// </summary>
        public void LoadCentralContent()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(LoadCentralContent));
                return;
            }

            if (tvRestoreBrowser.IsDisposed)
            {
                return;
            }

            tvRestoreBrowser.Nodes.Clear();
            _populateRestoreNodes();

            btnBackup.Enabled = _enableButton(tvBackupBrowser.Nodes.Count);
            btnRestore.Enabled = _enableButton(tvRestoreBrowser.Nodes.Count);
        }

        #endregion

        #region Events

        /// <summary>
        /// Fills the restore tree, shows the last backup date and opens on the backup tab; the
        /// backup tree is filled only through LoadCopilotContent. Subscribing to TransferProgress
        /// routes transfer progress into the same percent label that the worker updates.
        /// </summary>
        private void BackupControl_Load(object sender, EventArgs e)
        {
            LoadCentralContent();
            _setLastBackupDate();
            _showBackup(true);

            // Cleared so that no status text shows before the first operation.
            lblProgress.Text = "";

            CoordinatorTransfer.Instance.TransferProgress += new EventHandler<ProgressEventArgs>(_backupRestore_TransferProgress);
        }

        /// <summary>
        /// In "all" mode the tree is disabled and grey, because _backupNodes then ignores check
        /// states. In "selected" mode it is enabled with a WhiteSmoke background. _toggleUIState
        /// calls this with null arguments to reapply that state.
        /// </summary>
        private void radBackupSelected_CheckedChanged(object sender, EventArgs e)
        {
            if (radBackupSelected.Checked)
            {
                tvBackupBrowser.Enabled = true;
                tvBackupBrowser.BackColor = Color.WhiteSmoke;
            }
            else
            {
                tvBackupBrowser.Enabled = false;
                tvBackupBrowser.BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// Restore-tree counterpart of radBackupSelected_CheckedChanged, with the same enable and
        /// color rules.
        /// </summary>
        private void radRestoreSelected_CheckedChanged(object sender, EventArgs e)
        {
            if (radRestoreSelected.Checked)
            {
                tvRestoreBrowser.Enabled = true;
                tvRestoreBrowser.BackColor = Color.WhiteSmoke;
            }
            else
            {
                tvRestoreBrowser.Enabled = false;
                tvRestoreBrowser.BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// Disables the inputs and shows the calculating text without the progress bar, then asks
        /// _prepareBackup for the size and the user's confirmation. On Yes it shows the progress
        /// icon, the percent label and the cancel button and starts a new worker. Otherwise it
        /// re-enables the inputs and hides the progress area.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            _toggleUIState(false);

            // Show the cancel button.
            _toggleProgress(true, false, GlobalResources.BackupControl_Calculating);

            if (_prepareBackup())
            {
                // Change the progress label to "Backup In Progress. Do Not Disconnect Device.
                _toggleProgress(true, true, GlobalResources.BackupControl_BKUP_In_Progress + GlobalResources.BackupControl_Do_Not_Disconnect);

                // Create and initialize a new background worker object.
                _bgWorkerBackup = new BackgroundWorker();

                // Specify that the background process can be cancelled and can report progress.
                _bgWorkerBackup.WorkerSupportsCancellation = true;
                // Without this, ReportProgress on the worker throws InvalidOperationException.
                // ProgressChanged is routed below to the overload of
                // _backupRestore_TransferProgress that converts to ProgressEventArgs.
                _bgWorkerBackup.WorkerReportsProgress = true;

                // Specify the function that the background thread will run.
                _bgWorkerBackup.DoWork += new DoWorkEventHandler(_bgWorkerBackup_DoWork);

                // Specify the function that will be called with progress updates.
                _bgWorkerBackup.ProgressChanged += new ProgressChangedEventHandler(_backupRestore_TransferProgress);

                // Specify the function that will be called when the background thread is complete.
                _bgWorkerBackup.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bgWorkerBackup_RunWorkerCompleted);

                // Start the background process.
                _bgWorkerBackup.RunWorkerAsync();
            }
            else
            {
                _toggleUIState(true);
                _toggleProgress(false, false, "");
            }
        }

        /// <summary>
        /// Follows the same sequence as btnBackup_Click, using _prepareRestore and the restore
        /// worker.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            _toggleUIState(false);
            _toggleProgress(true, false, GlobalResources.BackupControl_Calculating);

            if (_prepareRestore())
            {
                _toggleProgress(true, true, GlobalResources.BackupControl_Restore_In_Progress + GlobalResources.BackupControl_Do_Not_Disconnect);

                // Create and initialize a new background worker object.
                _bgWorkerRestore = new BackgroundWorker();

                // Specify that the background process can be cancelled and can report progress.
                _bgWorkerRestore.WorkerSupportsCancellation = true;
                _bgWorkerRestore.WorkerReportsProgress = true;

                // Specify the function that the background thread will run.
                _bgWorkerRestore.DoWork += new DoWorkEventHandler(_bgWorkerRestore_DoWork);

                // Specify the function that will be called with progress updates.
                _bgWorkerRestore.ProgressChanged += new ProgressChangedEventHandler(_backupRestore_TransferProgress);

                // Specify the function that will be called when the background thread is complete.
                _bgWorkerRestore.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bgWorkerRestore_RunWorkerCompleted);

                // Start the background process.
                _bgWorkerRestore.RunWorkerAsync();
            }
            else
            {
                _toggleUIState(true);
                _toggleProgress(false, false, "");
            }
        }

        /// <summary>
        /// Runs on a worker thread. The thread is named only if it has no name yet, because a
        /// thread's Name can be set only once and pool threads are reused. Cancellation is checked
        /// only after the whole tree walk returns; setting e.Cancel makes RunWorkerCompleted see
        /// Cancelled.
        /// </summary>
        private void _bgWorkerBackup_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = "Backup Process";

            _backupNodes(tvBackupBrowser.Nodes, radBackupAll.Checked);

            if (_bgWorkerBackup.CancellationPending)
            {
                e.Cancel = true;
            }

            _bgWorkerBackup.Dispose();
        }

        /// <summary>
        /// Restore counterpart of _bgWorkerBackup_DoWork, with the same thread naming and
        /// cancellation handling.
        /// </summary>
        private void _bgWorkerRestore_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = "Restore Process";

            _restoreNodes(tvRestoreBrowser.Nodes, radRestoreAll.Checked);

            if (_bgWorkerRestore.CancellationPending)
            {
                e.Cancel = true;
            }

            _bgWorkerRestore.Dispose();
        }

        /// <summary>
        /// Runs after the worker finishes. An error is logged and a cancellation only hides the
        /// progress area. Only a successful run stamps LastBackup in the settings, updates the date
        /// label, raises BackupEnded, shows the completion text without the bar and reloads the
        /// restore tree so the new backup appears there. The inputs are re-enabled in every case.
        /// </summary>
        private void _bgWorkerBackup_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Common.LogMessage(e.Error.Message);
                _toggleProgress(false, false, "");
            }
            else if (e.Cancelled)
            {
                _toggleProgress(false, false, "");
            }
            else
            {
                // Log the last backup date.
                Settings.Default.LastBackup = DateTime.Now;
                _setLastBackupDate();

                // Send out notification that backup ended.
                OnBackupEnded();

                _toggleProgress(true, false, GlobalResources.BackupControl_Backup_Complete);

                LoadCentralContent();
            }

            _toggleUIState(true);
        }

        /// <summary>
        /// Handles outcomes like the backup completion handler, except that success neither records
        /// a date nor reloads either tree.
        /// </summary>
        private void _bgWorkerRestore_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Common.LogMessage(e.Error.Message);
                _toggleProgress(false, false, "");
            }
            else if (e.Cancelled)
            {
                _toggleProgress(false, false, "");
            }
            else
            {
                // Send out notification that restore ended.
                OnRestoreEnded();

                _toggleProgress(true, false, GlobalResources.BackupControl_Restore_Complete);
            }

            _toggleUIState(true);
        }

        /// <summary>
        /// Only checks made by the user, with mouse or keyboard, propagate. Checks set in code by
        /// the two helpers below raise AfterCheck again with Action Unknown, and this guard keeps
        /// those from spreading again.
        /// </summary>
        private void tvBrowser_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                _setChildNodesCheckState(e.Node, e.Node.Checked);
                _checkSiblingsAndSetParent(e.Node);
            }
        }

        /// <summary>
        /// Over a tagged node, shows that node's directory in the balloon. Over an untagged node,
        /// such as a header or provider node, or over empty space, it hides the tooltip.
        /// </summary>
        private void tvBrowser_MouseMove(object sender, MouseEventArgs e)
        {
            TreeView tv = sender as TreeView;
            if (tv != null)
            {
                TreeNode node = tv.GetNodeAt(e.X, e.Y);

                if (node != null)
                {
                    if (node.Tag != null)
                    {
                        // The cast expects each tag in both trees to be a BackupRestoreDirInfo;
                        // the populate methods in this class set only that type.
                        var restoreDir = (BackupRestoreDirInfo)node.Tag;
                        string thisNodeToolTipText = _nodeToolTip.GetToolTip(tv);

                        // Show new tool tip only if we are on a new node.
                        if (restoreDir.directory != thisNodeToolTipText)
                        {
                            // Anchors the balloon at the node's right edge, at the average of the
                            // node's Y and Bottom. For example, Y = 40 and Bottom = 56 give a
                            // point at height 48.
                            var showPoint = new Point((node.Bounds.Right), (node.Bounds.Y + node.Bounds.Bottom) / 2);
                            _nodeToolTip.Active = false;
                            _nodeToolTip.Show(string.Empty, tv, showPoint);
                            _nodeToolTip.Active = true;
                            _nodeToolTip.Show(restoreDir.directory, tv, showPoint);
                        }
                    }
                    else
                    {
                        _nodeToolTip.Hide(tv);
                    }
                }
                else
                {
                    _nodeToolTip.Hide(tv);
                }
            }
        }

        private void tvBrowser_MouseLeave(object sender, EventArgs e)
        {
            _nodeToolTip.Hide(sender as TreeView);
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only requests cancellation. DoWork itself checks CancellationPending after
            // _backupNodes or _restoreNodes returns, and the completion handler then hides the
            // progress area.
            if (_bgWorkerBackup != null && _bgWorkerBackup.IsBusy)
            {
                _bgWorkerBackup.CancelAsync();
            }

            if (_bgWorkerRestore != null && _bgWorkerRestore.IsBusy)
            {
                _bgWorkerRestore.CancelAsync();
            }
        }

        /// <summary>
        /// The tab buttons only swap panel visibility and the tab highlight; neither tree is
        /// reloaded.
        /// </summary>
        private void btnBackupTab_Click(object sender, EventArgs e)
        {
            _showBackup(true);
        }

        private void btnRestoreTab_Click(object sender, EventArgs e)
        {
            _showBackup(false);
        }

        #region BackupEnded Event
        /// <summary>
        /// BackupEnded event.
        /// </summary>
        private void OnBackupEnded()
        {
            // The delegate is copied to a local, so a handler removed between the null check and
            // the call cannot cause a NullReferenceException.
            var handler = BackupEnded;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        #endregion BackupEnded Event

        #region RestoreEnded Event
        /// <summary>
        /// RestoreEnded event.
        /// </summary>
        private void OnRestoreEnded()
        {
            // Uses the same local-copy pattern as OnBackupEnded.
            var handler = RestoreEnded;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        #endregion RestoreEnded Event

        /// <summary>
        /// Opens the "Backup" help topic through the main form.
        /// </summary>
        private void pbxHelpVoices_Click(object sender, EventArgs e)
        {
            Builder.Instance.FormMain.ShowHelpFile("Backup");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds the Maps, Trips and Favorites headers and then the application header, in that
        /// order, for the selected device. With no device the tree stays empty and _enableButton
        /// disables backup.
        /// </summary>
        private void _populateBackupNodes()
        {
            // Populate backup nodes from the selected device.
            DeviceContentManager dcm = CoordinatorContent.Instance.SelectedDevice;

            if (dcm != null)
            {
                _populateBackupContent(GlobalResources.BackupControl_BKUP_Maps, dcm);
                _populateBackupContent(GlobalResources.BackupControl_BKUP_Trips, dcm);
                _populateBackupContent(GlobalResources.BackupControl_BKUP_Favorites, dcm);
                _populateBackupApplication(dcm);
            }
        }

        /// <summary>
        /// The four headers are always added, keyed by their display text, so later code can index
        /// them by key. The restore tree therefore has four nodes even with no backup folder. A
        /// header without children is skipped by _restoreNodes because it has no tag.
        /// </summary>
        private void _populateRestoreNodes()
        {
            // Add node headers.
            tvRestoreBrowser.Nodes.Add(GlobalResources.BackupControl_BKUP_Maps, GlobalResources.BackupControl_BKUP_Maps);
            tvRestoreBrowser.Nodes.Add(GlobalResources.BackupControl_BKUP_Trips, GlobalResources.BackupControl_BKUP_Trips);
            tvRestoreBrowser.Nodes.Add(GlobalResources.BackupControl_BKUP_Favorites, GlobalResources.BackupControl_BKUP_Favorites);
            tvRestoreBrowser.Nodes.Add(GlobalResources.BackupControl_BKUP_Copilot, GlobalResources.BackupControl_BKUP_Copilot);

            // Populate restore nodes based on Backup directory contents.
            if (Directory.Exists(CentralDataHelper.CentralBackupPath))
            {
                var di = new DirectoryInfo(CentralDataHelper.CentralBackupPath);
                _populateRestoreContentAndApplication(di);
            }
        }

        /// <summary>
        /// Recursively scans every folder below the backup path and checks each one for three
        /// things: the autorun folder name, the application executable, and a name matching a
        /// supported region. A region folder's subfolders become map nodes, and their subfolders
        /// can become favorites or trips nodes. Nodes are keyed by name, so only the first folder
        /// found for each key is kept.
        /// </summary>
        private void _populateRestoreContentAndApplication(DirectoryInfo di)
        {
            foreach (DirectoryInfo dirInfo in di.GetDirectories())
            {
                // Search for a 2577 folder for Autorun Restore - This is only performed if the node does not exist.
                if ((string.Compare(dirInfo.Name, AUTORUN_FOLDER, StringComparison.OrdinalIgnoreCase) == 0) && !tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Copilot].Nodes.ContainsKey(GlobalResources.BackupControl_BKUP_Autorun_Files))
                {
                    // Folder sizes are measured on the desktop copy here, so _calculateRestoreSize
                    // can later sum the tags without reading the disk again.
                    TreeNode tn = tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Copilot].Nodes.Add(GlobalResources.BackupControl_BKUP_Autorun_Files, GlobalResources.BackupControl_BKUP_Autorun_Files);

                    // The tag's directory is the device-side path: the folder's path relative to
                    // the backup folder is appended to FootprintReader's root,
                    // FileSystemHelper.AddLastSlash adds a trailing separator, and doubled
                    // backslashes are collapsed. For example, with backup path C:\Backup, folder
                    // C:\Backup\NA\US and a root of \Storage\, the result is \Storage\NA\US\.
                    var backupRestoreDir = new BackupRestoreDirInfo();
                    backupRestoreDir.type = GlobalResources.BackupControl_BKUP_Autorun_Files;
                    backupRestoreDir.filter = "";
                    backupRestoreDir.size = DesktopFileManager.GetDirectorySize(dirInfo);

                    // Construct directory path.
                    backupRestoreDir.directory =
                        FileSystemHelper.AddLastSlash(
                            FootprintReader.Instance.Root + dirInfo.FullName.Replace(CentralDataHelper.CentralBackupPath, "")
                            ).Replace("\\\\", "\\");

                    tn.Tag = backupRestoreDir;
                }

                // Look for the application executable in this sub directory.
                if ((dirInfo.GetFiles(EXE_FILE).Length > 0) && !tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Copilot].Nodes.ContainsKey(GlobalResources.BackupControl_BKUP_App_Files))
                {
                    // The application node comes from the first folder found that holds the
                    // executable. Its filter is empty, so a restore copies the whole folder.
                    TreeNode tn = tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Copilot].Nodes.Add(GlobalResources.BackupControl_BKUP_App_Files, GlobalResources.BackupControl_BKUP_App_Files);

                    var backupRestoreDir = new BackupRestoreDirInfo();
                    backupRestoreDir.type = GlobalResources.BackupControl_BKUP_App_Files;
                    backupRestoreDir.filter = "";
                    backupRestoreDir.size = DesktopFileManager.GetDirectorySize(dirInfo);

                    // Construct directory path.
                    backupRestoreDir.directory =
                        FileSystemHelper.AddLastSlash(
                            FootprintReader.Instance.Root + dirInfo.FullName.Replace(CentralDataHelper.CentralBackupPath, "")
                            ).Replace("\\\\", "\\");

                    tn.Tag = backupRestoreDir;
                }

                foreach (string region in CentralDataHelper.SupportedRegions)
                {
                    // if one of the supported regions exist, either populate the regions node or traverse down the tree to find supported content.
                    if (String.Compare(dirInfo.Name, region, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        foreach (DirectoryInfo di2 in dirInfo.GetDirectories())
                        {
                            // mapProvider is the region-matching folder itself, which is di2's
                            // parent. So for a folder R that matches a supported region, with a
                            // subfolder S, the Maps tree shows S under R, tagged with S's full
                            // size.
                            string mapProvider = di2.Parent.Name;
                            string regionName = di2.Name;

                            // Add Map Region.
                            if (!tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Maps].Nodes.ContainsKey(mapProvider))
                            {
                                tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Maps].Nodes.Add(mapProvider, mapProvider);
                            }
                            if (!tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Maps].Nodes[mapProvider].Nodes.ContainsKey(regionName))
                            {
                                TreeNode n = tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Maps].Nodes[mapProvider].Nodes.Add(regionName, regionName);

                                var restoreMaps = new BackupRestoreDirInfo();
                                restoreMaps.type = GlobalResources.BackupControl_BKUP_Maps;
                                restoreMaps.filter = "";
                                restoreMaps.size = DesktopFileManager.GetDirectorySize(new DirectoryInfo(di2.FullName));

                                // Construct directory path.
                                restoreMaps.directory =
                                    FileSystemHelper.AddLastSlash(
                                        FootprintReader.Instance.Root + di2.FullName.Replace(CentralDataHelper.CentralBackupPath, "")
                                        ).Replace("\\\\", "\\");

                                n.Tag = restoreMaps;
                            }

                            // This level Captures: Favorites, Trips, MapData & Gemini
                            foreach (DirectoryInfo di3 in di2.GetDirectories())
                            {
                                // Favorites and trips are looked for one level below each region
                                // subfolder. For R\S\T holding the favorites file, the result is
                                // Favorites > R > S, tagged with T's path.
                                if (di3.GetFiles(FAV_FILE).Length > 0)
                                {
                                    mapProvider = di3.Parent.Parent.Name;
                                    string username = di3.Parent.Name;

                                    // Add favorites.
                                    if (!tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Favorites].Nodes.ContainsKey(mapProvider))
                                    {
                                        tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Favorites].Nodes.Add(mapProvider, mapProvider);
                                    }
                                    if (!tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Favorites].Nodes[mapProvider].Nodes.ContainsKey(username))
                                    {
                                        TreeNode n = tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Favorites].Nodes[mapProvider].Nodes.Add(username, username);

                                        var restoreFav = new BackupRestoreDirInfo();
                                        restoreFav.type = GlobalResources.BackupControl_BKUP_Favorites;
                                        restoreFav.filter = FAV_FILE;
                                        // The size covers only the matching files, because only
                                        // files matching the filter are restored for this node.
                                        restoreFav.size = _getFileArraySize(di3.GetFiles(FAV_FILE));

                                        // Construct directory path.
                                        restoreFav.directory =
                                            FileSystemHelper.AddLastSlash(
                                                FootprintReader.Instance.Root + di3.FullName.Replace(CentralDataHelper.CentralBackupPath, "")
                                                ).Replace("\\\\", "\\");

                                        n.Tag = restoreFav;
                                    }
                                }

                                if (di3.GetFiles(TRIP_FILE).Length > 0)
                                {
                                    mapProvider = di3.Parent.Parent.Name;
                                    string username = di3.Parent.Name;

                                    // Add trips.
                                    if (!tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Trips].Nodes.ContainsKey(mapProvider))
                                    {
                                        tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Trips].Nodes.Add(mapProvider, mapProvider);
                                    }
                                    if (!tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Trips].Nodes[mapProvider].Nodes.ContainsKey(username))
                                    {
                                        TreeNode n = tvRestoreBrowser.Nodes[GlobalResources.BackupControl_BKUP_Trips].Nodes[mapProvider].Nodes.Add(username, username);

                                        var restoreTrips = new BackupRestoreDirInfo();
                                        restoreTrips.type = GlobalResources.BackupControl_BKUP_Trips;
                                        restoreTrips.filter = TRIP_FILE;
                                        restoreTrips.size = _getFileArraySize(di3.GetFiles(TRIP_FILE));

                                        // Construct directory path.
                                        restoreTrips.directory =
                                            FileSystemHelper.AddLastSlash(
                                                FootprintReader.Instance.Root + di3.FullName.Replace(CentralDataHelper.CentralBackupPath, "")
                                                ).Replace("\\\\", "\\");

                                        n.Tag = restoreTrips;
                                    }
                                }
                            }
                        }
                    }
                }

                // Recurses into every subfolder, including those already handled above, so deeper
                // region folders and application copies are also found.
                _populateRestoreContentAndApplication(dirInfo);
            }
        }

        /// <summary>
        /// Adds up the file lengths; an empty array gives 0.
        /// </summary>
        private long _getFileArraySize(FileInfo[] files)
        {
            long size = 0;
            foreach (FileInfo file in files)
            {
                size += file.Length;
            }
            return size;
        }

        /// <summary>
        /// Builds one header for the given type from the device's content list and adds it to the
        /// backup tree, even when the list is empty. Content is grouped two levels deep, provider
        /// and then node name. Items that map to the same node add their sizes to its tag.
        /// </summary>
        private void _populateBackupContent(string type, DeviceContentManager dcm)
        {
            var tn = new TreeNode(type);
            var contentList = new List<ContentData>();
            string filter = "";

            if (type == GlobalResources.BackupControl_BKUP_Favorites)
            {
                contentList = dcm.FavoritesCollection;
                filter = FAV_FILE;
            }

            // If the type matches none of the three resources, contentList stays empty and only a
            // bare header is added.
            if (type == GlobalResources.BackupControl_BKUP_Maps)
            {
                contentList = dcm.MapDataCollection;
                filter = "";
            }

            if (type == GlobalResources.BackupControl_BKUP_Trips)
            {
                contentList = dcm.TripsCollection;
                filter = TRIP_FILE;
            }

            foreach (ContentData item in contentList)
            {
                string mapProvider;
                string nodeName;
                // Map paths are folders, and AddLastSlash makes GetParent return the folder
                // itself: \SD\A\B gives node B under provider A. Other paths are files:
                // \SD\A\B\C\f.trp gives node B under provider A.
                if (type == GlobalResources.BackupControl_BKUP_Maps)
                {
                    mapProvider = Directory.GetParent(FileSystemHelper.AddLastSlash(item.Path)).Parent.Name;
                    nodeName = Directory.GetParent(FileSystemHelper.AddLastSlash(item.Path)).Name;
                }
                else
                {
                    mapProvider = Directory.GetParent(item.Path).Parent.Parent.Name;
                    nodeName = Directory.GetParent(item.Path).Parent.Name;
                }
                if (!tn.Nodes.ContainsKey(mapProvider))
                {
                    tn.Nodes.Add(mapProvider, mapProvider);
                }
                if (!tn.Nodes[mapProvider].Nodes.ContainsKey(nodeName))
                {
                    var newNode = new BackupRestoreDirInfo();
                    string temp;
                    if (type == GlobalResources.BackupControl_BKUP_Maps)
                    {
                        // A map tag points at the map folder itself; trips and favorites tags
                        // point at the folder that contains the file.
                        temp = FileSystemHelper.AddLastSlash(item.Path);
                    }
                    else
                    {
                        temp = FileSystemHelper.AddLastSlash(Path.GetDirectoryName(item.Path));
                    }
                    newNode.directory = temp;
                    newNode.filter = filter;
                    // The new struct's size starts at 0, so this sets it to the first item's size.
                    newNode.size += item.Size;
                    newNode.type = type;
                    TreeNode n = tn.Nodes[mapProvider].Nodes.Add(nodeName, nodeName);
                    n.Tag = newNode;
                }
                else
                {
                    // BackupRestoreDirInfo is a struct, so reading Tag gives a copy, and the copy
                    // must be assigned back or the added size is lost. For example, trip files of
                    // 10 and 15 bytes on one node leave a tag size of 25.
                    TreeNode n = tn.Nodes[mapProvider].Nodes[nodeName];
                    var temptag = (BackupRestoreDirInfo)n.Tag;
                    temptag.size += item.Size;
                    n.Tag = temptag;
                }
            }
            tvBackupBrowser.Nodes.Add(tn);
        }

        /// <summary>
        /// Adds a Copilot header with application and autorun children only for those folders that
        /// exist on the device. The header is left out when neither exists.
        /// </summary>
        private void _populateBackupApplication(DeviceContentManager dcm)
        {
            var tn = new TreeNode(GlobalResources.BackupControl_BKUP_Copilot);
            string dirPath = FileSystemHelper.AddLastSlash(dcm.ApplicationPath);

            if (dcm.DirectoryExists(dirPath))
            {
                _populateBackupCoPilotApplication(GlobalResources.BackupControl_BKUP_App_Files, tn, dirPath);
            }

            // Autorun files, if they exist.
            string autorunFilesPath = dcm.GetDataBasePath() + AUTORUN_FOLDER + "\\";
            if (dcm.DirectoryExists(autorunFilesPath))
            {
                _populateBackupCoPilotApplication(GlobalResources.BackupControl_BKUP_Autorun_Files, tn, autorunFilesPath);
            }

            // Add the Application node if one of the properties exclude the path.
            if (tn.Nodes.Count > 0)
            {
                tvBackupBrowser.Nodes.Add(tn);
            }
        }

        /// <summary>
        /// Application tags carry no filter and a size of 0; _calculateApplicationSize measures
        /// these folders when a backup is prepared.
        /// </summary>
        private void _populateBackupCoPilotApplication(string type, TreeNode backupFeature, string dirPath)
        {
            var backupApp = new BackupRestoreDirInfo();
            backupApp.directory = dirPath;
            backupApp.type = type;

            TreeNode n = backupFeature.Nodes.Add(type, type);
            n.Tag = backupApp;
        }

        public void RefreshAvailableSpace()
        {
        }

        /// <summary>
        /// Removes the leading separators: \Maps\ becomes Maps\, and an empty string is returned
        /// unchanged.
        /// </summary>
        private string _removeFirstSlash(string path)
        {
            // Under Mono the device root and the desktop part each bring a '/', so every leading
            // separator goes; otherwise the path stays rooted and Path.Combine drops the backup folder.
            if (path.Length > 0 && (path.StartsWith("\\") || path.StartsWith("/")))
            {
                return path.TrimStart('\\', '/');
            }
            return path;
        }

        /// <summary>
        /// Recursive method to traverse through the nodes to do the actual copy operations for backup.
        /// </summary>
        /// <param name="nodes"></param>
        private void _backupNodes(TreeNodeCollection nodes, bool backupAll)
        {
            // Only leaves transfer. A node with children is only descended into, so checking a
            // header has an effect only through the checks AfterCheck copies to its children.
            foreach (TreeNode node in nodes)
            {
                if (node == null)
                {
                    // A null entry ends the walk of this collection, including any siblings after
                    // it.
                    return;
                }

                if (node.Nodes.Count > 0)
                {
                    _backupNodes(node.Nodes, backupAll);
                }
                else if (backupAll || (!backupAll && node.Checked))
                {
                    // Leaves without a BackupRestoreDirInfo tag, such as an empty header, are
                    // skipped.
                    if (node.Tag != null && node.Tag.GetType() == typeof(BackupRestoreDirInfo))
                    {
                        var dir = (BackupRestoreDirInfo)node.Tag;
                        // A null or empty filter copies the whole directory; otherwise the filter
                        // overload is used, with the same shared counters.
                        if (dir.filter == null || dir.filter.Length == 0)
                        {
                            CoordinatorTransfer.Instance.BackupCoPilotDir(_bgWorkerBackup, dir.directory, ref _workingTransferredBackupSize, _workingTotalBackupSize);
                        }
                        else
                        {
                            CoordinatorTransfer.Instance.BackupCoPilotDir(_bgWorkerBackup, dir.directory, dir.filter, ref _workingTransferredBackupSize, _workingTotalBackupSize);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restore counterpart of _backupNodes. The desktop-side path is derived from the tag's
        /// device directory.
        /// </summary>
        private void _restoreNodes(TreeNodeCollection nodes, bool restoreAll)
        {
            foreach (TreeNode node in nodes)
            {
                if (node == null)
                {
                    return;
                }

                if (node.Nodes.Count > 0)
                {
                    _restoreNodes(node.Nodes, restoreAll);
                }
                else if (restoreAll || node.Checked)
                {
                    if (node.Tag != null && node.Tag.GetType() == typeof(BackupRestoreDirInfo))
                    {
                        var dir = (BackupRestoreDirInfo)node.Tag;
                        string destOnDevice = dir.directory;

                        // Strip out the path root for this memory type (the root only, not every
                        // separator that matches it).
                        if (CoordinatorTransfer.Instance.SelectedMemory.MemoryType == MemoryTypes.StorageCard)
                        {
                            // On a storage card only the path root is cut off: E:\NA\US\ has root
                            // E:\ (3 characters), which leaves NA\US\.
                            destOnDevice = destOnDevice.Substring(Path.GetPathRoot(destOnDevice).Length);
                        }

                        if (dir.filter == null || dir.filter.Length == 0)
                        {
                            // The first path points into the desktop backup copy, which mirrors
                            // the device layout; dir.directory is passed unchanged as the device
                            // path.
                            CoordinatorTransfer.Instance.RestoreCoPilotDir(_bgWorkerRestore, Path.Combine(CentralDataHelper.CentralBackupPath, _removeFirstSlash(destOnDevice)), dir.directory, ref _workingTransferredRestoreSize, _workingTotalRestoreSize);
                        }
                        else
                        {
                            CoordinatorTransfer.Instance.RestoreCoPilotDir(_bgWorkerRestore, Path.Combine(CentralDataHelper.CentralBackupPath, _removeFirstSlash(destOnDevice)), dir.filter, dir.directory, ref _workingTransferredRestoreSize, _workingTotalRestoreSize);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared sink for both progress sources. It moves itself to the UI thread with BeginInvoke
        /// and caps the value at 100, so 130 shows as 100%. Values below 0 are shown unchanged.
        /// </summary>
        private void _backupRestore_TransferProgress(object sender, ProgressEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    _backupRestore_TransferProgress(sender, e);
                }
                                      ));
                return;
            }

            int progress = e.Progress;
            if (progress > 100)
            {
                progress = 100;
            }
            lblPercent.Text = progress + "%";
        }

        /// <summary>
        /// Overload for the worker's ProgressChanged. It wraps ProgressPercentage in a
        /// ProgressEventArgs and forwards it to the overload above.
        /// </summary>
        private void _backupRestore_TransferProgress(object sender, ProgressChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    _backupRestore_TransferProgress(sender, e);
                }
                                      ));
                return;
            }
            _backupRestore_TransferProgress(sender, new ProgressEventArgs(e.ProgressPercentage));
        }

        /// <summary>
        /// showProgressLabel toggles the status text. showProgressBar toggles the wait icon, the
        /// percent label (reset to 0%) and the cancel button together.
        /// </summary>
        private void _toggleProgress(bool showProgressLabel, bool showProgressBar, string text)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    _toggleProgress(showProgressLabel, showProgressBar, text);
                }
                                      ));
                return;
            }
            lblProgress.Visible = showProgressLabel;
            if (showProgressBar)
            {
                animatedWaitIcon1.Show();
                lblPercent.Text = "0%";
                lblPercent.Visible = true;
                btnCancel.Visible = true;
            }
            else
            {
                animatedWaitIcon1.Hide();
                lblPercent.Visible = false;
                btnCancel.Visible = false;
            }
            lblProgress.Text = text;

            // DoEvents lets the label repaint before the click handlers go on with the blocking
            // size calculation and confirmation dialog on the UI thread.
            Application.DoEvents();
        }

        /// <summary>
        /// Enables or disables the trees, radio buttons and action buttons of both panels at once.
        /// Re-enabling turns both trees on, so the CheckedChanged handlers are run again to disable
        /// a tree whose "all" option is selected.
        /// </summary>
        private void _toggleUIState(bool enabled)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    _toggleUIState(enabled);
                }
                                      ));
                return;
            }
            tvBackupBrowser.Enabled = radBackupAll.Enabled = radBackupSelected.Enabled = btnBackup.Enabled = tvRestoreBrowser.Enabled = radRestoreAll.Enabled = radRestoreSelected.Enabled = btnRestore.Enabled = enabled;
            if (enabled == true)
            {
                radBackupSelected_CheckedChanged(null, null);
                radRestoreSelected_CheckedChanged(null, null);
            }
        }

        /// <summary>
        /// Walks upward from the node: each parent becomes checked exactly when all its children
        /// are checked, and this is applied to every ancestor in turn. For example, checking the
        /// last unchecked of three sibling leaves checks their parent, and unchecking any one of
        /// them unchecks it.
        /// </summary>
        private void _checkSiblingsAndSetParent(TreeNode node)
        {
            if (node.Parent != null)
            {
                bool allChecked = true;
                foreach (TreeNode sNode in node.Parent.Nodes)
                {
                    allChecked &= sNode.Checked;
                }

                node.Parent.Checked = allChecked;

                _checkSiblingsAndSetParent(node.Parent);
            }
        }

        /// <summary>
        /// True only when the tree has nodes and a device is selected whose type is not Desktop.
        /// With no device selected it is always false.
        /// </summary>
        private bool _enableButton(int nodeCount)
        {
            DeviceContentManager dcm = CoordinatorContent.Instance.SelectedDevice;
            bool enabled = false;
            if (dcm != null)
            {
                enabled = nodeCount > 0 && !(dcm.Type == MemoryTypes.Desktop);
            }
            return enabled;
        }

        /// <summary>
        /// Pushes the check state to every descendant. The AfterCheck events this raises carry
        /// Action Unknown and are ignored by tvBrowser_AfterCheck.
        /// </summary>
        private void _setChildNodesCheckState(TreeNode node, bool isChecked)
        {
            foreach (TreeNode tn in node.Nodes)
            {
                tn.Checked = isChecked;
                if (tn.Nodes.Count > 0)
                {
                    _setChildNodesCheckState(tn, isChecked);
                }
            }
        }

        /// <summary>
        /// A date with a year before 2008, including the default DateTime, is shown as the
        /// never-backed-up text. Any other date is formatted with the resource format string.
        /// </summary>
        private void _setLastBackupDate()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    _setLastBackupDate();
                }
                                      ));
                return;
            }
            DateTime lastDate = Settings.Default.LastBackup;
            if (lastDate.Year < 2008)
            {
                lblBackupDate.Text = GlobalResources.BackupControl_BKUP_Never;
                return;
            }
            lblBackupDate.Text = lastDate.ToString(GlobalResources.BackupControl_Date_Format);
        }

        /// <summary>
        /// Shows one panel and highlights its tab button.
        /// </summary>
        private void _showBackup(bool backupVisible)
        {
            pnlBackup.Visible = backupVisible;
            pnlRestore.Visible = !backupVisible;

            btnBackupTab.CurrentButton = backupVisible;
            btnRestoreTab.CurrentButton = !backupVisible;
        }

        /// <summary>
        /// Recursively adds up the application and autorun folders among checked nodes, or among
        /// all tagged nodes when calculateAll is set. Each folder is measured on the device through
        /// _directorySize at call time; other tag types add nothing.
        /// </summary>
        private long _calculateApplicationSize(TreeNodeCollection nodes, bool calculateAll)
        {
            long appSize = 0;

            foreach (TreeNode node in nodes)
            {
                // Process Tag here.
                if (node.Tag != null && (node.Checked || calculateAll))
                {
                    var info = (BackupRestoreDirInfo)node.Tag;
                    if (info.type == GlobalResources.BackupControl_BKUP_Autorun_Files)
                    {
                        info.size = _directorySize(info.directory);
                        appSize += info.size;
                    }
                    else if (info.type == GlobalResources.BackupControl_BKUP_App_Files)
                    {
                        info.size = _directorySize(info.directory);
                        appSize += info.size;
                    }
                }
                // Process Children
                if (node.Nodes.Count > 0)
                {
                    appSize += _calculateApplicationSize(node.Nodes, calculateAll);
                }
            }
            return appSize;
        }

        /// <summary>
        /// Adds up the stored sizes of tagged nodes of every other type, using the same selection
        /// rule. _prepareBackup calls it once for the current selection and once with calculateAll
        /// set to true.
        /// </summary>
        private long _calculateContentSize(TreeNodeCollection nodes, bool calculateAll)
        {
            long contentSize = 0;

            foreach (TreeNode node in nodes)
            {
                // Process Tag here.
                if (node.Tag != null && (node.Checked || calculateAll))
                {
                    var info = (BackupRestoreDirInfo)node.Tag;
                    if (info.type != GlobalResources.BackupControl_BKUP_Autorun_Files && info.type != GlobalResources.BackupControl_BKUP_App_Files)
                    {
                        contentSize += info.size;
                    }
                }
                // Process Children
                if (node.Nodes.Count > 0)
                {
                    contentSize += _calculateContentSize(node.Nodes, calculateAll);
                }
            }
            return contentSize;
        }

        /// <summary>
        /// Adds up the stored sizes of every selected tagged node, whatever its type. These sizes
        /// were measured on the desktop when the restore tree was built.
        /// </summary>
        private long _calculateRestoreSize(TreeNodeCollection nodes, bool calculateAll)
        {
            long restoreSize = 0;

            foreach (TreeNode node in nodes)
            {
                // Process Tag here.
                if (node.Tag != null && (node.Checked || calculateAll))
                {
                    var info = (BackupRestoreDirInfo)node.Tag;
                    restoreSize += info.size;
                }
                // Process Children
                if (node.Nodes.Count > 0)
                {
                    restoreSize += _calculateRestoreSize(node.Nodes, calculateAll);
                }
            }
            return restoreSize;
        }

        /// <summary>
        /// Returns 0 when no device is selected. Paths on WinMobile and PocketPC devices are
        /// measured through the device file manager; every other type is measured on the desktop
        /// file system.
        /// </summary>
        private long _directorySize(string path)
        {
            DeviceContentManager dcm = CoordinatorContent.Instance.SelectedDevice;

            if (dcm == null)
            {
                return 0;
            }

            if (dcm.Type == MemoryTypes.WinMobile || dcm.Type == MemoryTypes.PocketPC)
            {
                DeviceFileManager dfm = MemoryOptions.Instance.DeviceFM;
                return dfm.GetDirectorySize(path);
            }
            else
            {
                return DesktopFileManager.GetDirectorySize(new DirectoryInfo(path));
            }
        }

        private bool _prepareBackup()
        {
            bool backupBegin = false;

            _workingTransferredBackupSize = 0;
            Cursor = Cursors.WaitCursor;
            // When the data path equals the install path (ignoring case), content lives inside the
            // application folder, so appSize already includes it.
            bool dataOnInstallPath = (0 == string.Compare(FootprintReader.Instance.InstallPath, FootprintReader.Instance.DataPath, StringComparison.OrdinalIgnoreCase));

            bool isAppChecked = false;
            // Find with true searches all levels; only the first match decides whether the
            // application node counts as checked.
            TreeNode[] foundNode = tvBackupBrowser.Nodes.Find(GlobalResources.BackupControl_BKUP_App_Files, true);
            if (foundNode.Length > 0)
            {
                isAppChecked = foundNode[0].Checked;
            }

            bool backupAllApps = radBackupAll.Checked;

            long appSize = _calculateApplicationSize(tvBackupBrowser.Nodes, backupAllApps);
            long contentSize = _calculateContentSize(tvBackupBrowser.Nodes, backupAllApps);

            // Example with data on the install path: appSize 500 MB, all content 300 MB, selected
            // content 100 MB. Backing up everything gives 500. With the application checked it
            // gives 500 - 300 + 100 = 300, and unchecked it gives 100. With separate paths the
            // total is appSize plus contentSize.
            if (dataOnInstallPath)
            {
                if (backupAllApps)
                {
                    _workingTotalBackupSize = appSize;
                }
                else if (isAppChecked)
                {
                    _workingTotalBackupSize = (appSize - _calculateContentSize(tvBackupBrowser.Nodes, true) + contentSize);
                }
                else
                {
                    _workingTotalBackupSize = contentSize;
                }
            }
            else
            {
                _workingTotalBackupSize = appSize + contentSize;
            }

            Cursor = Cursors.Default;

            // With nothing to copy, no dialog is shown and false is returned, so the caller
            // re-enables the inputs. The run starts only on a Yes answer.
            if (_workingTotalBackupSize > 0)
            {
                string dialog = GlobalResources.BackupControl_BKUP_Space_Req + " " + ByteFormatter.ToString(CultureInfo.CurrentCulture, _workingTotalBackupSize) + "\n\n" + GlobalResources.BackupControl_BKUP_Begin;

                backupBegin = (DialogResult.Yes == DialogForm.Show(dialog, MessageBoxButtons.YesNo));
            }

            return backupBegin;
        }

        /// <summary>
        /// Resets the transferred counter and totals the selected restore tags. Like
        /// _prepareBackup, it returns true only for a nonzero total that the user confirms.
        /// </summary>
        private bool _prepareRestore()
        {
            bool restoreBegin = false;
            Cursor = Cursors.WaitCursor;
            _workingTransferredRestoreSize = 0;
            _workingTotalRestoreSize = _calculateRestoreSize(tvRestoreBrowser.Nodes, radRestoreAll.Checked);

            Cursor = Cursors.Default;

            if (_workingTotalRestoreSize > 0)
            {
                string dialog = GlobalResources.BackupControl_Restore_Space_Req + " " + ByteFormatter.ToString(CultureInfo.CurrentCulture, _workingTotalRestoreSize) + "\n\n" + GlobalResources.BackupControl_Restore_Begin;

                restoreBegin = (DialogResult.Yes == DialogForm.Show(dialog, MessageBoxButtons.YesNo));
            }

            return restoreBegin;
        }
        #endregion

        /// <summary>
        /// Tag for every transferable node. type holds a header's display text and tells
        /// application and autorun folders apart from content; a null or empty filter means the
        /// whole directory.
        /// </summary>
        private struct BackupRestoreDirInfo
        {
            public string directory;
            public string filter;
            public long size;
            public string type;
        }
    }
}
