/*
 * Points-of-interest content panel that reloads its local or device list when the base class
 * raises its list events, and relays the import control's transfer start and end events as its
 * own. The local list is read from the shared LocalContentManager. The device list is read from
 * the device currently selected in CoordinatorContent. When no device is selected, the device list
 * is cleared and the import control is disabled.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.CoPilot.Central.Controls;
using ELTADOR.CoPilot.Central.Properties;

namespace ELTADOR.CoPilot.Central.Controls
{
    public class PoiDataControl : ContentControlBase, IContentControl
    {
        private System.ComponentModel.IContainer components;
        
        #region Constructor & Destructor       

        /// <summary>
        /// Standard designer dispose: frees designer-created components only on an explicit
        /// dispose, then lets the base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private POIImportControl poiImportControl;
        /// <summary>
        /// Builds the import child control from resources and tags this panel with the content type
        /// POISet. Setting its child index to 0 puts the import control at the front of the
        /// z-order, above the base class's children.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PoiDataControl));
			this.poiImportControl = new POIImportControl();
			this.SuspendLayout();
			// 
			// poiImportControl
			// 
			resources.ApplyResources(this.poiImportControl, "poiImportControl");
			this.poiImportControl.Name = "poiImportControl";
			// 
			// PoiDataControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ContentType = "POISet";
			this.Controls.Add(this.poiImportControl);
			this.Name = "PoiDataControl";
			this.Controls.SetChildIndex(this.poiImportControl, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        /// <summary>
        /// Subscriptions must follow InitializeComponent, because poiImportControl is created there
        /// and would be null before it. Both lists are then filled so the panel shows data when it
        /// first appears.
        /// </summary>
        public PoiDataControl()
        {
            InitializeComponent();
            
            // register events
            AddItemsToDevice += new EventHandler(PoiDataControl_AddItemsToDevice);
            DeleteItemsFromDevice += new EventHandler(PoiDataControl_DeleteItemsFromDevice);
            DeleteItemsFromLocal += new EventHandler(PoiDataControl_DeleteItemsFromLocal);
            this.poiImportControl.TransferStarted += new EventHandler(PoiDataControl_TransferStarted);
            this.poiImportControl.TransferEnded += new EventHandler(PoiDataControl_TransferEnded);

            // initialize properties
            TypeHeader = GlobalResources.ContentList_Region;
            HeaderGraphic = Resources.title_icon_POI;

            // populate the central list
            LoadCentralContent();
            UpdateAvailableSpace();
        }
		#endregion

        #region Public Methods

        public void LoadCentralContent()
        {
            // Needs no device; the local list is simply pointed at the shared collection.
            LocalContent = LocalContentManager.Instance.POICollection;
        }      

        public void LoadCopilotContent()
        {
            // May be called off the UI thread; BeginInvoke queues a re-run on the control's thread
            // and returns at once, so the device list updates later rather than inside this call.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(LoadCopilotContent));
                return;
            }
            Trace.WriteLine(String.Format("{0}: POIDataControl::LoadCopilotContent", DateTime.Now.ToString()));
            DeviceContentManager dev = CoordinatorContent.Instance.SelectedDevice;

            // With no selected device there is nothing to show or import into, so the import
            // control stays disabled until this method runs again with a device selected.
            if (dev == null)
            {
                //Can't do anything without a device
                DeviceContent = null;
                poiImportControl.Enabled = false;
                return;
            }

            DeviceContent = dev.POICollection;

            poiImportControl.Enabled = true;
        }

        /// <summary>
        /// Public entry point so outside code can ask the base class to recompute the free space
        /// shown.
        /// </summary>
        public void RefreshAvailableSpace()
        {
            UpdateAvailableSpace();
        }
        #endregion

        #region Event Handlers

        protected override void btnMarketing_Click(object sender, EventArgs e)
        {
            Builder.Instance.Navigator.OnViewStore(StoreContent.POI);
        }

        protected override void pbxHelp_Click(object sender, EventArgs e)
        {
            Builder.Instance.FormMain.ShowHelpFile("POI");
        }

        /// <summary>
        /// Refresh handler
        /// </summary>
        private void PoiDataControl_DeleteItemsFromLocal(object sender, EventArgs e)
        {
            // populate the central
            LoadCentralContent();
        }

        /// <summary>
        /// update the deviceContent list
        /// </summary>
        private void PoiDataControl_DeleteItemsFromDevice(object sender, EventArgs e)
        {
            // populate the device list
            LoadCopilotContent();
        }        

        /// <summary>
        /// update the deviceContent list
        /// </summary>
        private void PoiDataControl_AddItemsToDevice(object sender, EventArgs e)
        {
            // populate the device list
            LoadCopilotContent();
        }
        #endregion

        /// <summary>
        /// Re-raises the import control's event with this panel as sender, so listeners subscribe
        /// here instead of to the inner control.
        /// </summary>
        private void PoiDataControl_TransferStarted(object sender, EventArgs e)
        {
            OnTransferStarted(e);
        }

        private void PoiDataControl_TransferEnded(object sender, EventArgs e)
        {
            OnTransferEnded(e);
        }

        #region TransferStarted event

        public event EventHandler TransferStarted;

        /// <summary>
        /// Does nothing when nobody has subscribed.
        /// </summary>
        private void OnTransferStarted(EventArgs e)
        {
            if (TransferStarted != null)
                this.TransferStarted(this, e);
        }
        #endregion

        #region TransferEnded event

        public event EventHandler TransferEnded;

        private void OnTransferEnded(EventArgs e)
        {
            if (TransferEnded != null)
                this.TransferEnded(this, e);
        }
        #endregion
    } // class
} //namespace
