/*
 * Lists the theme collections stored locally and on the selected device, handing each collection
 * to the base class through LocalContent and DeviceContent. The constructor wires the base class's
 * add and delete events to handlers that reload whichever collection changed. It then sets the
 * header image, loads the local collection and updates available space. The device collection
 * stays unset until LoadCopilotContent runs.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;

using ELTADOR.CoPilot.Central.Properties;
using ELTADOR.CoPilot.Central.Business;


namespace ELTADOR.CoPilot.Central.Controls
{
    public class ThemesControl : ContentControlBase, IContentControl
    {
        #region - Constructors -
        public ThemesControl()
        {
            this.InitializeComponent();

            // Adding to the device and deleting from it both change only the device collection, so
            // both handlers reload device content, while a local delete reloads the local
            // collection.
            this.AddItemsToDevice+=new EventHandler(this.ThemesControl_AddItemsToDevice);
            this.DeleteItemsFromDevice+=new EventHandler(this.ThemesControl_DeleteItemsFromDevice);
            this.DeleteItemsFromLocal+=new EventHandler(this.ThemesControl_DeleteItemsFromLocal);

            this.HeaderGraphic=Resources.title_icon_themes;

            // Only local content is loaded here, because LoadCopilotContent depends on whichever
            // device is selected when it is called.
            this.LoadCentralContent();
            this.UpdateAvailableSpace();
        }
        #endregion

        #region - Methods -
        public void LoadCentralContent()
        {
            this.LocalContent=LocalContentManager.Instance.ThemeCollection;
        }

        public void LoadCopilotContent()
        {
            Trace.WriteLine(string.Format("{0}: ThemesControl::LoadCopilotContent", DateTime.Now.ToString()));
            // The selected device is read on every call, so repeated calls follow device switches.
            DeviceContentManager dcm=CoordinatorContent.Instance.SelectedDevice;
            // With no device selected, DeviceContent is cleared to null rather than left holding a
            // previous device's themes.
            if(dcm==null)
            {
                this.DeviceContent=null;
            }
            else
            {
                this.DeviceContent=dcm.ThemeCollection;
            }
        }

        /// <summary>
        /// Gives outside callers a public way to trigger the space recalculation the constructor
        /// performs.
        /// </summary>
        public void RefreshAvailableSpace()
        {
            this.UpdateAvailableSpace();
        }
        #endregion

        #region - Events -
        protected override void btnMarketing_Click(object sender,EventArgs e)
        {
            Builder.Instance.Navigator.OnViewStore(StoreContent.Themes);
        }

        protected override void pbxHelp_Click(object sender,EventArgs e)
        {
            Builder.Instance.FormMain.ShowHelpFile("Theme");
        }

        protected void ThemesControl_DeleteItemsFromLocal(object sender,EventArgs e)
        {
            this.LoadCentralContent();
        }

        protected void ThemesControl_DeleteItemsFromDevice(object sender,EventArgs e)
        {
            this.LoadCopilotContent();
        }

        protected void ThemesControl_AddItemsToDevice(object sender,EventArgs e)
        {
            this.LoadCopilotContent();
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing&&(components!=null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThemesControl));
            this.SuspendLayout();
            // 
            // ThemesControl
            // 
            resources.ApplyResources(this, "$this");
            this.ContentType = "Skin";
            this.Name = "ThemesControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components=null;
        #endregion
    }
}
