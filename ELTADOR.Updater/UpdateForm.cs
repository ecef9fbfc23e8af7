/*
 * Shows a dialog that lists available product updates in a checked list and downloads the ones the
 * user picks through an Updater instance. When the form loads without a preset list, it asks the
 * Updater for updates and fills the list when UpdatesQueryEnded fires. A list set through
 * UpdateList before loading is shown directly instead. The download button passes the checked
 * entries to the Updater, whose progress and completion events drive the progress bar and the wait
 * cursor. Checking an entry also checks lower versions of the same product found in UpdateList.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ELTADOR.Controls;
using ELTADOR.Framework.Diagnostics;

namespace ELTADOR.Updater
{
    /// <summary>
    /// Wait cursor is set when a query or download starts, and reset by the matching completion
    /// handler or when progress reaches 100.
    /// </summary>
    public class UpdateForm : Form
    {
        #region Data Members

        // IContainer for objects in this form
        private System.ComponentModel.IContainer components;

        // Checked List Box holding the list of updates
        private CheckedListBox chkUpdates;

        //HoverButton for getting updates
        private HoverButton btnGetUpdates;

        // HoverButton for downloading updates
        private HoverButton btnDownload;

        /// <summary>
        /// Created in the constructor and subscribed to once there, so ParentProcess and every
        /// request go through this single instance.
        /// </summary>
        private Updater _updater;
        
        //Label for messages
        private Label lblMessage;

        private ELTADOR.Controls.SmoothProgressBar spbDownload;
        /// <summary>
        /// Stays null unless UpdateList is assigned; the Load and ItemCheck handlers both read it.
        /// </summary>
        private ELTADOR.Business.StoreDownload[] _updateList;
        private MenuStrip mnuMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem testMenuItem;
        private Panel panel1;
        private Label lblUpdatesAvail;

        #endregion Data Members

        #region Properties
        /// <summary>
        /// Must be set before the form loads, because the Load handler reads it only then; setting
        /// it also disables the Get Updates button.
        /// </summary>
        public ELTADOR.Business.StoreDownload[] UpdateList
        {
            get { return _updateList; }
            set
            {
                _updateList = value;

                btnGetUpdates.Enabled = false;
            }
        }

        /// <summary>
        /// Passes straight through to the Updater, which the constructor creates, so it can be used
        /// right after construction.
        /// </summary>
        public int ParentProcess
        {
            get { return _updater.ParentProcess; }
            set { _updater.ParentProcess = value; }
        }
        #endregion Properties

        #region Constructors and destructors

        public UpdateForm()
        {
            // Runs before the Updater exists, so designer-wired handlers must not touch _updater
            // until after construction.
            InitializeComponent();

            _updater = new Updater();

            _updater.UpdatesQueryEnded +=
                new System.EventHandler<UpdatesListEventArgs>(_updatesQueryEnded);
            _updater.DownloadProgressChanged += 
                new System.EventHandler<ProgressChangedEventArgs>(download_ProgressChanged);
            _updater.DownloadCompleted +=
                new System.EventHandler(_downloadComplete);

            // Keeps the only route to btnTest_Click hidden.
            this.testMenuItem.Visible = false;
        }

        #endregion Constructors and destructors

        #region Event Handlers

        private void UpdateForm_Load(object sender, System.EventArgs e)
        {
            // A null list means nothing was supplied, so the form queries for updates; otherwise
            // each supplied download is wrapped and added already checked.
            if (_updateList == null)
            {
                // Get the updates available for this product
                _getUpdates();
            }

            else
            {
                // Check the updates we are given (used when the application is running)
                foreach (ELTADOR.Business.StoreDownload update in _updateList)
                {
                    this.chkUpdates.Items.Add(new ApplicationUpdate(update), true);

                    // Set inside the loop, so an empty supplied list leaves the label hidden.
                    this.lblUpdatesAvail.Visible = true;
                }

            }

        }

        private void btnGetUpdates_Click(object sender, System.EventArgs e)
        {
            // Get the updates available for this product
            _getUpdates();
        }

        /// <summary>
        /// Does nothing when no entry is checked. Each checked entry is cast with "as", so an entry
        /// that is not an ApplicationUpdate is stored as null.
        /// </summary>
        private void btnDownload_Click(object sender, System.EventArgs e)
        {
            // Get the updates that are selected
            CheckedListBox.CheckedItemCollection checkedItems = chkUpdates.CheckedItems;

            // Do we have anything selected?
            if (checkedItems.Count > 0)
            {
                // Create the array to hold the checked items
                ApplicationUpdate[] updates = new ApplicationUpdate[checkedItems.Count];

                // Copy the items into the updates array
                for (int index = 0; index < checkedItems.Count; index++)
                {
                    ApplicationUpdate update = checkedItems[index] as ApplicationUpdate;
                    updates[index] = update;
                }

                // Set the cursor to an hourglass
                Cursor = Cursors.WaitCursor;

                // Download the updates
                spbDownload.Position = 0;
                // The wait cursor stays on until _downloadComplete runs or progress reaches 100.
                _updater.DownloadUpdates(updates);
            }
        }

        /// <summary>
        /// Fills the list with plain strings for installed products, so ItemCheck's version logic
        /// skips these entries.
        /// </summary>
        private void btnTest_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = string.Empty;
            chkUpdates.Items.Clear();

            Collection<InstalledProduct> installed = _updater.GetInstalledProducts();

            foreach (InstalledProduct product in installed)
            {
                chkUpdates.Items.Add(product.ProductName + " " + product.Version);
            }
        }
        #endregion Event Handlers

        #region Methods

        private void _downloadComplete(object sender, System.EventArgs e)
        {
            // Casts the event args to AsyncCompletedEventArgs and picks the success text only when
            // Error is null. The list is cleared afterwards, so the user must query again before
            // the next download.
            MessageBox.Show(((AsyncCompletedEventArgs)e).Error == null ? "Update downloaded" : "Update download failed", this.Text);
            spbDownload.Position = 0;
            spbDownload.Text = string.Empty;

            // Clear the previous item list
            chkUpdates.Items.Clear();
            Cursor = Cursors.Default;
        }
        
        private void download_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            _showProgress(e);
        }

        // This method shows the download progress on the progress bar
        private void _showProgress(System.ComponentModel.ProgressChangedEventArgs e)
        {
            // In case we get called from a thread, check this before 
            // trying to access any user interface objects on the form
            MethodInvoker invoker = null;
            // When called off the UI thread, BeginInvoke queues this same method on the UI thread
            // and returns at once. The queued call then takes the normal path.
            if (InvokeRequired)
            {
                if (invoker == null)
                {
                    invoker = delegate() { _showProgress(e); };
                }

                this.BeginInvoke(invoker);
                return;
            }

            int progressCount = e.ProgressPercentage;

            // A value of -1 leaves the bar and its text unchanged, but the cursor check below
            // still runs.
            if (progressCount != -1)
            {
                // Values of 99 or more snap to 100, so the cursor reset below fires. For example,
                // 99 gives position 100 and text "100%", while 45 gives 45 and "45%".
                if (progressCount >= 99)
                {
                    spbDownload.Position = 100;
                }

                else
                {
                    spbDownload.Position = progressCount;
                }

                spbDownload.Text = string.Format("{0}%", spbDownload.Position);
            }
            
            if (spbDownload.Position == 100)
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion Methods

        private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show(Text + " - " + Application.ProductVersion, Text, MessageBoxButtons.OK);
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so CheckedItems still holds the old state and
        /// e.NewValue is the pending one. If a higher version of the same product is already
        /// checked, the new value is forced to Checked. For example, with v2 and v3 checked,
        /// unchecking v2 is reverted.
        /// </summary>
        private void chkUpdates_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ApplicationUpdate update = chkUpdates.Items[e.Index] as ApplicationUpdate;
            if (update != null)
            {
                CheckedListBox.CheckedItemCollection checkedItems = chkUpdates.CheckedItems;

                // Loop through the checked items to see if the prod name matches (NOT the internal count)
                ELTADOR.Business.VersionType ourVersion = new ELTADOR.Business.VersionType(update.ServerVersionNumber);
                for (int index = 0; index < checkedItems.Count; index++)
                {
                    ApplicationUpdate item = checkedItems[index] as ApplicationUpdate;
                    if (item != null)
                    {
                        // Check the name
                        if (item.ProductName == update.ProductName)
                        {
                            // Versions are compared as VersionType values built from the server
                            // version numbers, not as strings.
                            ELTADOR.Business.VersionType checkVersion = new ELTADOR.Business.VersionType(item.ServerVersionNumber);
                            if (checkVersion > ourVersion)
                            {
                                // Set this one to checked (do NOT check for interim versions, if the user checks a higher non-sequential version they get it.
                                e.NewValue = CheckState.Checked;
                            }
                        }
                    }
                }

                // Check down the list we were passed to see if we need to add the interims
                if (e.NewValue == CheckState.Checked && _updateList != null)
                {
                    // Copy the full list we were passed originally and find all versions that meet the check requirements
                    List<ELTADOR.Business.StoreDownload> referenceCopy = new List<ELTADOR.Business.StoreDownload>(_updateList);

                    // This list contains all the versions found previous to the one just checked
                    List<ELTADOR.Business.StoreDownload> interimVersions = referenceCopy.FindAll(
                        delegate(ELTADOR.Business.StoreDownload check) { return (check.ProdName == update.ProductName && check.Version < ourVersion); });

                    // Set each interim version to checked within our present list
                    foreach (ELTADOR.Business.StoreDownload item in interimVersions)
                    {
                        // Each StoreDownload in UpdateList with the same product name and a lower
                        // Version is wrapped only to get its display text. For example, checking
                        // v3 when UpdateList also holds v1 and v2 checks both.
                        ApplicationUpdate itemUpdate = new ApplicationUpdate(item);

                        // Set the checked item to in interim version if, and only if, it is not already checked 
                        // (could be checked if the user selected it manually)
                        int index = chkUpdates.FindString(itemUpdate.ToString());
                        // FindString returns the first entry whose text starts with the given
                        // text, or -1 when none does. Skipping entries that are already checked
                        // avoids raising ItemCheck again for them.
                        if (index >= 0 && !chkUpdates.CheckedIndices.Contains(index))
                        {
                            // Raises ItemCheck for that entry, so its own lower versions are
                            // checked in turn.
                            chkUpdates.SetItemChecked(index, true);
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Results arrive later through UpdatesQueryEnded, which restores the cursor; the list is
        /// cleared first so old entries do not mix with new ones.
        /// </summary>
        private void _getUpdates()
        {
            Cursor = Cursors.WaitCursor;
            chkUpdates.Items.Clear();

            this._updater.SubmitUpdateRequest();
        }

        /// <summary>
        /// An empty result shows the "No updates found." message; otherwise every update is added
        /// already checked.
        /// </summary>
        private void _updatesQueryEnded(object sender, UpdatesListEventArgs e)
        {
            // Get all the updates from the event
            ApplicationUpdate[] allUpdates = e.UpdateList;

            if (allUpdates.Length == 0)
            {
                lblMessage.Text = "No updates found.";
                lblMessage.Visible = true;
                lblUpdatesAvail.Visible = false;
            }

            else
            {
                lblMessage.Text = string.Empty;
                lblMessage.Visible = false;
                lblUpdatesAvail.Visible = true;

                foreach(ApplicationUpdate update in allUpdates)
                {
                    chkUpdates.Items.Add(update,true);
                }
            }

            // Download is enabled only when the query returned at least one update; the UpdateList
            // path in Load leaves this button as it is.
            btnDownload.Enabled = allUpdates.Length > 0;

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Disposes designer components only on an explicit dispose, never from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text and layout come from the form's resource file. This method also wires the Load,
        /// Click and ItemCheck handlers, so removing a line here silently disconnects that
        /// behaviour.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdateForm));
            this.chkUpdates = new CheckedListBox();
            this.lblMessage = new Label();
            this.mnuMain = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.testMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.panel1 = new Panel();
            this.spbDownload = new ELTADOR.Controls.SmoothProgressBar();
            this.btnDownload = new HoverButton();
            this.btnGetUpdates = new HoverButton();
            this.lblUpdatesAvail = new Label();
            this.mnuMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkUpdates
            // 
            this.chkUpdates.BorderStyle = BorderStyle.FixedSingle;
            this.chkUpdates.CheckOnClick = true;
            this.chkUpdates.ForeColor = Color.Black;
            this.chkUpdates.FormattingEnabled = true;
            resources.ApplyResources(this.chkUpdates, "chkUpdates");
            this.chkUpdates.Name = "chkUpdates";
            this.chkUpdates.ThreeDCheckBoxes = true;
            this.chkUpdates.ItemCheck += new ItemCheckEventHandler(this.chkUpdates_ItemCheck); 
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.ForeColor = Color.Black;
            this.lblMessage.MinimumSize = new Size(270, 0);
            this.lblMessage.Name = "lblMessage";
            // 
            // mnuMain
            // 
            this.mnuMain.BackgroundImage = global::ELTADOR.Updater.Properties.Resources.updater_header_bk;
            this.mnuMain.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.mnuMain, "mnuMain");
            this.mnuMain.Name = "mnuMain";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.testMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // testMenuItem
            // 
            this.testMenuItem.Name = "testMenuItem";
            resources.ApplyResources(this.testMenuItem, "testMenuItem");
            this.testMenuItem.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::ELTADOR.Updater.Properties.Resources.updater_progress_bknd;
            this.panel1.Controls.Add(this.lblMessage);
            this.panel1.Controls.Add(this.spbDownload);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // spbDownload
            // 
            this.spbDownload.ColorBackGround = Color.White;
            this.spbDownload.ColorBarBorder = Color.FromArgb(170, 240, 170);
            this.spbDownload.ColorBarCenter = Color.FromArgb(10, 150, 10);
            this.spbDownload.ColorText = Color.Black;
            resources.ApplyResources(this.spbDownload, "spbDownload");
            this.spbDownload.ForeColor = Color.Black;
            this.spbDownload.Name = "spbDownload";
            this.spbDownload.Position = 0;
            this.spbDownload.PositionMax = 100;
            this.spbDownload.PositionMin = 0;
            this.spbDownload.ShowBorder = false;
            this.spbDownload.StepDistance = ((byte)(0));
            this.spbDownload.StepWidth = ((byte)(2));
            this.spbDownload.TextShadow = false;
            // 
            // btnDownload
            // 
            this.btnDownload.BackColor = System.Drawing.Color.Transparent;
            this.btnDownload.BackgroundImage = global::ELTADOR.Updater.Properties.Resources.updater_btn;
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.BorderColor = Color.FromArgb(125, 127, 148);
            this.btnDownload.CurrentButton = false;
            this.btnDownload.CurrentButtonImage = null;
            this.btnDownload.CurrentTextColor = Color.White;
            this.btnDownload.DefaultImage = global::ELTADOR.Updater.Properties.Resources.updater_btn;
            this.btnDownload.DisabledImage = global::ELTADOR.Updater.Properties.Resources.updater_btn_disabled;
            this.btnDownload.FlatAppearance.BorderColor = Color.FromArgb(125, 127, 148);
            this.btnDownload.FlatAppearance.BorderSize = 0;
            this.btnDownload.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnDownload.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnDownload.ForeColor = Color.White;
            this.btnDownload.HoverBorderColor = Color.Black;
            this.btnDownload.HoverImage = global::ELTADOR.Updater.Properties.Resources.updater_btn_HV;
            this.btnDownload.HoverTextColor = Color.FromArgb(226, 253, 193);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.ShowBorder = false;
            this.btnDownload.TileBackground = false;
            this.btnDownload.UseVisualStyleBackColor = false;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnGetUpdates
            // 
            this.btnGetUpdates.BackColor = System.Drawing.Color.Transparent;
            this.btnGetUpdates.BackgroundImage = global::ELTADOR.Updater.Properties.Resources.updater_btn;
            resources.ApplyResources(this.btnGetUpdates, "btnGetUpdates");
            this.btnGetUpdates.BorderColor = Color.FromArgb(125, 127, 148);
            this.btnGetUpdates.CurrentButton = false;
            this.btnGetUpdates.CurrentButtonImage = null;
            this.btnGetUpdates.CurrentTextColor = Color.White;
            this.btnGetUpdates.DefaultImage = global::ELTADOR.Updater.Properties.Resources.updater_btn;
            this.btnGetUpdates.DisabledImage = global::ELTADOR.Updater.Properties.Resources.updater_btn_disabled;
            this.btnGetUpdates.FlatAppearance.BorderColor = Color.FromArgb(125, 127, 148);
            this.btnGetUpdates.FlatAppearance.BorderSize = 0;
            this.btnGetUpdates.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnGetUpdates.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnGetUpdates.ForeColor = Color.White;
            this.btnGetUpdates.HoverBorderColor = Color.Black;
            this.btnGetUpdates.HoverImage = global::ELTADOR.Updater.Properties.Resources.updater_btn_HV;
            this.btnGetUpdates.HoverTextColor = Color.FromArgb(226, 253, 193);
            this.btnGetUpdates.Name = "btnGetUpdates";
            this.btnGetUpdates.ShowBorder = false;
            this.btnGetUpdates.TileBackground = false;
            this.btnGetUpdates.UseVisualStyleBackColor = false;
            this.btnGetUpdates.Click += new System.EventHandler(this.btnGetUpdates_Click);
            // 
            // lblUpdatesAvail
            // 
            resources.ApplyResources(this.lblUpdatesAvail, "lblUpdatesAvail");
            this.lblUpdatesAvail.BackColor = Color.Transparent;
            this.lblUpdatesAvail.Name = "lblUpdatesAvail";
            // 
            // UpdateForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = global::ELTADOR.Updater.Properties.Resources.updater_bknd;
            this.Controls.Add(this.lblUpdatesAvail);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnGetUpdates);
            this.Controls.Add(this.chkUpdates);
            this.Controls.Add(this.mnuMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.mnuMain;
            this.MaximizeBox = false;
            this.Name = "UpdateForm";
            this.Load += new System.EventHandler(this.UpdateForm_Load);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
