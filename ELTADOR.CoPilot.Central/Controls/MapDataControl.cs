/*
 * Shows the map content held locally and on the selected device, and reloads the side that changed
 * whenever the inherited add or delete events fire. The constructor wires those three events, sets
 * the header text and icon, then loads local content, device content and the space display in that
 * order. Both load methods move themselves onto the UI thread with BeginInvoke. When called from
 * another thread they return before the lists are replaced. The device list is null when no device
 * is selected.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Properties;

namespace ELTADOR.CoPilot.Central.Controls
{
  public class MapDataControl : ContentControlBase, IContentControl
  {
    private IContainer components;

    public MapDataControl()
    {
      InitializeComponent();

      // Adding to or deleting from the device both reload device content, while a local delete
      // reloads local content only.
      AddItemsToDevice += new EventHandler(MapDataControl_AddItemsToDevice);
      DeleteItemsFromDevice += new EventHandler(MapDataControl_DeleteItemsFromDevice);
      DeleteItemsFromLocal += new EventHandler(MapDataControl_DeleteItemsFromLocal);

      TypeHeader = GlobalResources.ContentList_Region;
      HeaderGraphic = Resources.title_icon_Maps;

      LoadCentralContent();
      LoadCopilotContent();
      UpdateAvailableSpace();
    }

    public void LoadCentralContent()
    {
      // From a worker thread the call is queued on the UI thread and returns at once, so callers
      // cannot assume LocalContent is already updated.
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new MethodInvoker(LoadCentralContent));
        return;
      }

      Trace.WriteLine(string.Format("{0}: MapDataControl::LoadCentralContent", DateTime.Now.ToString()));
      LocalContent = LocalContentManager.Instance.MapCollection;
    }

    public void LoadCopilotContent()
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new MethodInvoker(LoadCopilotContent));
        return;
      }

      Trace.WriteLine(string.Format("{0}: MapDataControl::LoadCopilotContent", DateTime.Now.ToString()));
      DeviceContentManager dev = CoordinatorContent.Instance.SelectedDevice;
      // With no device selected the device list is cleared, so a previously selected device's maps
      // are not left on screen.
      if (dev == null)
      {
        DeviceContent = null;
        return;
      }

      DeviceContent = dev.MapDataCollection;
    }

    /// <summary>
    /// Public entry point that only forwards to the inherited space calculation.
    /// </summary>
    public void RefreshAvailableSpace()
    {
      UpdateAvailableSpace();
    }

    protected override void btnMarketing_Click(object sender, EventArgs e)
    {
      Builder.Instance.Navigator.OnViewStore(StoreContent.Maps);
    }

    protected override void pbxHelp_Click(object sender, EventArgs e)
    {
      Builder.Instance.FormMain.ShowHelpFile("Map");
    }

    #region Handlers

    private void MapDataControl_DeleteItemsFromLocal(object sender, EventArgs e)
    {
      Trace.WriteLine(string.Format("{0}: MapDataControl_DeleteItemsFromLocal", DateTime.Now.ToString()));
      LoadCentralContent();
    }

    private void MapDataControl_DeleteItemsFromDevice(object sender, EventArgs e)
    {
      LoadCopilotContent();
    }

    private void MapDataControl_AddItemsToDevice(object sender, EventArgs e)
    {
      Trace.WriteLine(string.Format("{0}: MapDataControl_AddItemsToDevice", DateTime.Now.ToString()));
      LoadCopilotContent();
    }

    #endregion Handlers

    #region Component Designer generated code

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapDataControl));
      this.SuspendLayout();
      //
      // MapDataControl
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.ContentType = "MapData";
      this.Name = "MapDataControl";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion Component Designer generated code
  }

}
