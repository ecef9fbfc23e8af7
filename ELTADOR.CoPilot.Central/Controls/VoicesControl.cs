/*
 * Provides the voices panel: it sets the local voice collection when constructed, fetches the
 * selected device's voice collection on request, and reloads whichever side changed after the base
 * control raises its add or delete events. The store and help buttons open the voices store view
 * and the "Voice" help topic.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Properties;

namespace ELTADOR.CoPilot.Central.Controls
{
	public class VoicesControl : ContentControlBase, IContentControl
    {
		private IContainer components;

        protected override void Dispose(bool disposing)
        {
			if ( disposing && (components != null) )
            {
				components.Dispose();
			}
            base.Dispose(disposing);
        }

		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VoicesControl));
            this.SuspendLayout();

            // VoicesControl
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ContentType = "Voice";
			this.Name = "VoicesControl";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public VoicesControl()
        {
			this.InitializeComponent();

			// Adding to or deleting from the device reloads the device list, while deleting
			// locally reloads only the local list.
			this.AddItemsToDevice += new EventHandler(VoicesControl_AddItemsToDevice);
			this.DeleteItemsFromDevice += new EventHandler(VoicesControl_DeleteItemsFromDevice);
			this.DeleteItemsFromLocal += new EventHandler(VoicesControl_DeleteItemsFromLocal);

			this.TypeHeader = GlobalResources.ContentList_Language;
			this.HeaderGraphic = Resources.title_icon_voices;

			// Only local content is loaded at construction, so device content stays unset until
			// LoadCopilotContent runs.
			this.LoadCentralContent();
			this.UpdateAvailableSpace();
		}

		#region IContentControl Members

        public void LoadCentralContent()
        {
			this.LocalContent = LocalContentManager.Instance.VoiceCollection;
		}

		public void LoadCopilotContent()
        {
			Trace.WriteLine( string.Format("{0}: VoicesControl::LoadCopilotContent", DateTime.Now.ToString()) );

			DeviceContentManager device = CoordinatorContent.Instance.SelectedDevice;
			// With no selected device, DeviceContent is cleared so the panel does not keep showing
			// an earlier device's voices.
			if ( device == null )
            {
				this.DeviceContent = null;
				return;
			}

			this.DeviceContent = device.VoiceCollection;
		}

		public void RefreshAvailableSpace()
        {
			this.UpdateAvailableSpace();
		}

		#endregion

		private void VoicesControl_AddItemsToDevice(object sender, EventArgs e)
        {
			this.LoadCopilotContent();
		}

		private void VoicesControl_DeleteItemsFromLocal(object sender, EventArgs e)
        {
			this.LoadCentralContent();
		}

		private void VoicesControl_DeleteItemsFromDevice(object sender, EventArgs e)
        {
			this.LoadCopilotContent();
		}

		protected override void btnMarketing_Click(object sender, System.EventArgs e)
        {
			Builder.Instance.Navigator.OnViewStore( StoreContent.Voices );
		}

		protected override void pbxHelp_Click(object sender, System.EventArgs e)
        {
			Builder.Instance.FormMain.ShowHelpFile("Voice");
		}
	}
}
