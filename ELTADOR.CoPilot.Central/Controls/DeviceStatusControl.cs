/*
 * Shows which device or memory is the current transfer target: a combo of available memories, an
 * image for the memory type and labels with the connected device's name and application version.
 * The constructor fills the combo from CoordinatorContent and subscribes to the coordinator's
 * DeviceChanged event and to the device file manager's disconnect event. Each of these paths ends
 * in _updateDeviceInfo, which reads FootprintReader to fill the labels or shows a balloon tooltip
 * when no footprint is found. Several handlers may arrive off the UI thread, so they re-post
 * themselves with BeginInvoke before touching controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Properties;
using ELTADOR.CoPilot.FileManager;
using L = ELTADOR.CoPilot.Central.Business.Common;

namespace ELTADOR.CoPilot.Central.Controls
{
    /// <summary>
    /// User Control to display device status.
    /// </summary>
    public class DeviceStatusControl : UserControl
    {
        #region Declarations

        /// <summary>
        /// Passed to ToolTip.Show as milliseconds, so the no-device balloon stays up for 20
        /// seconds.
        /// </summary>
        private const int TOOLTIP_DISPLAY_TIME = 20000;

        private System.ComponentModel.IContainer components = null;
        private Label       lblTransferDestination;
        private ComboBox    cbxAvailableMemory;
        private Panel       pnlDeviceInfo;
        private Label       lblDevice;
        private Label       lblVersion;
        private PictureBox  pbxDeviceImage;

        // used to bypass event handling when loading items in the memory combo
        private bool            _loading              = false;
        /// <summary>
        /// Created in code and never added to components, so it is set up in the constructor rather
        /// than by the designer.
        /// </summary>
        private ToolTip         _deviceStatusTooltip  = null;

        #endregion Declarations

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DeviceStatusControl()
        {
            InitializeComponent();

            // Create Device Status ToolTip
            _deviceStatusTooltip                = new ToolTip();
            // Colours come from application settings, so the balloon follows the configured theme.
            _deviceStatusTooltip.BackColor      = Properties.Settings.Default.ToolTipColor;
            _deviceStatusTooltip.ForeColor      = Properties.Settings.Default.ToolTipTextColor;
            _deviceStatusTooltip.IsBalloon      = true;
            _deviceStatusTooltip.UseAnimation   = false;
            _deviceStatusTooltip.UseFading      = false;
            _deviceStatusTooltip.ToolTipTitle   = string.Empty;

            // listen for ContentCoordinator events
            Builder.Instance.ContentCoordinator.DeviceChanged += new EventHandler<CoordinatorContentEventArgs>(_refreshAvailableMemory);

            // With no device file manager at construction time, this control never hears about
            // disconnects.
            if (MemoryOptions.Instance.DeviceFM != null)
                MemoryOptions.Instance.DeviceFM.DeviceDisconnected += new EventHandler(_deviceDisconnected);
 
            // fill the available memory box
            _loadDevices();
            // Runs after the combo is loaded, so the labels and tooltip reflect the state at
            // startup.
            _updateDeviceInfo();

            // Show memory options controls.
            if (Settings.Default.ShowMemoryOptions)
            {
                // These controls are only made visible here, and only when the ShowMemoryOptions
                // setting is on.
                lblTransferDestination.Visible = true;
                cbxAvailableMemory.Visible     = true;
            }
        }

        #endregion Constructors

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceStatusControl));
            this.lblTransferDestination = new System.Windows.Forms.Label();
            this.cbxAvailableMemory = new System.Windows.Forms.ComboBox();
            this.pnlDeviceInfo = new System.Windows.Forms.Panel();
            this.lblDevice = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.pbxDeviceImage = new System.Windows.Forms.PictureBox();
            this.pnlDeviceInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDeviceImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTransferDestination
            // 
            resources.ApplyResources(this.lblTransferDestination, "lblTransferDestination");
            this.lblTransferDestination.Name = "lblTransferDestination";
            // 
            // cbxAvailableMemory
            // 
            this.cbxAvailableMemory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAvailableMemory.FormattingEnabled = true;
            resources.ApplyResources(this.cbxAvailableMemory, "cbxAvailableMemory");
            this.cbxAvailableMemory.Name = "cbxAvailableMemory";
            this.cbxAvailableMemory.SelectedIndexChanged += new System.EventHandler(this.cbxAvailableMemory_SelectedIndexChanged);
            // 
            // pnlDeviceInfo
            // 
            this.pnlDeviceInfo.Controls.Add(this.lblDevice);
            this.pnlDeviceInfo.Controls.Add(this.lblVersion);
            resources.ApplyResources(this.pnlDeviceInfo, "pnlDeviceInfo");
            this.pnlDeviceInfo.ForeColor = System.Drawing.Color.White;
            this.pnlDeviceInfo.Name = "pnlDeviceInfo";
            // 
            // lblDevice
            // 
            resources.ApplyResources(this.lblDevice, "lblDevice");
            this.lblDevice.ForeColor = System.Drawing.Color.White;
            this.lblDevice.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblDevice.Name = "lblDevice";
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Name = "lblVersion";
            // 
            // pbxDeviceImage
            // 
            this.pbxDeviceImage.BackgroundImage = Resources.status_no_device;
            resources.ApplyResources(this.pbxDeviceImage, "pbxDeviceImage");
            this.pbxDeviceImage.Name = "pbxDeviceImage";
            this.pbxDeviceImage.TabStop = false;
            // 
            // DeviceStatusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(174)))), ((int)(((byte)(175)))));
            this.Controls.Add(this.pnlDeviceInfo);
            this.Controls.Add(this.pbxDeviceImage);
            this.Controls.Add(this.lblTransferDestination);
            this.Controls.Add(this.cbxAvailableMemory);
            this.Name = "DeviceStatusControl";
            this.pnlDeviceInfo.ResumeLayout(false);
            this.pnlDeviceInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDeviceImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        #region Public Methods

        /// <summary>
        /// Update the available memory object when a file is transferred.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">TransferCollectionEventArgs</param>
        public void RefreshMemoryValue(object sender, TransferCollectionEventArgs e)
        {
            // Null args and transfers that are not yet Done are ignored, so memory is refreshed
            // once per completed transfer.
            if (e != null && e.State == ELTADOR.Utilities.TaskState.Done)
                CoordinatorContent.Instance.RefreshAvailableMemory();
        }


        /// <summary>
        /// Update the available memory object when content is deleted.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">ContentDataEventArgs</param>
        public void RefreshMemoryValue(object sender, ContentDataEventArgs e)
        {
            // Only deletions that set RefreshMemory trigger the recount; a null argument does
            // nothing.
            if (e != null && e.RefreshMemory)
                CoordinatorContent.Instance.RefreshAvailableMemory();
        }

        #endregion Public Methods

        #region Private Methods

        // change memory selection
        private void cbxAvailableMemory_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SuspendLayout();
            // The coordinator's index is stored before _handleDeviceChange reloads content.
            CoordinatorTransfer.Instance.SelectedIndex = cbxAvailableMemory.SelectedIndex;
            _handleDeviceChange();
            this.ResumeLayout();
        }

        // to be called when memory changes
        private void _handleDeviceChange()
        {
            // When called from another thread, the work is posted to the UI thread and this call
            // returns at once, before the image or labels change.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(_handleDeviceChange));
            }
            else
            {
                // A null selection or an item that is not a DeviceContentManager falls back to the
                // image for MemoryNotSet.
                DeviceContentManager dcm = cbxAvailableMemory.SelectedItem as DeviceContentManager;

                // update device image
                if (dcm != null) 
                    pbxDeviceImage.BackgroundImage = _getDeviceImage(dcm.Type);
                else
                    pbxDeviceImage.BackgroundImage = _getDeviceImage(MemoryTypes.MemoryNotSet);
                                
                // Content is reloaded before the labels are refreshed, so both follow the newly
                // selected memory.
                CoordinatorContent.Instance.ReloadCopilotContent();
                _updateDeviceInfo();
            }
        }

        /// <summary>
        /// Anchors the balloon at the right edge of the info panel, halfway down it; for a panel
        /// with Y 10 and Bottom 50 the point is at y 30.
        /// </summary>
        private void _showDeviceStatusToolTip()
        {
            if (_deviceStatusTooltip != null)
            {
                // The weird overload is due to this is the only show method to use outside certain events.
                _deviceStatusTooltip.Show(string.Empty, this, new Point(pnlDeviceInfo.Bounds.Right, (pnlDeviceInfo.Bounds.Y + pnlDeviceInfo.Bounds.Bottom) / 2));

                // Show the tooltip in a specific location for a period of time.
                _deviceStatusTooltip.Show(GlobalResources.DeviceStatusControl_NoDeviceTooltip, this, new Point(pnlDeviceInfo.Bounds.Right, (pnlDeviceInfo.Bounds.Y + pnlDeviceInfo.Bounds.Bottom) / 2), TOOLTIP_DISPLAY_TIME);
            }
        }

        // given a memory type array, returns an image
        private Image _getDeviceImage(MemoryTypes type)
        {
            // start with default image
            Image deviceImage = Resources.status_no_device;

            // The flag tests come first, so a type combining MainMemory with StorageCard still
            // gets the device icon; StorageCard and Internal only match when they are the whole
            // value.
            if (((type & MemoryTypes.MainMemory) == MemoryTypes.MainMemory) ||
                ((type & MemoryTypes.ExternalMemory) == MemoryTypes.ExternalMemory))            
                // device found
                deviceImage = _getDeviceIcon();
            else if (type == MemoryTypes.StorageCard)
                deviceImage = Resources.status_sdcard;
            else if (type == MemoryTypes.Internal)
                deviceImage = Resources.status_computer;

            return deviceImage;
        }

        /// <summary>
        /// Starts from the built-in device image and, on Vista or later, replaces it with a
        /// Sync.ico found in a profile folder under the user's application data.
        /// </summary>
        private Image _getDeviceIcon()
        {
            Image deviceImage = Resources.status_device;

            if (RestartManager.RunningVistaOrLater())
            {
                string profilesPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                profilesPath += @"\Microsoft\ActiveSync\Profiles\";

                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(profilesPath);

                if (di.Exists)
                {
                    // A profile folder is searched only if it is newer than every folder before it,
                    // and one without Sync.ico keeps the icon already found.
                    DateTime newestWriteTime = DateTime.MinValue;

                    // Folders are visited in the order GetDirectories returns them, so a folder
                    // only counts if it is newer than every folder visited so far, not the newest
                    // overall.
                    foreach (System.IO.DirectoryInfo d in di.GetDirectories())
                    {
                        if (d.LastWriteTime > newestWriteTime)
                        {
                            foreach (System.IO.FileInfo f in d.GetFiles())
                                if (f.Name == "Sync.ico")
                                    deviceImage = new Bitmap(f.FullName);

                            newestWriteTime = d.LastWriteTime;
                        }
                    }
                }
            }

            return deviceImage;
        }

        /// <summary>
        /// Runs on the UI thread only; calls from other threads are re-posted with BeginInvoke.
        /// </summary>
        private void _updateDeviceInfo()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(_updateDeviceInfo));
            }
            else
            {
                this.SuspendLayout();

                // The labels are reset to the no-device state first, so an exception while reading
                // the footprint leaves that state showing.
                lblDevice.Text     = string.Empty;
                lblDevice.Visible  = false;
                lblVersion.Text    = GlobalResources.DeviceStatusControl_NoDevice;

                try
                {
                    if (_hasCoPilotFootprint())
                    {
                        // found a device
                        lblDevice.Visible = true;
                        lblDevice.Text    = FootprintReader.Instance.DeviceName;
                        // The version label is built from a fixed prefix plus the footprint's
                        // AppVersion.
                        lblVersion.Text  = "CoPilot v. " + FootprintReader.Instance.AppVersion;

                        // Hide the tooltip if it is visible. 
                        if (_deviceStatusTooltip != null)
                            _deviceStatusTooltip.Hide(this);
                    }
                    else
                    {
                        _showDeviceStatusToolTip();
                    }

                    
                }
                catch (Exception ex)
                {
                    // Any failure is only logged, and layout is still resumed below.
                    L.LogMessage(ex.Message);
                }

                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Uses the cached FootprintAcquired flag and calls Initialize only when it is false, so
        /// every call without a footprint retries the lookup.
        /// </summary>
        private bool _hasCoPilotFootprint()
        {
            bool foundFootprint = FootprintReader.Instance.FootprintAcquired;

            // try to find footprint if not found yet
            if (!foundFootprint)
                foundFootprint = FootprintReader.Instance.Initialize();

            return foundFootprint;
        }

        private void _refreshAvailableMemory(object sender, CoordinatorContentEventArgs e)
        {
            // While _loadDevices is filling the combo, the coordinator's list is not reloaded a
            // second time.
            if (!_loading)
            {
                // reload memory items combo
                _loadMemoryItems(e.AvailableDevices);
            }

            try
            {
                // After a device connects with no account (AccountId -1) and a footprint whose
                // Platform contains "CE", the main form is asked to show the account control.
                if (e.AccountId == -1 && e.FootprintAcquired && FootprintReader.Instance.Platform.Contains("CE"))
                {
                    Builder.Instance.FormMain.ShowAccountControl();
                }
            }

            catch
            {
                 // Any exception here, including a null Platform, is swallowed and only logged.
                 L.LogMessage("Unable to show the login control after a device connected.");
            }
        }

        private void _deviceDisconnected(object sender, EventArgs e)
        {
            // Clearing the footprint makes the next _hasCoPilotFootprint call go back to
            // Initialize instead of reusing the old device.
            FootprintReader.Instance.Clear();
            _updateDeviceInfo();
        }
        #endregion Private Methods

        #region DATA

        private void _loadDevices()
        {
            // The flag stays set only during this synchronous load; if _loadMemoryItems re-posts
            // itself, the flag is cleared before the posted load runs.
            _loading = true;
            _loadMemoryItems(CoordinatorContent.Instance.AvailableDevices);
            _loading = false;
        }

        private void _loadMemoryItems(DeviceContentManager[] items)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate()
                {
                    _loadMemoryItems(items);
                }));
            }
            else
            {
                // DataSource is cleared before Items.Clear because WinForms does not allow editing
                // Items while a data source is bound.
                cbxAvailableMemory.DataSource = null;
                cbxAvailableMemory.Items.Clear();
                // Binding a new array can change the selection and so raise SelectedIndexChanged,
                // which updates the coordinator index and the device display.
                cbxAvailableMemory.DataSource = items;
                // Each DeviceContentManager is shown by its Name property.
                cbxAvailableMemory.DisplayMember = "Name";
            }
        }

        #endregion DATA
    }
}
