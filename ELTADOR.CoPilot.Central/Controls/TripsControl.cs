/*
 * A Windows Forms control that lists the trips of the device selected in CoordinatorContent and
 * lets the user select, delete, import a KML file as a trip, or export the checked trips to KML.
 * LoadCopilotContent moves onto the UI thread and calls LoadTrips, which empties the list,
 * detaching each old item's check handler, and then adds one ContentItemControl per trip. Button
 * states come from list events: adding or removing items toggles select-all, and check changes
 * toggle delete and convert. The import button depends only on whether a device is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.Utilities;
using ELTADOR.Controls;

namespace ELTADOR.CoPilot.Central.Controls
{
    public class TripsControl : UserControl, IContentControl
    {
        private IContainer components;
        private Label lblTitle;
        private Label lblMarketingText;
        private PictureBox pbxHelpMyTrips;
        private HoverButton btnSelectAllTrips;
        private HoverButton btnDeleteTrip;
        private HoverButton btnImportKMLAsTrip;
        private HoverButton btnConvertTripsToKML;
        private ContentListControl contentListMyTrips;
        private Panel pnlContainer;
        private PictureBox pbxTitle;
        private ToolTip ttKML;

        public TripsControl()
        {
            InitializeComponent();

            // These handlers are attached before any item is added, so the select-all state
            // follows the list from its first item.
            contentListMyTrips.ItemAdded += new EventHandler(content_ItemAdded);
            contentListMyTrips.ItemRemoved += new EventHandler(content_ItemRemoved);

            // The list is empty until LoadTrips runs, so these buttons start disabled.
            btnConvertTripsToKML.Enabled = false;
            btnDeleteTrip.Enabled = false;
            btnSelectAllTrips.Enabled = false;
        }

        #region designer
        protected override void Dispose(bool disposing)
        {
            // components owns the ToolTip, which was created with this.components, so disposing it
            // also disposes ttKML.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TripsControl));
            this.lblTitle = new Label();
            this.lblMarketingText = new Label();
            this.pbxHelpMyTrips = new PictureBox();
            this.btnConvertTripsToKML = new HoverButton();
            this.btnImportKMLAsTrip = new HoverButton();
            this.btnDeleteTrip = new HoverButton();
            this.btnSelectAllTrips = new HoverButton();
            this.pnlContainer = new Panel();
            this.contentListMyTrips = new ContentListControl();
            this.pbxTitle = new PictureBox();
            this.ttKML = new ToolTip(this.components);
            ((ISupportInitialize)(this.pbxHelpMyTrips)).BeginInit();
            this.pnlContainer.SuspendLayout();
            ((ISupportInitialize)(this.pbxTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // lblMarketingText
            // 
            resources.ApplyResources(this.lblMarketingText, "lblMarketingText");
            this.lblMarketingText.MaximumSize = new Size(500, 0);
            this.lblMarketingText.Name = "lblMarketingText";
            // 
            // pbxHelpMyTrips
            // 
            this.pbxHelpMyTrips.Image = Properties.Resources.help;
            resources.ApplyResources(this.pbxHelpMyTrips, "pbxHelpMyTrips");
            this.pbxHelpMyTrips.Name = "pbxHelpMyTrips";
            this.pbxHelpMyTrips.TabStop = false;
            this.pbxHelpMyTrips.MouseLeave += new EventHandler(this.pbxHelpMyTrips_MouseLeave);
            this.pbxHelpMyTrips.Click += new EventHandler(this.pbxHelpMyTrips_Click);
            this.pbxHelpMyTrips.MouseEnter += new EventHandler(this.pbxHelpMyTrips_MouseEnter);
            // 
            // btnConvertTripsToKML
            // 
            this.btnConvertTripsToKML.BackgroundImage = Properties.Resources.standard_btn;
            resources.ApplyResources(this.btnConvertTripsToKML, "btnConvertTripsToKML");
            this.btnConvertTripsToKML.BorderColor = Color.Black;
            this.btnConvertTripsToKML.CurrentButton = false;
            this.btnConvertTripsToKML.CurrentButtonImage = Properties.Resources.standard_btn_hover;
            this.btnConvertTripsToKML.CurrentTextColor = Color.Black;
            this.btnConvertTripsToKML.DefaultImage = Properties.Resources.standard_btn;
            this.btnConvertTripsToKML.DisabledImage = Properties.Resources.standard_btn_disabled;
            this.btnConvertTripsToKML.FlatAppearance.BorderColor = Color.Black;
            this.btnConvertTripsToKML.FlatAppearance.BorderSize = 0;
            this.btnConvertTripsToKML.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnConvertTripsToKML.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnConvertTripsToKML.ForeColor = Color.White;
            this.btnConvertTripsToKML.HoverBorderColor = Color.FromArgb(188, 8, 3);
            this.btnConvertTripsToKML.HoverImage = Properties.Resources.standard_btn_hover;
            this.btnConvertTripsToKML.HoverTextColor = Color.White;
            this.btnConvertTripsToKML.Name = "btnConvertTripsToKML";
            this.btnConvertTripsToKML.ShowBorder = false;
            this.btnConvertTripsToKML.TileBackground = false;
            this.ttKML.SetToolTip(this.btnConvertTripsToKML, resources.GetString("btnConvertTripsToKML.ToolTip"));
            this.btnConvertTripsToKML.UseVisualStyleBackColor = true;
            this.btnConvertTripsToKML.Click += new EventHandler(this.btnConvertTripsToKML_Click);
            // 
            // btnImportKMLAsTrip
            // 
            this.btnImportKMLAsTrip.BackgroundImage = Properties.Resources.standard_btn;
            resources.ApplyResources(this.btnImportKMLAsTrip, "btnImportKMLAsTrip");
            this.btnImportKMLAsTrip.BorderColor = Color.Black;
            this.btnImportKMLAsTrip.CurrentButton = false;
            this.btnImportKMLAsTrip.CurrentButtonImage = Properties.Resources.standard_btn_hover;
            this.btnImportKMLAsTrip.CurrentTextColor = Color.Black;
            this.btnImportKMLAsTrip.DefaultImage = Properties.Resources.standard_btn;
            this.btnImportKMLAsTrip.DisabledImage = Properties.Resources.standard_btn_disabled;
            this.btnImportKMLAsTrip.FlatAppearance.BorderColor = Color.Black;
            this.btnImportKMLAsTrip.FlatAppearance.BorderSize = 0;
            this.btnImportKMLAsTrip.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnImportKMLAsTrip.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnImportKMLAsTrip.ForeColor = Color.White;
            this.btnImportKMLAsTrip.HoverBorderColor = Color.FromArgb(188, 8, 3);
            this.btnImportKMLAsTrip.HoverImage = Properties.Resources.standard_btn_hover;
            this.btnImportKMLAsTrip.HoverTextColor = Color.White;
            this.btnImportKMLAsTrip.Name = "btnImportKMLAsTrip";
            this.btnImportKMLAsTrip.ShowBorder = false;
            this.btnImportKMLAsTrip.TileBackground = false;
            this.ttKML.SetToolTip(this.btnImportKMLAsTrip, resources.GetString("btnImportKMLAsTrip.ToolTip"));
            this.btnImportKMLAsTrip.UseVisualStyleBackColor = true;
            this.btnImportKMLAsTrip.Click += new EventHandler(this.btnImportKMLAsTrip_Click);
            // 
            // btnDeleteTrip
            // 
            this.btnDeleteTrip.BackgroundImage = Properties.Resources.standard_btn;
            resources.ApplyResources(this.btnDeleteTrip, "btnDeleteTrip");
            this.btnDeleteTrip.BorderColor = Color.Black;
            this.btnDeleteTrip.CurrentButton = false;
            this.btnDeleteTrip.CurrentButtonImage = Properties.Resources.standard_btn_hover;
            this.btnDeleteTrip.CurrentTextColor = Color.Black;
            this.btnDeleteTrip.DefaultImage = Properties.Resources.standard_btn;
            this.btnDeleteTrip.DisabledImage = Properties.Resources.standard_btn_disabled;
            this.btnDeleteTrip.FlatAppearance.BorderColor = Color.Black;
            this.btnDeleteTrip.FlatAppearance.BorderSize = 0;
            this.btnDeleteTrip.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnDeleteTrip.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnDeleteTrip.ForeColor = Color.White;
            this.btnDeleteTrip.HoverBorderColor = Color.FromArgb(188, 8, 3);
            this.btnDeleteTrip.HoverImage = Properties.Resources.standard_btn_hover;
            this.btnDeleteTrip.HoverTextColor = Color.White;
            this.btnDeleteTrip.Name = "btnDeleteTrip";
            this.btnDeleteTrip.ShowBorder = false;
            this.btnDeleteTrip.TileBackground = false;
            this.btnDeleteTrip.UseVisualStyleBackColor = true;
            this.btnDeleteTrip.Click += new EventHandler(this.btnDeleteTrip_Click);
            // 
            // btnSelectAllTrips
            // 
            this.btnSelectAllTrips.BackgroundImage = Properties.Resources.standard_btn;
            resources.ApplyResources(this.btnSelectAllTrips, "btnSelectAllTrips");
            this.btnSelectAllTrips.BorderColor = Color.Black;
            this.btnSelectAllTrips.CurrentButton = false;
            this.btnSelectAllTrips.CurrentButtonImage = Properties.Resources.standard_btn_hover;
            this.btnSelectAllTrips.CurrentTextColor = Color.Black;
            this.btnSelectAllTrips.DefaultImage = Properties.Resources.standard_btn;
            this.btnSelectAllTrips.DisabledImage = Properties.Resources.standard_btn_disabled;
            this.btnSelectAllTrips.FlatAppearance.BorderColor = Color.Black;
            this.btnSelectAllTrips.FlatAppearance.BorderSize = 0;
            this.btnSelectAllTrips.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnSelectAllTrips.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnSelectAllTrips.ForeColor = Color.White;
            this.btnSelectAllTrips.HoverBorderColor = Color.FromArgb(188, 8, 3);
            this.btnSelectAllTrips.HoverImage = Properties.Resources.standard_btn_hover;
            this.btnSelectAllTrips.HoverTextColor = Color.White;
            this.btnSelectAllTrips.Name = "btnSelectAllTrips";
            this.btnSelectAllTrips.ShowBorder = false;
            this.btnSelectAllTrips.TileBackground = false;
            this.btnSelectAllTrips.UseVisualStyleBackColor = true;
            this.btnSelectAllTrips.Click += new EventHandler(this.btnSelectAllTrips_Click);
            // 
            // pnlContainer
            // 
            this.pnlContainer.BackColor = Color.Transparent;
            this.pnlContainer.BackgroundImage = Properties.Resources.MainContainer_BG;
            this.pnlContainer.Controls.Add(this.contentListMyTrips);
            this.pnlContainer.Controls.Add(this.btnSelectAllTrips);
            this.pnlContainer.Controls.Add(this.btnDeleteTrip);
            this.pnlContainer.Controls.Add(this.btnImportKMLAsTrip);
            this.pnlContainer.Controls.Add(this.btnConvertTripsToKML);
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            this.pnlContainer.Name = "pnlContainer";
            // 
            // contentListMyTrips
            // 
            resources.ApplyResources(this.contentListMyTrips, "contentListMyTrips");
            this.contentListMyTrips.MinimumSize = new Size(466, 4);
            this.contentListMyTrips.Name = "contentListMyTrips";
            this.contentListMyTrips.NameHeaderText = "Name";
            this.contentListMyTrips.SelectHeaderText = "Select";
            this.contentListMyTrips.SizeHeaderText = "Size";
            this.contentListMyTrips.TypeHeaderText = "Type";
            // 
            // pbxTitle
            // 
            this.pbxTitle.ErrorImage = null;
            this.pbxTitle.Image = Properties.Resources.title_icon_savedTrips;
            resources.ApplyResources(this.pbxTitle, "pbxTitle");
            this.pbxTitle.InitialImage = null;
            this.pbxTitle.Name = "pbxTitle";
            this.pbxTitle.TabStop = false;
            // 
            // TripsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.pbxTitle);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.pbxHelpMyTrips);
            this.Controls.Add(this.lblMarketingText);
            this.Controls.Add(this.lblTitle);
            this.Name = "TripsControl";
            this.Load += new EventHandler(this.TripsControl_Load);
            ((ISupportInitialize)(this.pbxHelpMyTrips)).EndInit();
            this.pnlContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.pbxTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion designer

        #region events
        public void LoadCopilotContent()
        {
            // When called off the UI thread, BeginInvoke queues a call back to this method on the
            // UI thread and returns at once, so the caller does not wait for the rebuild.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    LoadCopilotContent();
                });
                return;
            }
            LoadTrips();        
        }

        public void LoadCentralContent()
        {           
            //no Trips on central.
        }
        #endregion events

        #region private methods
        private void LoadTrips()
        {
            Trace.WriteLine(string.Format("{0}: TripsControl::LoadCopilotContent", DateTime.Now.ToString()));
            // The list is cleared before the device is read, so with no selected device it ends up
            // empty rather than showing the previous device's trips.
            Clear(contentListMyTrips);
            DeviceContentManager device = CoordinatorContent.Instance.SelectedDevice;

            ContentItemControl contentItem;
            if (device != null)
            {
                // An empty collection shows the no-content message; a null device shows neither
                // the message nor any rows.
                if (device.TripsCollection.Count == 0)
                    contentListMyTrips.ShowNoContentMessage();
                else
                {
                    foreach (ContentData content in device.TripsCollection)
                    {
                        contentItem = new ContentItemControl(content);
                        contentListMyTrips.Items.Add(contentItem);
                        // This subscription is removed by Clear on the next reload.
                        contentItem.CheckedChanged += new EventHandler<ContentItemCheckedEventArgs>(ci_CheckedChanged);
                    }
                }
            }
                    
            // Import is enabled whenever a device is selected, even if it has zero trips.
            btnImportKMLAsTrip.Enabled = (CoordinatorContent.Instance.SelectedDevice != null);
        }

        public void Clear(ContentListControl contentList)
        {
            foreach (ContentItemControl c in contentList.Items)
            {
                // A new delegate instance still unsubscribes, because delegate equality compares
                // the target and the method.
                c.CheckedChanged -= new EventHandler<ContentItemCheckedEventArgs>(ci_CheckedChanged);
            }

            contentList.Items.Clear();
        }

        public void RefreshAvailableSpace()
        {
        }

        /// <summary>
        /// Only select-all calls this, always with true; nothing here unchecks every item.
        /// </summary>
        private void _setAllCheckstate(bool isChecked, ContentListControl contentlist)
        {
            foreach (ContentItemControl ci in contentlist.Items)
            {
                ci.Checked = isChecked;
            }
        }

        private void _deleteSelected(ContentListControl contentlist, string type)
        {
            Cursor = Cursors.WaitCursor;
            // The selected items are copied into a new list before the delete call receives them.
            List<ContentData> cdl = new List<ContentData>(contentlist.SelectedItems.ToContentDataList());
            CoordinatorContent.Instance.DeleteCopilotContent(cdl, type);
            Cursor = Cursors.Default;
        }
        #endregion private methods

        #region event methods

        void ci_CheckedChanged(object sender, ContentItemCheckedEventArgs e)
        {
            // Delete and convert are both enabled exactly when at least one item is selected.
            btnConvertTripsToKML.Enabled = btnDeleteTrip.Enabled = (contentListMyTrips.SelectedItems.Count > 0);
        }

        void content_ItemAdded(object sender, EventArgs e)
        {
            btnSelectAllTrips.Enabled = contentListMyTrips.Items.Count > 0;
        }

        void content_ItemRemoved(object sender, EventArgs e)
        {
            btnSelectAllTrips.Enabled = contentListMyTrips.Items.Count > 0;
            // A removed item may have been selected, so both selection-dependent buttons are
            // recomputed here as well.
            btnDeleteTrip.Enabled = btnConvertTripsToKML.Enabled = (contentListMyTrips.SelectedItems.Count > 0);
        }

        private void btnSelectAllTrips_Click(object sender, EventArgs e)
        {
            _setAllCheckstate(true, contentListMyTrips);
        }

        private void btnDeleteTrip_Click(object sender, EventArgs e)
        {
            _deleteSelected(contentListMyTrips, "Trip");
        }

        private void btnImportKMLAsTrip_Click(object sender, EventArgs e)
        {
            //select the filename to import.
            string fileName;
            using (OpenFileDialog dlgOpen = new OpenFileDialog())
            {                
                //fill a filter of possible KML 
                dlgOpen.Filter = "KML files (*.kml)|*.kml";
                // The dialog result is ignored; on cancel FileName stays empty, which the length
                // check below catches.
                dlgOpen.ShowDialog();
                fileName = dlgOpen.FileName.Trim();
                if (fileName.Length == 0) //nothing selected after all
                    return;
            }
            // Trips are written under the central trip root, with a trailing slash added to the
            // path.
            string destPath = FileSystemHelper.AddLastSlash(CentralDataHelper.CentralTripRootDir);                           // /My Documents/CoPilot Trips

            string activeSaveDir = string.Empty;
            // With no selected device, activeSaveDir stays empty.
            if (CoordinatorContent.Instance.SelectedDevice != null)
                activeSaveDir = CoordinatorContent.Instance.SelectedDevice.ActiveSaveDir;   // /My Device/CoPilot Trips -or- /My Memory Card/CoPilot Trips
            // Any exception from the conversion is shown to the user in a dialog instead of being
            // thrown further.
            try { Builder.Instance.TripSharing.KMLToTrip(fileName, destPath, activeSaveDir); }
            catch (Exception ex){ Forms.DialogForm.Show(ex.Message, MessageBoxButtons.OK);}            
        }

        private void btnConvertTripsToKML_Click(object sender, EventArgs e)
        {
            //put up a folder select dlg and convert the selected trip to KML.
            string selectedFolder;
            using (FolderBrowserDialog folderDlg = new FolderBrowserDialog())
            {
                folderDlg.Description = GlobalResources.TripsControl_Choose_Location;
                folderDlg.SelectedPath = Common.MyDocumentsFolder;
                // Anything other than OK, such as cancelling, leaves without converting.
                if (folderDlg.ShowDialog() != DialogResult.OK)
                    return;
                selectedFolder = folderDlg.SelectedPath.Trim();
            }                      
            // Every currently selected trip is passed to the converter in one call.
            Builder.Instance.TripSharing.TripToKML(contentListMyTrips.SelectedItems.ToContentDataList(), selectedFolder);
        }

        #endregion event methods

        #region help methods

        private void pbxHelpMyTrips_Click(object sender, EventArgs e)
        {
            // Opens the help file for the "Trip" topic.
            Builder.Instance.FormMain.ShowHelpFile("Trip");            
        }

        private void pbxHelpMyTrips_MouseEnter(object sender, EventArgs e)
        {
            // The hand cursor is set on the whole control while the pointer is over the help icon,
            // and reset on leave.
            this.Cursor = Cursors.Hand;
        }

        private void pbxHelpMyTrips_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        #endregion help methods

        private void TripsControl_Load(object sender, EventArgs e)
        {
            // The constructor leaves import enabled, so its state is set here for the first time
            // from the device selection.
            btnImportKMLAsTrip.Enabled = (CoordinatorContent.Instance.SelectedDevice != null);
        }

    }
}
