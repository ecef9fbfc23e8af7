/*
 * A reusable WinForms page for one content type that shows two tabbed lists: content held locally
 * and content on the selected device. The host fills the lists through the write-only LocalContent
 * and DeviceContent setters, which rebuild the rows on the UI thread and hook each row's
 * CheckedChanged to handlers that enable or disable the Add, Delete and Remove buttons. The Add
 * button also compares the total size of checked local items with AvailableSpace, which
 * UpdateAvailableSpace fills from the selected device. Button clicks pass the checked items to
 * CoordinatorContent or the transfer queue and then raise events so the host can reload the lists.
 * ContentType should be set before these run, because it selects the memory category, the map-only
 * confirmation and the delete target.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using ELTADOR.Business;
using ELTADOR.Controls;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.CoPilot.Central.Forms;
using ELTADOR.CoPilot.FileManager;
using ELTADOR.Net;
using ELTADOR.Utilities;

namespace ELTADOR.CoPilot.Central.Controls
{
   /// <summary>
   /// Control used for building different content-type specific pages.
   /// </summary>
   public class ContentControlBase : UserControl
   {
      #region Designer Members
      private IContainer components;
      private Label lblTitle;
      private Label lblMarketing;
      private PictureBox pbxHelp;
      private Panel pnlDevice;
      private ContentListControl contentListDevice;
      private HoverButton btnDeleteDevice;
      private Panel pnlLocal;
      private ContentListControl contentListLocal;
      private HoverButton btnDeleteLocal;
      private HoverButton btnAddToDeviceLocal;
      private HoverButton btnLocal;
      private HoverButton btnDevice;
      private Label lblAvailableVal;
      private Label lblAvailableSpace;
      private PictureBox pbxTitle;
      private Panel pnlContainer;
      private ToolTip toolTip1;
      private HoverButton btnMarketing;
      #endregion

      #region Class Members
      /// <summary>
      /// Content type key read by UpdateAvailableSpace, the delete calls and the "MapData" check in
      /// the Add handler; it is empty until the host sets ContentType.
      /// </summary>
      private string _contentType;
      /// <summary>
      /// Free space on the selected device for this content's category, compared with the summed
      /// Size of checked local items; it is zero when no device is selected.
      /// </summary>
      private long   _availableSpace;
      #endregion

      #region Constructor(s)
      /// <summary>
      /// Replaces the designer's fixed header texts with GlobalResources strings, opens on the
      /// local tab and disables the action buttons until a row is checked.
      /// </summary>
      public ContentControlBase()
      {
         InitializeComponent();

         // Localized rescources for ContentItemControl headers
         contentListDevice.NameHeaderText     = GlobalResources.ContentList_Name;         
         contentListDevice.SelectHeaderText   = GlobalResources.ContentList_Select;
         contentListDevice.SizeHeaderText     = GlobalResources.ContentList_Size;
         contentListDevice.TypeHeaderText     = GlobalResources.ContentList_Type;

         contentListLocal.NameHeaderText      = GlobalResources.ContentList_Name;
         contentListLocal.SelectHeaderText    = GlobalResources.ContentList_Select;
         contentListLocal.SizeHeaderText      = GlobalResources.ContentList_Size;
         contentListLocal.TypeHeaderText      = GlobalResources.ContentList_Type;


         _contentType               = String.Empty;

         // Matches btnLocal.CurrentButton = true from the designer and hides the device panel, so
         // only one list is visible at start.
         _setLocalVisible();

         btnAddToDeviceLocal.Enabled   = false;
         btnDeleteLocal.Enabled        = false;
         btnDeleteDevice.Enabled       = false;
      }
      #endregion

      #region Component Designer generated code

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Texts and positions come from the resource file through ApplyResources; btnMarketing
      /// reuses pbxHelp's hover handlers, so both show the hand cursor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new Container();
         ComponentResourceManager resources = new ComponentResourceManager(typeof(ContentControlBase));
         this.lblTitle = new Label();
         this.lblMarketing = new Label();
         this.pbxTitle = new PictureBox();
         this.toolTip1 = new ToolTip(this.components);
         this.btnMarketing = new HoverButton();
         this.pnlContainer = new Panel();
         this.btnDevice = new HoverButton();
         this.btnLocal = new HoverButton();
         this.pnlLocal = new Panel();
         this.lblAvailableVal = new Label();
         this.lblAvailableSpace = new Label();
         this.contentListLocal = new ContentListControl();
         this.btnDeleteLocal = new HoverButton();
         this.btnAddToDeviceLocal = new HoverButton();
         this.pnlDevice = new Panel();
         this.contentListDevice = new ContentListControl();
         this.btnDeleteDevice = new HoverButton();
         this.pbxHelp = new PictureBox();
         ((ISupportInitialize)(this.pbxTitle)).BeginInit();
         this.pnlContainer.SuspendLayout();
         this.pnlLocal.SuspendLayout();
         this.pnlDevice.SuspendLayout();
         ((ISupportInitialize)(this.pbxHelp)).BeginInit();
         this.SuspendLayout();
         // 
         // lblTitle
         // 
         resources.ApplyResources(this.lblTitle, "lblTitle");
         this.lblTitle.Name = "lblTitle";
         // 
         // lblMarketing
         // 
         resources.ApplyResources(this.lblMarketing, "lblMarketing");
         this.lblMarketing.MaximumSize = new Size(500, 0);
         this.lblMarketing.MinimumSize = new Size(500, 0);
         this.lblMarketing.Name = "lblMarketing";
         // 
         // pbxTitle
         // 
         this.pbxTitle.ErrorImage = null;
         resources.ApplyResources(this.pbxTitle, "pbxTitle");
         this.pbxTitle.InitialImage = null;
         this.pbxTitle.Name = "pbxTitle";
         this.pbxTitle.TabStop = false;
         // 
         // btnMarketing
         // 
         this.btnMarketing.BackgroundImage = Properties.Resources.bknd_cart;
         resources.ApplyResources(this.btnMarketing, "btnMarketing");
         this.btnMarketing.BorderColor = Color.White;
         this.btnMarketing.CurrentButton = false;
         this.btnMarketing.CurrentButtonImage = null;
         this.btnMarketing.CurrentTextColor = Color.White;
         this.btnMarketing.DefaultImage = Properties.Resources.bknd_cart;
         this.btnMarketing.DisabledImage = null;
         this.btnMarketing.FlatAppearance.BorderColor = Color.White;
         this.btnMarketing.FlatAppearance.BorderSize = 0;
         this.btnMarketing.FlatAppearance.MouseDownBackColor = Color.Transparent;
         this.btnMarketing.FlatAppearance.MouseOverBackColor = Color.Transparent;
         this.btnMarketing.ForeColor = Color.White;
         this.btnMarketing.HoverBorderColor = Color.FromArgb(192, 0, 0);
         this.btnMarketing.HoverImage = Properties.Resources.bknd_cart_hover;
         this.btnMarketing.HoverTextColor = Color.White;
         this.btnMarketing.Name = "btnMarketing";
         this.btnMarketing.ShowBorder = false;
         this.btnMarketing.TileBackground = false;
         this.btnMarketing.UseVisualStyleBackColor = true;
         this.btnMarketing.MouseLeave += new EventHandler(this.pbxHelp_MouseLeave);
         this.btnMarketing.Click += new EventHandler(this.btnMarketing_Click);
         this.btnMarketing.MouseEnter += new EventHandler(this.pbxHelp_MouseEnter);
         // 
         // pnlContainer
         // 
         this.pnlContainer.BackColor = Color.Transparent;
         this.pnlContainer.BackgroundImage = Properties.Resources.MainContainer_BG;
         this.pnlContainer.Controls.Add(this.btnDevice);
         this.pnlContainer.Controls.Add(this.btnLocal);
         this.pnlContainer.Controls.Add(this.pnlLocal);
         this.pnlContainer.Controls.Add(this.pnlDevice);
         resources.ApplyResources(this.pnlContainer, "pnlContainer");
         this.pnlContainer.Name = "pnlContainer";
         // 
         // btnDevice
         // 
         this.btnDevice.BackColor = Color.Transparent;
         this.btnDevice.BackgroundImage = Properties.Resources.tab;
         resources.ApplyResources(this.btnDevice, "btnDevice");
         this.btnDevice.BorderColor = Color.FromArgb(125, 127, 148);
         this.btnDevice.CurrentButton = false;
         this.btnDevice.CurrentButtonImage = Properties.Resources.tab_ON;
         this.btnDevice.CurrentTextColor = Color.FromArgb(140, 11, 11);
         this.btnDevice.DefaultImage = Properties.Resources.tab;
         this.btnDevice.DisabledImage = Properties.Resources.tab;
         this.btnDevice.FlatAppearance.BorderColor = Color.FromArgb(125, 127, 148);
         this.btnDevice.FlatAppearance.BorderSize = 0;
         this.btnDevice.FlatAppearance.MouseDownBackColor = Color.Transparent;
         this.btnDevice.FlatAppearance.MouseOverBackColor = Color.Transparent;
         this.btnDevice.ForeColor = Color.Black;
         this.btnDevice.HoverBorderColor = SystemColors.Control;
         this.btnDevice.HoverImage = Properties.Resources.tab_HV;
         this.btnDevice.HoverTextColor = Color.White;
         this.btnDevice.Name = "btnDevice";
         this.btnDevice.ShowBorder = false;
         this.btnDevice.TileBackground = false;
         this.btnDevice.UseVisualStyleBackColor = false;
         this.btnDevice.Click += new EventHandler(this.btnDevice_Click);
         // 
         // btnLocal
         // 
         this.btnLocal.BackColor = Color.Transparent;
         this.btnLocal.BackgroundImage = Properties.Resources.tab;
         resources.ApplyResources(this.btnLocal, "btnLocal");
         this.btnLocal.BorderColor = Color.FromArgb(125, 127, 148);
         this.btnLocal.CurrentButton = true;
         this.btnLocal.CurrentButtonImage = Properties.Resources.tab_ON;
         this.btnLocal.CurrentTextColor = Color.FromArgb(140, 11, 11);
         this.btnLocal.DefaultImage = Properties.Resources.tab;
         this.btnLocal.DisabledImage = Properties.Resources.tab;
         this.btnLocal.FlatAppearance.BorderColor = SystemColors.Control;
         this.btnLocal.FlatAppearance.BorderSize = 0;
         this.btnLocal.FlatAppearance.MouseDownBackColor = Color.Transparent;
         this.btnLocal.FlatAppearance.MouseOverBackColor = Color.Transparent;
         this.btnLocal.ForeColor = Color.Black;
         this.btnLocal.HoverBorderColor = SystemColors.Control;
         this.btnLocal.HoverImage = Properties.Resources.tab_HV;
         this.btnLocal.HoverTextColor = Color.White;
         this.btnLocal.Name = "btnLocal";
         this.btnLocal.ShowBorder = false;
         this.btnLocal.TileBackground = false;
         this.btnLocal.UseVisualStyleBackColor = false;
         this.btnLocal.Click += new EventHandler(this.btnLocal_Click);
         // 
         // pnlLocal
         // 
         resources.ApplyResources(this.pnlLocal, "pnlLocal");
         this.pnlLocal.BackColor = Color.Transparent;
         this.pnlLocal.Controls.Add(this.lblAvailableVal);
         this.pnlLocal.Controls.Add(this.lblAvailableSpace);
         this.pnlLocal.Controls.Add(this.contentListLocal);
         this.pnlLocal.Controls.Add(this.btnDeleteLocal);
         this.pnlLocal.Controls.Add(this.btnAddToDeviceLocal);
         this.pnlLocal.Name = "pnlLocal";
         // 
         // lblAvailableVal
         // 
         resources.ApplyResources(this.lblAvailableVal, "lblAvailableVal");
         this.lblAvailableVal.ForeColor = Color.FromArgb(94, 93, 93);
         this.lblAvailableVal.MinimumSize = new Size(50, 0);
         this.lblAvailableVal.Name = "lblAvailableVal";
         // 
         // lblAvailableSpace
         // 
         resources.ApplyResources(this.lblAvailableSpace, "lblAvailableSpace");
         this.lblAvailableSpace.ForeColor = Color.FromArgb(94, 93, 93);
         this.lblAvailableSpace.Name = "lblAvailableSpace";
         // 
         // contentListLocal
         // 
         this.contentListLocal.BackColor = Color.Transparent;
         resources.ApplyResources(this.contentListLocal, "contentListLocal");
         this.contentListLocal.MinimumSize = new Size(468, 0);
         this.contentListLocal.Name = "contentListLocal";
         this.contentListLocal.NameHeaderText = "Name";
         this.contentListLocal.SelectHeaderText = "Select";
         this.contentListLocal.SizeHeaderText = "Size";
         this.contentListLocal.TypeHeaderText = "MemoryType";
         // 
         // btnDeleteLocal
         // 
         this.btnDeleteLocal.BackColor = Color.Transparent;
         this.btnDeleteLocal.BackgroundImage = Properties.Resources.standard_btn;
         resources.ApplyResources(this.btnDeleteLocal, "btnDeleteLocal");
         this.btnDeleteLocal.BorderColor = Color.Black;
         this.btnDeleteLocal.CurrentButton = false;
         this.btnDeleteLocal.CurrentButtonImage = null;
         this.btnDeleteLocal.CurrentTextColor = Color.White;
         this.btnDeleteLocal.DefaultImage = Properties.Resources.standard_btn;
         this.btnDeleteLocal.DisabledImage = Properties.Resources.standard_btn_disabled;
         this.btnDeleteLocal.FlatAppearance.BorderColor = Color.Black;
         this.btnDeleteLocal.FlatAppearance.BorderSize = 0;
         this.btnDeleteLocal.FlatAppearance.MouseDownBackColor = Color.Transparent;
         this.btnDeleteLocal.FlatAppearance.MouseOverBackColor = Color.Transparent;
         this.btnDeleteLocal.ForeColor = Color.White;
         this.btnDeleteLocal.HoverBorderColor = Color.FromArgb(188, 8, 3);
         this.btnDeleteLocal.HoverImage = Properties.Resources.standard_btn_hover;
         this.btnDeleteLocal.HoverTextColor = Color.White;
         this.btnDeleteLocal.Name = "btnDeleteLocal";
         this.btnDeleteLocal.ShowBorder = false;
         this.btnDeleteLocal.TileBackground = false;
         this.btnDeleteLocal.UseVisualStyleBackColor = false;
         this.btnDeleteLocal.Click += new EventHandler(this.btnDeleteLocal_Click);
         // 
         // btnAddToDeviceLocal
         // 
         this.btnAddToDeviceLocal.BackColor = Color.Transparent;
         this.btnAddToDeviceLocal.BackgroundImage = Properties.Resources.standard_btn;
         resources.ApplyResources(this.btnAddToDeviceLocal, "btnAddToDeviceLocal");
         this.btnAddToDeviceLocal.BorderColor = Color.Black;
         this.btnAddToDeviceLocal.CurrentButton = false;
         this.btnAddToDeviceLocal.CurrentButtonImage = null;
         this.btnAddToDeviceLocal.CurrentTextColor = Color.White;
         this.btnAddToDeviceLocal.DefaultImage = Properties.Resources.standard_btn;
         this.btnAddToDeviceLocal.DisabledImage = Properties.Resources.standard_btn_disabled;
         this.btnAddToDeviceLocal.FlatAppearance.BorderColor = Color.Black;
         this.btnAddToDeviceLocal.FlatAppearance.BorderSize = 0;
         this.btnAddToDeviceLocal.FlatAppearance.MouseDownBackColor = Color.Transparent;
         this.btnAddToDeviceLocal.FlatAppearance.MouseOverBackColor = Color.Transparent;
         this.btnAddToDeviceLocal.ForeColor = Color.White;
         this.btnAddToDeviceLocal.HoverBorderColor = Color.FromArgb(188, 8, 3);
         this.btnAddToDeviceLocal.HoverImage = Properties.Resources.standard_btn_hover;
         this.btnAddToDeviceLocal.HoverTextColor = Color.White;
         this.btnAddToDeviceLocal.Name = "btnAddToDeviceLocal";
         this.btnAddToDeviceLocal.ShowBorder = false;
         this.btnAddToDeviceLocal.TileBackground = false;
         this.btnAddToDeviceLocal.UseVisualStyleBackColor = false;
         this.btnAddToDeviceLocal.Click += new EventHandler(this.btnAddToDeviceLocal_Click);
         // 
         // pnlDevice
         // 
         resources.ApplyResources(this.pnlDevice, "pnlDevice");
         this.pnlDevice.Controls.Add(this.contentListDevice);
         this.pnlDevice.Controls.Add(this.btnDeleteDevice);
         this.pnlDevice.Name = "pnlDevice";
         // 
         // contentListDevice
         // 
         resources.ApplyResources(this.contentListDevice, "contentListDevice");
         this.contentListDevice.MinimumSize = new Size(468, 0);
         this.contentListDevice.Name = "contentListDevice";
         this.contentListDevice.NameHeaderText = "Name";
         this.contentListDevice.SelectHeaderText = "Select";
         this.contentListDevice.SizeHeaderText = "Size";
         this.contentListDevice.TypeHeaderText = "MemoryType";
         // 
         // btnDeleteDevice
         // 
         this.btnDeleteDevice.BackColor = Color.Transparent;
         this.btnDeleteDevice.BackgroundImage = Properties.Resources.standard_btn;
         resources.ApplyResources(this.btnDeleteDevice, "btnDeleteDevice");
         this.btnDeleteDevice.BorderColor = Color.Black;
         this.btnDeleteDevice.CurrentButton = false;
         this.btnDeleteDevice.CurrentButtonImage = null;
         this.btnDeleteDevice.CurrentTextColor = Color.White;
         this.btnDeleteDevice.DefaultImage = Properties.Resources.standard_btn;
         this.btnDeleteDevice.DisabledImage = Properties.Resources.standard_btn_disabled;
         this.btnDeleteDevice.FlatAppearance.BorderColor = Color.Black;
         this.btnDeleteDevice.FlatAppearance.BorderSize = 0;
         this.btnDeleteDevice.FlatAppearance.MouseDownBackColor = Color.Transparent;
         this.btnDeleteDevice.FlatAppearance.MouseOverBackColor = Color.Transparent;
         this.btnDeleteDevice.ForeColor = Color.White;
         this.btnDeleteDevice.HoverBorderColor = Color.FromArgb(188, 8, 3);
         this.btnDeleteDevice.HoverImage = Properties.Resources.standard_btn_hover;
         this.btnDeleteDevice.HoverTextColor = Color.White;
         this.btnDeleteDevice.Name = "btnDeleteDevice";
         this.btnDeleteDevice.ShowBorder = false;
         this.btnDeleteDevice.TileBackground = false;
         this.btnDeleteDevice.UseVisualStyleBackColor = true;
         this.btnDeleteDevice.Click += new EventHandler(this.btnDeleteDevice_Click);
         // 
         // pbxHelp
         // 
         this.pbxHelp.Image = Properties.Resources.help;
         resources.ApplyResources(this.pbxHelp, "pbxHelp");
         this.pbxHelp.Name = "pbxHelp";
         this.pbxHelp.TabStop = false;
         this.pbxHelp.MouseLeave += new EventHandler(this.pbxHelp_MouseLeave);
         this.pbxHelp.Click += new EventHandler(this.pbxHelp_Click);
         this.pbxHelp.MouseEnter += new EventHandler(this.pbxHelp_MouseEnter);
         // 
         // ContentControlBase
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = AutoScaleMode.Inherit;
         this.BackColor = Color.FromArgb(239, 239, 239);
         this.Controls.Add(this.btnMarketing);
         this.Controls.Add(this.pnlContainer);
         this.Controls.Add(this.pbxTitle);
         this.Controls.Add(this.lblMarketing);
         this.Controls.Add(this.lblTitle);
         this.Controls.Add(this.pbxHelp);
         this.Name = "ContentControlBase";
         ((ISupportInitialize)(this.pbxTitle)).EndInit();
         this.pnlContainer.ResumeLayout(false);
         this.pnlLocal.ResumeLayout(false);
         this.pnlLocal.PerformLayout();
         this.pnlDevice.ResumeLayout(false);
         ((ISupportInitialize)(this.pbxHelp)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion
      
      #region Events

      /// <summary>
      /// Raised only when the user switches to the tab; clicking the tab that is already current
      /// raises nothing.
      /// </summary>
      public event EventHandler ShowLocalContent;
      public event EventHandler ShowDeviceContent;
      /// <summary>
      /// Forwards the row's own event arguments after the button states have been recalculated.
      /// </summary>
      public event EventHandler<ContentItemCheckedEventArgs> LocalItemCheckedChanged;
      public event EventHandler<ContentItemCheckedEventArgs> DeviceItemCheckedChanged;
      /// <summary>
      /// Raised after the checked items are queued and every local row has been unchecked.
      /// </summary>
      public event EventHandler AddItemsToDevice;
      public event EventHandler DeleteItemsFromLocal;
      public event EventHandler DeleteItemsFromDevice;

      #endregion
      
      #region Properties

      /// <summary>
      /// Set this to display text in a tool tip window for the available space.
      /// </summary>
      public string SpaceTooltipText
      {
         // The tooltip is attached to the caption label, not to lblAvailableVal, which shows the
         // number.
         set { toolTip1.SetToolTip(lblAvailableSpace, value); }
      }

      /// <summary>
      /// Gets the SELECTED content on the LOCAL tab.
      /// </summary>
      public ReadOnlyCollection<ContentData> SelectedContent
      {
         // Built again from the current selection on each read, so the result reflects checks made
         // since the last read.
         get { return contentListLocal.SelectedItems.ToContentDataList(); }
      }

      /// <summary>
      /// Overwritten by every UpdateAvailableSpace call; a value set directly is used as is by the
      /// Add button check.
      /// </summary>
      public long AvailableSpace
      {
         get { return _availableSpace; }
         set { _availableSpace = value; }
      }

      public string ContentType
      {
         get { return _contentType; }
         set { _contentType         = value; }
      }

      #region Localized Text Propteries

      [Localizable(true)]
      public string Title
      {
         get { return lblTitle.Text; }
         set { lblTitle.Text = value; }
      }

      [Localizable(true)]
      public string MarketingText
      {
         get { return lblMarketing.Text; }
         set { lblMarketing.Text = value; }
      }


      [Localizable(true)]
      public string MarketingLinkText
      {
         get { return btnMarketing.Text; }
         set { btnMarketing.Text = value; }
      }

      [Localizable(true)]
      public string LocalButtonText
      {
         get { return btnLocal.Text; }
         set { btnLocal.Text = value; }
      }

      [Localizable(true)]
      public string DeviceButtonText
      {
         get { return btnDevice.Text; }
         set { btnDevice.Text = value; }
      }

      [Localizable(true)]
      public string RemoveFromDeviceText
      {
         get { return btnDeleteDevice.Text; }
         set { btnDeleteDevice.Text = value; }
      }

      [Localizable(true)]
      public string AddToDeviceText
      {
         get { return btnAddToDeviceLocal.Text; }
         set { btnAddToDeviceLocal.Text = value; }
      }

      [Localizable(true)]
      public string DeleteFromLocalText
      {
         get { return btnDeleteLocal.Text; }
         set { btnDeleteLocal.Text = value; }
      }

      #endregion

      /// <summary>
      /// Each assignment discards all rows and builds new ones from the list.
      /// </summary>
      public List<ContentData> LocalContent
      {
         set { _loadCentralContent(value);}
      }


      public List<ContentData> DeviceContent
      {
         set { _loadDeviceContent(value); }
      }


      public string TypeHeader
      {
         // A chained assignment gives both lists the same type column header.
         set { contentListLocal.TypeHeaderText = contentListDevice.TypeHeaderText = value; }
      }


      public Image HeaderGraphic
      {
         set { pbxTitle.Image = value; }
      }
      
      #endregion

      #region Methods
      /// <summary>
      /// Turns on versioning information for LOCAL and DEVICE content lists.
      /// </summary>
      public void DisplayVersionInformation()
      {
         // Turns on the version field in both lists.
         contentListLocal.DisplayVersionField();
         contentListDevice.DisplayVersionField();
      }

      /// <summary>
      /// Example: with no device selected the value stays 0 and the label shows zero formatted for
      /// the current culture; with a device selected it shows GetAvailableMemory for the category
      /// derived from _contentType.
      /// </summary>
      protected void UpdateAvailableSpace()
      {
         //Check for Invoke and return
         if (this.InvokeRequired)
         {
            // BeginInvoke only queues the call on the UI thread, so a caller on another thread
            // returns before the label changes.
            this.BeginInvoke(new MethodInvoker(() => { UpdateAvailableSpace(); }));
            return;
         } 
         
         ProductType category = Common.ConvertTypeToCategory(_contentType);

         // Reset first so a value from an earlier device is not shown once no device is selected.
         _availableSpace      = 0;

         //If a SINGLE Device is selected - show available space
         if (CoordinatorContent.Instance.SelectedDevice != null)
         {
            _availableSpace      = CoordinatorContent.Instance.SelectedDevice.GetAvailableMemory(category);
         }
         //Else space available stays zero
         lblAvailableVal.Text = ByteFormatter.ToString(CultureInfo.CurrentCulture, _availableSpace);
      }

      #endregion
      
      #region Private Helpers
      /// <summary>
      /// Sets the local content list visible and marks its tab as current.
      /// </summary>
      private void _setLocalVisible()
      {
         pnlLocal.Visible       = true;
         btnLocal.CurrentButton = true;
         pnlDevice.Visible      = false;
         btnDevice.CurrentButton= false;
      }

      /// <summary>
      /// The counterpart of _setLocalVisible: it shows the device list and marks its tab as
      /// current.
      /// </summary>
      private void _setDeviceVisible()
      {
         pnlLocal.Visible   = false;
         btnLocal.CurrentButton = false;
         pnlDevice.Visible  = true;
         btnDevice.CurrentButton    = true;
      }

      private void _loadCentralContent(List<ContentData> content)
      {
         //Check for Invoke and return
         if (InvokeRequired)
         {
            BeginInvoke(new MethodInvoker(() => { _loadCentralContent(content); }));
            return;
         }

         // Handlers are removed before the rows are cleared, so discarded rows stop calling
         // localItem_CheckedChanged.
         foreach (ContentItemControl ci in contentListLocal.Items)
         {
            ci.CheckedChanged -= localItem_CheckedChanged;
         }

         //Clear the existing content
         contentListLocal.Items.Clear();

         // An empty list shows the list's placeholder message instead of rows.
         if(content.Count == 0)
         {
            contentListLocal.ShowNoContentMessage();
            return;
         }
         
         foreach(ContentData cd in content)
         {
            ContentItemControl item = _createControl(cd);
            contentListLocal.Items.Add(item);
            item.CheckedChanged += localItem_CheckedChanged;
         }
         
      }

      private void _loadDeviceContent(List<ContentData> content)
      {
         //Check for Invoke and return
         if (InvokeRequired)
         {
            BeginInvoke(new MethodInvoker(() => { _loadDeviceContent(content); }));
            return;
         }

         // Same unhook-then-clear order as the local list, using the device handler.
         foreach (ContentItemControl ci in contentListDevice.Items)
         {
            ci.CheckedChanged -= deviceItem_CheckedChanged;
         }
         
         contentListDevice.Items.Clear();

         // A null list and an empty list both show the placeholder message.
         if (null == content || content.Count == 0)
         {
            contentListDevice.ShowNoContentMessage();
            return;
         }

         // A copy is enumerated: a finished transfer adds to the device's list on another thread.
         foreach (ContentData cd in content.ToArray())
         {
            ContentItemControl item = _createControl(cd);
            contentListDevice.Items.Add(item);
            item.CheckedChanged += deviceItem_CheckedChanged;
         }

      }

      /// <summary>
      /// Each row's Comments column shows the item's Tag, or an empty string when Tag is null;
      /// Speech items show a culture name instead.
      /// </summary>
      private ContentItemControl _createControl(ContentData cd)
      {
         //If no tag - add empty string as tag
         ContentItemControl item = new ContentItemControl(cd);
         item.Comments = ( cd.Tag == null) ? String.Empty : cd.Tag;

         //Parse Culture info - esp for 3rd partyc cultures
         if (cd.ProductType == ProductType.Speech)
         {
            // For Speech the Tag is read as a culture name: "en-US" becomes the display name of
            // that culture, while a null or unknown tag gives "n/a".
            item.Comments = _selectCulture(cd.Tag);
         }
         return item;
      }

      private string _selectCulture(string tag)
      {
         // Returned unchanged when CultureInfo rejects the tag, including a null tag, which throws
         // ArgumentNullException.
         string cult    = "n/a";
         try
         {
            CultureInfo ci = new CultureInfo(tag);
            cult           = ci.DisplayName;
         }
         catch
         {
            //If not valid culture - keep the default text
         }
         return cult;
      }
      #endregion
      
      #region Event Handlers
      /// <summary>
      /// Empty virtual hook; derived pages override it to react to the help icon.
      /// </summary>
      protected virtual void pbxHelp_Click(object sender, EventArgs e)
      {
         //Nothing
      }

      protected virtual void btnMarketing_Click(object sender, EventArgs e)
      {
         //Nothing
      }

      private void btnLocal_Click(object sender, EventArgs e)
      {
         // The guard keeps a click on the current tab from raising ShowLocalContent again.
         if (!btnLocal.CurrentButton)
         {
            _setLocalVisible();
            if (ShowLocalContent != null)
               ShowLocalContent(this, e);
         }
      }

      private void btnDevice_Click(object sender, EventArgs e)
      {
         if (!btnDevice.CurrentButton)
         {
            _setDeviceVisible();
            if (ShowDeviceContent != null)
               ShowDeviceContent(this, e);
         }
      }

      /// <summary>
      /// Example: with checked sizes 300 and 500 and AvailableSpace 700, the total is 800 &gt; 700,
      /// so Add is disabled while Delete stays enabled; with no rows checked, both are disabled.
      /// </summary>
      private void localItem_CheckedChanged(object sender, ContentItemCheckedEventArgs e)
      {
         //Set buttons enabled state - inlcudes logic for availability
         btnAddToDeviceLocal.Enabled   = btnDeleteLocal.Enabled = (contentListLocal.SelectedItems.Count > 0);

         //If the space required is more than available
         long total = 0;
         foreach (ContentData cd in SelectedContent)
         {
            total += cd.Size;
         }

         //True or False
         if (total > AvailableSpace)
         {
            // Only Add depends on space; deleting local items needs none.
            btnAddToDeviceLocal.Enabled = false;
         }

         //raise event if observing
         if (LocalItemCheckedChanged != null)
            LocalItemCheckedChanged(this, e);
      }

      private void deviceItem_CheckedChanged(object sender, ContentItemCheckedEventArgs e)
      {
         // Remove is enabled while at least one device row is checked.
         btnDeleteDevice.Enabled  = (contentListDevice.SelectedItems.Count > 0);

         //raise event if observing
         if (DeviceItemCheckedChanged != null)
            DeviceItemCheckedChanged(this, e);
      }

      /// <summary>
      /// Only "MapData" asks for confirmation; for any other type the transfer goes ahead at once.
      /// </summary>
      private void btnAddToDeviceLocal_Click(object sender, EventArgs e)
      {
         bool transferConfirmed = true;
         //Special handling for Maps - this does not apply to vehicles, speech or voices
         if(_contentType == "MapData")
         {
            transferConfirmed = _confirmActiveSyncTransfer();
         }
         if(transferConfirmed)
         {
            //Queue up transfers
            Builder.Instance.QueueCoordinator.AddTransfersToQueue(contentListLocal.SelectedItems.ToContentDataList());
            //Reset the local list
            foreach (ContentItemControl ci in contentListLocal.Items)
            {
               // Unchecking every row clears the selection, so the next click cannot queue the
               // same items again.
               ci.Checked = false;
            }
            //raise event if observing
            if (AddItemsToDevice != null)
               AddItemsToDevice(this, e);
         }
      }

      private void btnDeleteLocal_Click(object sender, EventArgs e)
      {
         // Shows the wait cursor while the business layer deletes the items synchronously.
         Cursor = Cursors.WaitCursor;
         //Send messages to Business layer containing delete info.
         List<ContentData> data = new List<ContentData>(contentListLocal.SelectedItems.ToContentDataList());
         // The selection is copied into a new list before it is handed to the business layer.
         CoordinatorContent.Instance.DeleteCentralContent(data, _contentType);
         //Alert observers that central new content should be loaded after deleting here
         if (DeleteItemsFromLocal != null)
            DeleteItemsFromLocal(this, e);
         //Reset the state of the buttons
         btnDeleteLocal.Enabled    = false;
         // Both local buttons are disabled by hand; checking a row again re-enables them through
         // localItem_CheckedChanged.
         btnAddToDeviceLocal.Enabled = false;
         Cursor = Cursors.Default;
      }

      private void btnDeleteDevice_Click(object sender, EventArgs e)
      {
         Cursor = Cursors.WaitCursor;
         //Send info to Business layer for deletion from device
         List<ContentData> data = new List<ContentData>(contentListDevice.SelectedItems.ToContentDataList());
         // Deletes the checked device items for this content type, then tells observers so they
         // can reload the device list.
         CoordinatorContent.Instance.DeleteCopilotContent(data, _contentType);
         //Alert observers that new content should be loaded after deleting here
         if (DeleteItemsFromDevice != null)
            DeleteItemsFromDevice(this, e);
         //Reset the state of this button
         btnDeleteDevice.Enabled = false;
         Cursor = Cursors.Default;
      }

      private void pbxHelp_MouseEnter(object sender, EventArgs e)
      {
         // Shared by pbxHelp and btnMarketing, so both show the hand cursor on hover.
         Cursor = Cursors.Hand;
      }

      private void pbxHelp_MouseLeave(object sender, EventArgs e)
      {
         Cursor = Cursors.Default;
      }

      /// <summary>
      /// The dialog appears only when a device is connected and the ShowTransferWarning setting is
      /// true; otherwise the transfer proceeds without asking.
      /// </summary>
      private static bool _confirmActiveSyncTransfer()
      {
         bool feedback = MemoryOptions.Instance.DeviceConnected;
         bool proceed  = true;
         //User option - pref stored among User Settings
         if (feedback && Properties.Settings.Default.ShowTransferWarning)
         {
            TransferHintForm form = new TransferHintForm();
            DialogResult dr = form.ShowDialog();

            // Any result other than Yes, including closing the dialog, cancels the transfer.
            proceed = (dr == DialogResult.Yes);
            // Each time the dialog is shown, the setting becomes the inverse of DontShowAgain,
            // whichever button was pressed.
            Properties.Settings.Default.ShowTransferWarning = !form.DontShowAgain;
            form.Dispose();
         }
         return proceed;

      }

      
      #endregion

   }
}
