/*
 * Shows the process queue as a WinForms user control. It holds a panel of item controls, the item
 * count, the total size, a progress area and a cancel button. Populate rebuilds the item panel
 * from Builder.Instance.QueueCoordinator.Queue, Dequeue drops the first item control and re-sums
 * the sizes, and Clear empties everything. The download, transfer and process handlers switch
 * between a busy view (progress bar and item list) and an idle view (signal icon and add-items
 * label). Most methods that change child controls re-post themselves with BeginInvoke when called
 * off the UI thread, and cancel clicks reach the owner through CancelClicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Forms;
using ELTADOR.CoPilot.Central.Properties;
using ELTADOR.CoPilot.FileManager;
using ELTADOR.Net;
using ELTADOR.Utilities;
using ELTADOR.Controls;

namespace ELTADOR.CoPilot.Central.Controls
{
    public class QueueControl : UserControl
    {
        #region members

        public QueueControl()
        {
            InitializeComponent();
            // Cancel starts disabled and is turned on only through EnableCancelButton from outside
            // this control.
            btnCancel.Enabled = false;
        }

        /// <summary>
        /// Running total of the sizes of the listed items; Clear, Dequeue and Populate reset or
        /// recompute it before it is shown.
        /// </summary>
        private long _bytes = 0;

        /// <summary>
        /// Clears the queue control.
        /// </summary>
        public void Clear()
        {
            // BeginInvoke queues the call and returns at once, so when called from a worker thread
            // the clearing happens later, not before Clear returns.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => Clear()));
                return;
            }

            pnlItems.SuspendLayout();

            _bytes = 0;

            lblAddItems.Visible = true;
            pnlItems.Visible = false;

            pnlItems.Controls.Clear();
            // The panel was just emptied, so this always shows 0.
            lblCount.Text = pnlItems.Controls.Count.ToString();
            // _bytes is 0 here, so the size label reads "N/A".
            lblSize.Text = _determineFileSizeText(_bytes);

            btnCancel.Enabled = false;

            pnlItems.ResumeLayout();

            // Show makes the control visible again if a caller had hidden it.
            Show();
        }

        /// <summary>
        /// Removes first queue item control.
        /// </summary>
        public void Dequeue()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => Dequeue()));
                return;
            }

            // The idle view is shown even when items remain; the list becomes visible again only
            // through _resetProgress.
            pnlItems.Visible = false;
            lblAddItems.Visible = true;

            pnlItems.SuspendLayout();

            // Guards against RemoveAt(0) on an empty panel, which would throw.
            if (pnlItems.Controls.Count > 0)
            {
                pnlItems.Controls.RemoveAt(0);
            }

            _bytes = 0;
            // Each child is cast to QueueItemControl, which holds because Populate adds only that
            // type. For example, with items of 500, 300 and 200 bytes, removing the first leaves a
            // total of 500.
            foreach (QueueItemControl control in pnlItems.Controls)
            {
                // re-calculate the size
             _bytes += control.ItemSize;
            }

            // The count comes from the coordinator's queue, not the panel, so it matches the panel
            // only if the queue has already dropped its item.
            lblCount.Text = Builder.Instance.QueueCoordinator.Queue.Items.Count.ToString();
            lblSize.Text = _determineFileSizeText(_bytes);

            pnlItems.ResumeLayout();

            Show();
        }

        public void EnableCancelButton(bool enable)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => EnableCancelButton(enable)));
                return;
            }

            btnCancel.Enabled = enable;
        }

        /// <summary>
        /// Populates the queue control.
        /// </summary>
        public void Populate()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => Populate()));
                return;
            }

            pnlItems.SuspendLayout();

            _bytes = 0;

            pnlItems.Controls.Clear();

            // One item control per queued process, in queue order; here the size comes from the
            // process, while Dequeue sums ItemSize from the controls.
            foreach (IQueuedProcess queuedProcess in Builder.Instance.QueueCoordinator.Queue.Items)
            {
                QueueItemControl control = new QueueItemControl();
                control.ProductInfo = queuedProcess;
                _bytes += queuedProcess.Size;
                pnlItems.Controls.Add(control);
            }

            lblCount.Text = Builder.Instance.QueueCoordinator.Queue.Items.Count.ToString();
            lblSize.Text = _determineFileSizeText(_bytes);

            btnCancel.Enabled = false;
            pnlItems.ResumeLayout();

            Show();
        }

        /// <summary>
        /// Zero or negative totals read "N/A"; any positive count is formatted in the current
        /// culture by ByteFormatter.
        /// </summary>
        private string _determineFileSizeText(long bytes)
        {
            if (bytes <= 0)
            {
                return "N/A";
            }
            return ByteFormatter.ToString(CultureInfo.CurrentCulture, bytes);
        }

        private void _displayDisconnectWarning(bool visible)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => _displayDisconnectWarning(visible)));
                return;
            }

            // The warning is shown only while a transfer runs and hidden when a transfer or
            // process ends.
            lblDisconnectWarning.Visible = visible;
        }

        /// <summary>
        /// Event to fire when the queue's cancel button is clicked.
        /// </summary>
        [Category("Action"), Description("Fires when the Cancel button is clicked.")]
        public event EventHandler CancelClicked;

        /// <summary>
        /// Event to fire when the queue's start / stop button is clicked.
        /// </summary>
        [Category("Action"), Description("Fires when the start/stop button is clicked.")]
        public event EventHandler StartStopClicked;
        #endregion

        #region events

        private void pbxHelp_Click(object sender, EventArgs e)
        {
            Builder.Instance.FormMain.ShowHelpFile("Queue");
        }

        /// <summary>
        /// Resets the progress status bar and text label when a data transfer starts.
        /// </summary>
        /// <param name="sender">The object that sends the event.</param>
        /// <param name="e">The download event args</param>
        public void ConsumeDownloadStarted(object sender, DownloadEventArgs e)
        {
            // _resetProgress may only post itself to the UI thread, so this suspend and resume can
            // wrap the post rather than the changes.
            SuspendLayout();
            _resetProgress();
            ResumeLayout();
        }

        /// <summary>
        /// Hides the progress status bar and text label when a data transfer stops.
        /// </summary>
        /// <param name="sender">The object that sends the event.</param>
        /// <param name="e">The download event args</param>
        public void ConsumeDownloadEnded(object sender, DownloadEventArgs e)
        {
            SuspendLayout();

            _hideProgress();

            // Clear runs only when the download reports a state other than None; otherwise the
            // list is kept.
            if (e.State != TaskState.None)
            {
                Clear();
            }

            ResumeLayout();
        }

        /// <summary>
        /// Resets the progress status bar and text label when a data transfer starts.
        /// </summary>
        /// <param name="sender">The object that sends the event.</param>
        /// <param name="e">The transfer event args</param>
        public void ConsumeTransferStarted(object sender, EventArgs e)
        {
            SuspendLayout();

            _resetProgress();
            // Unlike a download start, a transfer start also shows the disconnect warning.
            _displayDisconnectWarning(true);

            ResumeLayout();
        }

        /// <summary>
        /// Hides the progress status bar and text label when a data transfer stops.
        /// </summary>
        /// <param name="sender">The object that sends the event.</param>
        /// <param name="e">The transfer event args</param>
        public void ConsumeTransferEnded(object sender, TransferCollectionEventArgs e)
        {
            SuspendLayout();

            _hideProgress();
            _displayDisconnectWarning(false);

            // On failure the user gets an error dialog and the central content is reloaded; in
            // every outcome the cancel button is disabled afterwards.
            if (e.State == TaskState.Failure)
            {
                DialogForm.Show(GlobalResources.TransferError_Message, MessageBoxButtons.OK);
                CoordinatorContent.Instance.ReloadCentralContent();
            }
            EnableCancelButton(false);
            ResumeLayout();
        }

        /// <summary>
        /// Hides the progress status bar and text label when a process stops.
        /// </summary>
        /// <param name="sender">The object that sends the event.</param>
        /// <param name="e">The event args</param>
        public void ConsumeProcessEnded(object sender, EventArgs e)
        {
            SuspendLayout();

            _hideProgress();
            _displayDisconnectWarning(false);
            EnableCancelButton(false);
            ResumeLayout();
        }

        public void CoPilotInstallEnded(object sender, EventArgs e)
        {
            // Only removes files from disk and touches no controls, so it needs no UI-thread
            // marshalling.
            if (Directory.Exists(CentralDataHelper.CentralInstallerDirPath))
            {
                // Clear the installer directory
                DesktopFileManager.ClearDirectory(CentralDataHelper.CentralInstallerDirPath);
            }
        }

        public void ReportProgress(object sender, ProgressEventArgs e)
        {
            // Progress events are handed straight to _showProgress, which handles the thread
            // switch.
            _showProgress(e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The button is passed as the sender to CancelClicked subscribers.
            OnCancelClicked(sender, e);
        }

        #endregion

        #region maintenance

        /// <summary>
        /// Switches to the idle view: hides the bar and blanks its labels, shows the signal icon,
        /// and shows the add-items label in place of the list.
        /// </summary>
        private void _hideProgress()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => _hideProgress()));
                return;
            }

            spbTransferStatus.Hide();
            lblStep.Text = string.Empty;
            lblStep.Visible = false;
            lblProcess.Text = string.Empty;
            lblProcess.Visible = false;
            pbxSignal.Show();

            lblAddItems.Visible = true;
            pnlItems.Visible = false;
        }

        /// <summary>
        /// Switches to the busy view: the bar restarts at 0, the step and process labels appear,
        /// and the item list replaces the add-items label.
        /// </summary>
        private void _resetProgress()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => _resetProgress()));
                return;
            }

            spbTransferStatus.Position = 0;
            spbTransferStatus.Show();
            lblStep.Text = string.Empty;
            lblStep.Visible = true;
            lblProcess.Visible = true;
            pbxSignal.Hide();

            lblAddItems.Visible = false;
            pnlItems.Visible = true;
        }

        private void _showProgress(ProgressEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => _showProgress(e)));
                return;
            }

            // A value of -1 means there is no percentage, so only the process text may change.
            int value = e.Progress;

            if (value != -1)
            {
                // Values of 99 or more snap to the full bar, so 99 and 150 both give 100 while 42
                // stays 42.
                if (value >= 99)
                {
                    spbTransferStatus.Position = 100;
                }
                else
                {
                    spbTransferStatus.Position = value;
                }
                // Shows the bar's position rather than the raw value, so a report of 99 reads
                // "100%".
                lblStep.Text = string.Format("{0}%", spbTransferStatus.Position); // to see when the progress is at 100%
            }
            // An empty or null type leaves the previous process text in place.
            if (!string.IsNullOrEmpty(e.Type))
            {
                lblProcess.Text = string.Format("{0}", e.Type);
            }
        }

        #endregion

        /// <summary>
        /// Raises the CancelClicked event.
        /// </summary>
        /// <param name="e">The event args</param>
        protected virtual void OnCancelClicked(object sender, EventArgs e)
        {
            // Skips raising the event when nothing is subscribed.
            if (CancelClicked != null)
            {
                CancelClicked(sender, e);
            }
        }

        /// <summary>
        /// Raises the StartStopClicked event.
        /// </summary>
        /// <param name="e">The event args</param>
        protected virtual void OnStartStopClicked(object sender, EventArgs e)
        {
            // Raises StartStopClicked with the caller's sender, but only when there are
            // subscribers.
            if (StartStopClicked != null)
            {
                StartStopClicked(sender, e);
            }
        }

        private void pbxHelp_MouseEnter(object sender, EventArgs e)
        {
            // Sets the cursor of the whole control, not just the help icon, until the pointer
            // leaves the icon.
            Cursor = Cursors.Hand;
        }

        private void pbxHelp_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        #region designer

        /// <summary>
        /// Container for designer-created components; Dispose releases it along with the control.
        /// </summary>
        private IContainer components = null;
        private Label lblItems;
        private Label lblCount;
        private Label lblSize;
        private Label lblTotal;
        private Label lblStep;
        private Label lblProcess;
        private Label lblDisconnectWarning;
        private FlowLayoutPanel pnlQueue;
        private HoverButton btnCancel;
        private SmoothProgressBar spbTransferStatus;
        private Panel pnlProgressBar;
        private PictureBox pbxHelp;
        private PictureBox pbxSignal;
        private Label lblAddItems;
        private FlowLayoutPanel pnlItems;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; the resource file supplies positions and texts, and the bar's 0 to
        /// 100 range matches the clamp in _showProgress.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(QueueControl));
            this.lblSize = new Label();
            this.lblTotal = new Label();
            this.lblItems = new Label();
            this.lblCount = new Label();
            this.pbxHelp = new PictureBox();
            this.pnlProgressBar = new Panel();
            this.pbxSignal = new PictureBox();
            this.lblProcess = new Label();
            this.lblStep = new Label();
            this.spbTransferStatus = new SmoothProgressBar();
            this.lblDisconnectWarning = new Label();
            this.pnlQueue = new FlowLayoutPanel();
            this.pnlItems = new FlowLayoutPanel();
            this.lblAddItems = new Label();
            this.btnCancel = new HoverButton();
            ((ISupportInitialize)(this.pbxHelp)).BeginInit();
            this.pnlProgressBar.SuspendLayout();
            ((ISupportInitialize)(this.pbxSignal)).BeginInit();
            this.pnlQueue.SuspendLayout();
            this.SuspendLayout();
            //
            // lblSize
            //
            resources.ApplyResources(this.lblSize, "lblSize");
            this.lblSize.BackColor = Color.Transparent;
            this.lblSize.ForeColor = Color.White;
            this.lblSize.MinimumSize = new Size(74, 14);
            this.lblSize.Name = "lblSize";
            //
            // lblTotal
            //
            resources.ApplyResources(this.lblTotal, "lblTotal");
            this.lblTotal.BackColor = Color.Transparent;
            this.lblTotal.ForeColor = Color.White;
            this.lblTotal.MinimumSize = new Size(50, 0);
            this.lblTotal.Name = "lblTotal";
            //
            // lblItems
            //
            resources.ApplyResources(this.lblItems, "lblItems");
            this.lblItems.BackColor = Color.Transparent;
            this.lblItems.ForeColor = Color.White;
            this.lblItems.Name = "lblItems";
            //
            // lblCount
            //
            resources.ApplyResources(this.lblCount, "lblCount");
            this.lblCount.BackColor = Color.Transparent;
            this.lblCount.ForeColor = Color.White;
            this.lblCount.MinimumSize = new Size(30, 0);
            this.lblCount.Name = "lblCount";
            //
            // pbxHelp
            //
            this.pbxHelp.BackColor = Color.Transparent;
            this.pbxHelp.Image = Properties.Resources.help;
            resources.ApplyResources(this.pbxHelp, "pbxHelp");
            this.pbxHelp.Name = "pbxHelp";
            this.pbxHelp.TabStop = false;
            this.pbxHelp.MouseLeave += new EventHandler(this.pbxHelp_MouseLeave);
            this.pbxHelp.Click += new EventHandler(this.pbxHelp_Click);
            this.pbxHelp.MouseEnter += new EventHandler(this.pbxHelp_MouseEnter);
            //
            // pnlProgressBar
            //
            this.pnlProgressBar.BackColor = Color.Transparent;
            this.pnlProgressBar.BackgroundImage = Properties.Resources.queue_progress_window;
            this.pnlProgressBar.Controls.Add(this.pbxSignal);
            this.pnlProgressBar.Controls.Add(this.lblProcess);
            this.pnlProgressBar.Controls.Add(this.lblStep);
            this.pnlProgressBar.Controls.Add(this.spbTransferStatus);
            this.pnlProgressBar.Controls.Add(this.lblDisconnectWarning);
            this.pnlProgressBar.ForeColor = Color.Black;
            resources.ApplyResources(this.pnlProgressBar, "pnlProgressBar");
            this.pnlProgressBar.Name = "pnlProgressBar";
            //
            // pbxSignal
            //
            this.pbxSignal.ErrorImage = null;
            this.pbxSignal.Image = Properties.Resources.signal_icon;
            this.pbxSignal.InitialImage = null;
            resources.ApplyResources(this.pbxSignal, "pbxSignal");
            this.pbxSignal.Name = "pbxSignal";
            this.pbxSignal.TabStop = false;
            //
            // lblProcess
            //
            resources.ApplyResources(this.lblProcess, "lblProcess");
            this.lblProcess.Name = "lblProcess";
            //
            // lblStep
            //
            resources.ApplyResources(this.lblStep, "lblStep");
            this.lblStep.MinimumSize = new Size(60, 13);
            this.lblStep.Name = "lblStep";
            //
            // spbTransferStatus
            //
            this.spbTransferStatus.ColorBackGround = Color.White;
            this.spbTransferStatus.ColorBarBorder = Color.FromArgb(237, 124, 120);
            this.spbTransferStatus.ColorBarCenter = Color.FromArgb(155, 33, 28);
            this.spbTransferStatus.ColorText = Color.Black;
            resources.ApplyResources(this.spbTransferStatus, "spbTransferStatus");
            this.spbTransferStatus.Name = "spbTransferStatus";
            this.spbTransferStatus.Position = 50;
            this.spbTransferStatus.PositionMax = 100;
            this.spbTransferStatus.PositionMin = 0;
            this.spbTransferStatus.StepDistance = 0;
            this.spbTransferStatus.StepWidth = 2;
            //
            // lblDisconnectWarning
            //
            resources.ApplyResources(this.lblDisconnectWarning, "lblDisconnectWarning");
            this.lblDisconnectWarning.Name = "lblDisconnectWarning";
            //
            // pnlQueue
            //
            resources.ApplyResources(this.pnlQueue, "pnlQueue");
            this.pnlQueue.BackColor = Color.Transparent;
            this.pnlQueue.BackgroundImage = Properties.Resources.queue_window;
            this.pnlQueue.Controls.Add(this.pnlItems);
            this.pnlQueue.Controls.Add(this.lblAddItems);
            this.pnlQueue.Name = "pnlQueue";
            //
            // pnlItems
            //
            resources.ApplyResources(this.pnlItems, "pnlItems");
            this.pnlItems.MinimumSize = new Size(360, 76);
            this.pnlItems.Name = "pnlItems";
            //
            // lblAddItems
            //
            resources.ApplyResources(this.lblAddItems, "lblAddItems");
            this.lblAddItems.BackColor = Color.Transparent;
            this.lblAddItems.ForeColor = Color.FromArgb(168, 168, 168);
            this.lblAddItems.MinimumSize = new Size(365, 82);
            this.lblAddItems.Name = "lblAddItems";
            //
            // btnCancel
            //
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.BackgroundImage = Properties.Resources.cancel_btn;
            this.btnCancel.BorderColor = Color.FromArgb(60, 60, 60);
            this.btnCancel.CurrentButton = false;
            this.btnCancel.CurrentButtonImage = null;
            this.btnCancel.CurrentTextColor = Color.White;
            this.btnCancel.DefaultImage = Properties.Resources.cancel_btn;
            this.btnCancel.DisabledImage = Properties.Resources.cancel_btn_disabled;
            this.btnCancel.FlatAppearance.BorderColor = Color.FromArgb(60, 60, 60);
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.HoverBorderColor = Color.FromArgb(188, 8, 3);
            this.btnCancel.HoverImage = Properties.Resources.cancel_btn_hover;
            this.btnCancel.HoverTextColor = Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowBorder = false;
            this.btnCancel.TileBackground = false;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            //
            // QueueControl
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.FromArgb(162, 162, 162);
            this.BackgroundImage = Properties.Resources.footer_bknd;
            this.Controls.Add(this.pbxHelp);
            this.Controls.Add(this.pnlProgressBar);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlQueue);
            this.Controls.Add(this.lblItems);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.lblSize);
            this.DoubleBuffered = true;
            this.ForeColor = Color.White;
            this.Name = "QueueControl";
            ((ISupportInitialize)(this.pbxHelp)).EndInit();
            this.pnlProgressBar.ResumeLayout(false);
            this.pnlProgressBar.PerformLayout();
            ((ISupportInitialize)(this.pbxSignal)).EndInit();
            this.pnlQueue.ResumeLayout(false);
            this.pnlQueue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
