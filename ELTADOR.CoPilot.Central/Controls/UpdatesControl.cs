/*
 * Lists store downloads grouped by product type, lets the user check rows, keeps a running byte
 * total of the checked rows against the selected device's free memory, and queues the checked rows
 * for download. Control starts in ConsumeUpdatesQueryStarted, which flushes the list, and
 * ConsumeUpdatesQueryEnded, which passes the new collection through UpdateList to Populate.
 * Populate adds a header per non-empty category and one ProductUpdates row per download,
 * subscribing each row's check and details events. _selectedSize is the state shared between the
 * check handler, Flush and ConsumeDownloadEnded. Most entry points re-post themselves to the UI
 * thread with BeginInvoke when called from another thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.IO;

using ELTADOR.Business;
using ELTADOR.Controls;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Properties;
using ELTADOR.Net;
using ELTADOR.Utilities;

namespace ELTADOR.CoPilot.Central.Controls
{
  public partial class UpdatesControl : UserControl
  {
    #region fields
    /// <summary>
    /// Sum in bytes of the FileSize of the checked rows; raised or lowered on each check event and
    /// reset to 0 by Flush and by a canceled download.
    /// </summary>
    private long _selectedSize = 0;
    #endregion

    #region events
    /// <summary>
    /// Raised before the checked rows are collected and queued, so handlers run while the rows are
    /// still checked.
    /// </summary>
    [Category("Action")]
    [Description("Fires when the Download button is clicked.")]
    public event EventHandler DownloadClicked;
    #endregion

    #region constructors
    public UpdatesControl()
    {
      InitializeComponent();

      // Hides the size labels, details panel, download button and instructions until UpdateList
      // receives a non-empty collection.
      _setVisibility(false);
    }
    #endregion

    #region methods
    /// <summary>
    /// Clears the list of all updates
    /// </summary>
    public void Flush()
    {
      // Off the UI thread the call is posted with BeginInvoke and returns at once, so the clearing
      // happens later and the caller cannot rely on it having finished.
      MethodInvoker act = delegate() { Flush(); };
      if (InvokeRequired)
      {
        BeginInvoke(act);
        return;
      }

      pnlUpdates.SuspendLayout();
      pnlUpdates.Controls.Clear();
      pnlUpdates.ResumeLayout();

      lblUpdateDetails.Text = string.Empty;

      lblInstructions.Visible = true;
      // Every row is gone, so the total is reset to match an empty selection.
      _selectedSize = 0;
      Show();
    }
    /// <summary>
    /// Populates the list with the available downloads
    /// </summary>
    /// <param name="plc"></param>
    public void Populate(StoreDownloadCollection plc)
    {
      MethodInvoker act = delegate() { Populate(plc); };
      if (InvokeRequired)
      {
        BeginInvoke(act);
        return;
      }

      // A null collection with rows still shown falls through, clears the rows and hides the
      // panel; only null with nothing shown is a no-op.
      if (plc == null && pnlUpdates.Controls.Count == 0)
      {//if the two lists are empty do nothing
        return;
      }

      pnlUpdates.SuspendLayout();
      pnlContainer.SuspendLayout();

      bool hasItems = false;

      // The list is rebuilt from scratch on every call, so earlier check states are lost.
      pnlUpdates.Controls.Clear();

      if (plc != null)
      {
        IList<Download> collection;

        // Software updates
        if (FootprintReader.Instance.FootprintAcquired && FootprintReader.Instance.AppVersion.Trim().Length > 0)
        {
          // With an acquired footprint that reports an app version, the software list is requested
          // for that version; otherwise every software download is listed.
          VersionType ver = new VersionType(FootprintReader.Instance.AppVersion, true);
          collection = plc.GetCollection(ProductType.Software, ver);
        }
        else
        {
          collection = plc.GetCollection(ProductType.Software);
        }
        // A header is added only when its category has entries; the order of these blocks fixes
        // the on-screen order: Software, Maps, Landmarks, Map Styles, Points Of Interest, Themes,
        // Voices.
        if (collection.Count > 0)
        {
          _insertUpdateCategoryName("Software");
          _populateUpdateCategory(collection);
          hasItems = true;
        }

        // Map updates
        if (FootprintReader.Instance.FootprintAcquired && FootprintReader.Instance.GetContentByType(ProductType.MapData).Count > 0)
        {
          // Maps, and later points of interest, are filtered against installed content only when
          // the footprint holds content of that type.
          collection = _getFilteredCollection(plc, ProductType.MapData);
        }
        else
        {
          collection = plc.GetCollection(ProductType.MapData);
        }
        if (collection.Count > 0)
        {
          _insertUpdateCategoryName("Maps");
          _populateUpdateCategory(collection);
          hasItems = true;
        }

        // Landmark updates
        collection = plc.GetCollection(ProductType.Landmark);
        if (collection.Count > 0)
        {
          _insertUpdateCategoryName("Landmarks");
          _populateUpdateCategory(collection);
          hasItems = true;
        }

        // Map style updates
        collection = plc.GetCollection(ProductType.StyleFile);
        if (collection.Count > 0)
        {
          _insertUpdateCategoryName("Map Styles");
          _populateUpdateCategory(collection);
          hasItems = true;
        }

        // POI updates
        if (FootprintReader.Instance.FootprintAcquired && FootprintReader.Instance.GetContentByType(ProductType.Points).Count > 0)
        {
          collection = _getFilteredCollection(plc, ProductType.Points);
        }
        else
        {
          collection = plc.GetCollection(ProductType.Points);
        }
        if (collection.Count > 0)
        {
          _insertUpdateCategoryName("Points Of Interest");
          _populateUpdateCategory(collection);
          hasItems = true;
        }

        // Theme updates
        collection = plc.GetCollection(ProductType.Theme);
        if (collection.Count > 0)
        {
          _insertUpdateCategoryName("Themes");
          _populateUpdateCategory(collection);
          hasItems = true;
        }

        // Voice updates
        collection = plc.GetCollection(ProductType.TTS);
        if (collection.Count > 0)
        {
          _insertUpdateCategoryName("Voices");
          _populateUpdateCategory(collection);
          hasItems = true;
        }
      }

      // With no category added, the whole update panel is hidden rather than shown empty.
      _showItems(pnlUpdates, hasItems);
      // Every freshly built row is enabled and unchecked, which matches a total of zero.
      _enableCheckboxes();

      pnlUpdates.ResumeLayout();
      pnlContainer.ResumeLayout();
      Show();
    }

    /// <summary>
    /// Updates the list for the newly selected device
    /// </summary>
    /// <param name="list"></param>
    public void UpdateList(StoreDownloadCollection list)
    {
      MethodInvoker act = delegate() { UpdateList(list); };
      if (InvokeRequired)
      {
        BeginInvoke(act);
        return;
      }

      // The size label and total are cleared here because Populate does not touch them.
      lblSize.Text = string.Empty;
      lblTotal.Visible = false;

      if (list != null)
      {
        Populate(list);
        // Already on the UI thread, so Populate runs synchronously before the detail controls are
        // shown for a non-empty collection.
        _setVisibility(list.Count > 0);
      }
      else
      {
        Flush();
        _setVisibility(false);
      }
    }

    /// <summary>
    /// Returns a StoreDownloadCollection with the checked updates
    /// </summary>
    /// <returns></returns>
    public StoreDownloadCollection GetCheckedUpdates()
    {
      // Walks rows in panel order; headers are skipped because they are not ProductUpdates.
      StoreDownloadCollection rtcol = new StoreDownloadCollection();
      StoreDownload sd;

      foreach (Control c in pnlUpdates.Controls)
      {
        ProductUpdates pu = c as ProductUpdates;
        if (pu != null && pu.Checked)
        {
          if (pu.ProductInfo is Download)
          {
            sd = (StoreDownload)pu.ProductInfo;
            rtcol.Add(sd);
          }
          // Every checked row is unchecked once collected, including one whose ProductInfo is not
          // a Download.
          pu.Checked = false;
        }
      }
      return rtcol;
    }

    /// <summary>
    /// return the filtered collection of items to show
    /// </summary>
    /// <param name="plc"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    private IList<Download> _getFilteredCollection(StoreDownloadCollection plc, ProductType type)
    {
      // Keeps a download unless installed content of the same type and name has a strictly higher
      // version. Example: a download whose URL ends in Europe.zip gives the name Europe; installed
      // Europe at 2.0 drops a 1.5 download, while installed 1.5 keeps it.
      IList<Download> rtCol = plc.GetCollection(type);
      List<Download> kept = new List<Download>();

      foreach (StoreDownload dwnld in rtCol)
      {
        string pName = dwnld.HttpDownloadUrl;
        pName = Path.GetFileNameWithoutExtension(pName);

        ReadOnlyCollection<CoPilotContent> collection = FootprintReader.Instance.GetContentByNameAndType(type, pName);
        bool newVersionFound = false;
        foreach (CoPilotContent cp in collection)
        {
          VersionType ver = new VersionType(cp.Version, true);
          if (ver > dwnld.Version)
          {
            newVersionFound = true;
            break;
          }
        }
        if (newVersionFound == false)
        {
          kept.Add(dwnld);
        }
      }
      return kept;
    }

    /// <summary>
    /// Inserts a category that separates the updates by their type
    /// </summary>
    /// <param name="categoryName"></param>
    private void _insertUpdateCategoryName(string categoryName)
    {
      ProductUpdatesCategory pCat = new ProductUpdatesCategory();
      pCat.ProductCategoryName = categoryName;
      pCat.BackColor = pnlContainer.BackColor;
      pnlUpdates.Controls.Add(pCat);
    }
    /// <summary>
    /// Adds a row for each update of a category
    /// </summary>
    /// <param name="plc"></param>
    private void _populateUpdateCategory(IList<Download> plc)
    {
      // i counts rows within one category, so the alternating colors restart after each header:
      // the first row gets UpdateColor1, the second UpdateColor0.
      int i = 0;
      foreach (StoreDownload d in plc)
      {
        ProductUpdates pu = new ProductUpdates();
        pu.ProductInfo = d;
        pu.BackColor = (i % 2 == 0 ? Settings.Default.UpdateColor1 : Settings.Default.UpdateColor0);

        // Subscribing here means every row created by Populate reports checks and detail requests
        // to this control.
        _subscribe(pu);

        pnlUpdates.Controls.Add(pu);
        i++;
      }
    }


    /// <summary>
    /// Showing also enables the control; hiding leaves Enabled as it was.
    /// </summary>
    void _showItems(Control c, bool hasItems)
    {
      if (c.InvokeRequired)
      {
        // Posted through this control's BeginInvoke, which runs on the thread that owns the
        // control.
        BeginInvoke(new MethodInvoker(delegate { _showItems(c, hasItems); }));
        return;
      }

      if (hasItems)
      {
        c.Visible = true;
        c.Enabled = true;
      }
      else
      {
        c.Visible = false;
      }
    }

    private void _enableCheckboxes()
    {
      if (pnlUpdates.InvokeRequired)
      {
        BeginInvoke(new MethodInvoker(_enableCheckboxes));
        return;
      }

      foreach (Control c in pnlUpdates.Controls)
      {
        ProductUpdates pu = c as ProductUpdates;
        if (pu != null)
        {
          // Applied to every row, which ConsumeDownloadEnded relies on to reopen the list after a
          // download.
          pu.SetEnabled(true);
          pu.Checked = false;
        }
      }
    }
    /// <summary>
    /// Subscribes Controlname/events
    /// </summary>
    /// <param name="control"></param>
    private void _subscribe(ProductUpdates control)
    {
      control.CheckEvent += _consumeCheckedEvent;
      control.DisplayDetailsEvent += update_DetailsShowEvent;
    }

    /// <summary>
    /// turns the visibility on or off for related elements
    /// </summary>
    /// <param name="visible"></param>
    private void _setVisibility(bool visible)
    {
      if (InvokeRequired)
      {
        BeginInvoke(new MethodInvoker(delegate { _setVisibility(visible); }));
        return;
      }
      // One chained assignment gives all five controls the same visibility; lblAvailable, lblSize
      // and lblTotal are handled by the check handler instead.
      lblFileSize.Visible = lblSelect.Visible = pnlDetails.Visible = btnDownloadInstall.Visible = lblInstructions.Visible = visible;
    }
    #endregion

    #region callbacks
    /// <summary>
    /// Consumes a user change event
    /// </summary>
    /// <param name="state"></param>
    internal void ConsumeUserChange(UserState state)
    {
      // Only a logout clears the list; any other state is ignored.
      if (state == UserState.LoggedOut)
      {
        Flush();
      }
    }

    /// <summary>
    /// Clear the updates list for the logged in user.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    internal void ConsumeUpdatesQueryStarted(object sender, EventArgs e)
    {
      if (InvokeRequired)
      {
        BeginInvoke(new MethodInvoker(delegate { ConsumeUpdatesQueryStarted(sender, e); })); return;
      }

      Flush();
    }

    /// <summary>
    /// Updates the control for the logged in user and device
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    internal void ConsumeUpdatesQueryEnded(object sender, UpdateCollectionEventArgs e)
    {
      if (InvokeRequired)
      {
        BeginInvoke(new MethodInvoker(delegate { ConsumeUpdatesQueryEnded(sender, e); })); return;
      }

      // Layout is suspended so the clearing and rebuilding inside UpdateList lay out once.
      SuspendLayout();
      UpdateList(e.UpdatesCollection);
      ResumeLayout();
    }
    /// <summary>
    /// gets the sizes of updates that are checked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void _consumeCheckedEvent(object sender, CheckedEventArgs e)
    {
      // The warning is hidden first and shown again only if the new total exceeds free memory.
      _showAvailableMemoryWarning(false);

      // A sender other than a ProductUpdates leaves the total unchanged.
      var productUpdates = sender as ProductUpdates;
      if (productUpdates == null)
        return;

      // Reads the row's Checked state after the change. Example: checking rows of 300 and 200
      // bytes gives 500; unchecking the 300 row leaves 200.
      if (productUpdates.Checked)
      {
        _selectedSize += productUpdates.FileSize;
      }
      else
      {
        _selectedSize -= productUpdates.FileSize;
      }

      // A zero total disables the button and hides the total label before any device lookup.
      if (_selectedSize == 0)
      {
        btnDownloadInstall.Enabled = false;
        lblSize.Text = string.Empty;
        lblTotal.Visible = false;
        return;
      }

      // Free memory stays 0 without a selected device, so any non-zero total exceeds it, disabling
      // the button and showing the warning. The memory type comes from the tag of the row just
      // toggled, while the total spans every checked row.
      long available = 0;
      ProductType type = Common.ConvertTypeToCategory(e.Tag);
      DeviceContentManager dcm = CoordinatorContent.Instance.SelectedDevice;
      if (dcm != null)
        available = CoordinatorContent.Instance.SelectedDevice.GetAvailableMemory(type);

      lblSize.Text = ByteFormatter.ToString(CultureInfo.CurrentCulture, _selectedSize);
      lblTotal.Visible = true;

      if (_selectedSize > available)
      {
        btnDownloadInstall.Enabled = false;
        _showAvailableMemoryWarning(true);
      }
      else
      {
        // Within the limit, the button is enabled only when the device footprint has been
        // acquired.
        btnDownloadInstall.Enabled = FootprintReader.Instance.FootprintAcquired;
      }
    }
    private void _showAvailableMemoryWarning(bool visible)
    {
      lblAvailable.Visible = visible;
    }
    /// <summary>
    /// Displays update details based on which update is selected
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void update_DetailsShowEvent(object sender, DisplayDetailsEventArgs e)
    {
      // When ProductInfo is not a StoreDownload the name, date and details stay empty, and the
      // empty date fails to parse.
      ProductUpdates pu = e.ProdUp;
      string pName = string.Empty;
      string date = string.Empty;
      string details = string.Empty;

      StoreDownload d = pu.ProductInfo as StoreDownload;
      if (d != null)
      {
        pName = d.ProdName;
        date = d.ReleaseDate;
        details = d.ProdDescription;
      }

      pnlDetails.Visible = true;

      string dateTime;
      DateTime d1;
      try
      {
        d1 = DateTime.Parse(date);
        // A date that does not parse is shown as "--" instead; a parsed one is written with the
        // full month name in the current UI culture.
        dateTime = d1.ToString("MMMM dd, yyyy", CultureInfo.CurrentUICulture);
      }
      catch (FormatException)
      {
        dateTime = "--";
      }

      // Builds the name, a blank line and the release date line, adding a blank line and the
      // details line only when details are non-empty.
      StringBuilder sb = new StringBuilder();
      sb.AppendLine(pName);
      sb.AppendLine();
      sb.AppendLine(GlobalResources.Online_ReleaseDate + ": " + dateTime);
      if (!string.IsNullOrEmpty(details))
      {
        sb.AppendLine();
        sb.AppendLine(GlobalResources.Online_Details + ": " + details);
      }
      lblUpdateDetails.Text = sb.ToString();
    }
    #endregion

    #region events
    /// <summary>
    /// Download the checked downloadable updates or install local files
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnDownload_Click(object sender, EventArgs e)
    {
      // The event is raised before GetCheckedUpdates unchecks the rows, then the checked downloads
      // are passed to the download queue.
      OnDownloadClicked(sender, e);

      //get the checked updates
      StoreDownloadCollection checkedCol = GetCheckedUpdates();
      //add them to the downloadqueue
      Builder.Instance.QueueCoordinator.AddDownloadsToQueue(checkedCol, true);
    }

    #region raise events
    /// <summary>
    /// Raises the DownloadClicked event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected virtual void OnDownloadClicked(object sender, EventArgs e)
    {
      // Copying the delegate to a local keeps it from becoming null between the check and the call
      // if a handler is removed meanwhile.
      EventHandler handler = DownloadClicked;
      if (handler != null)
        handler(sender, e);
    }
    #endregion

    private void pbxHelp_Click(object sender, EventArgs e)
    {
      // Opens the help topic named "Update" through the main form.
      Builder.Instance.FormMain.ShowHelpFile("Update");
    }

    private void pbxHelp_MouseEnter(object sender, EventArgs e)
    {
      // Sets the cursor for the whole control; MouseLeave restores the default.
      this.Cursor = Cursors.Hand;
    }

    private void pbxHelp_MouseLeave(object sender, EventArgs e)
    {
      this.Cursor = Cursors.Default;
    }

    internal void ConsumeDownloadEnded(object sender, DownloadEventArgs e)
    {
      // A canceled download only resets the total, leaving the rows and checkboxes as they were;
      // any other end state shows the panel and re-enables and unchecks every row.
      if (e.State == TaskState.Canceled)
      {
        _selectedSize = 0;
        return;
      }
      _showItems(pnlUpdates, true);
      _enableCheckboxes();
    }
    #endregion
  }
}
