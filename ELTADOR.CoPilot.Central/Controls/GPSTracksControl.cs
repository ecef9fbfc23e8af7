/*
 * Lists the GPS tracks of the device selected in CoordinatorContent and lets the user select all,
 * delete, export the checked tracks to KML in a chosen folder, or send them. LoadCopilotContent
 * moves to the UI thread and calls LoadGPSTracks, which rebuilds the list with one
 * ContentItemControl per track and hooks each one's CheckedChanged. Item and check events then set
 * which buttons are enabled. The auto-send checkbox is kept in Settings.Default, and
 * TrackUploader_UploadEnded records a successful upload time that the last-sent label shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.CoPilot.Central.Properties;

namespace ELTADOR.CoPilot.Central.Controls
{
	/// <summary>
	/// Of the IContentControl members, only LoadCopilotContent does any work here;
	/// LoadCentralContent and RefreshAvailableSpace are empty.
	/// </summary>
	public class GPSTracksControl : UserControl, IContentControl
	{
		/// <summary>
		/// Shows the explanation for the why-send link; it is styled in the constructor, shown on
		/// click and hidden on mouse leave.
		/// </summary>
		private readonly ToolTip _linkTip = new ToolTip();
		/// <summary>
		/// True after a Select All click has checked every item, so the next click unchecks them
		/// all.
		/// </summary>
		private Boolean _checkState;

		/// <summary>
		/// Holds ttKML and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblMarketingText;
		private System.Windows.Forms.PictureBox pbxHelpGPSTracks;
		private ELTADOR.Controls.HoverButton btnSelectAllGPS;
		private ELTADOR.Controls.HoverButton btnDeleteGPS;
		private ELTADOR.Controls.HoverButton btnConvertGPStoKML;
		private System.Windows.Forms.CheckBox chkAutoSend;
		private System.Windows.Forms.LinkLabel lnkWhySendTracks;
		private ContentListControl contentListGPSTracks;
		private ELTADOR.Controls.HoverButton btnSendTracks;
		private System.Windows.Forms.Panel pnlContainer;
		private System.Windows.Forms.PictureBox pbxTitle;
		private System.Windows.Forms.Label lblSentDate;
		private System.Windows.Forms.Label lblLastSent;
		private System.Windows.Forms.ToolTip ttKML;

		public GPSTracksControl()
		{
			this.InitializeComponent();

			// These are attached before any load, so Select All is enabled only while the list has
			// items.
			this.contentListGPSTracks.ItemAdded += this.content_ItemAdded;
			this.contentListGPSTracks.ItemRemoved += this.content_ItemRemoved;

			// All actions start disabled. The item and selection handlers enable them once tracks
			// are listed or checked.
			this.btnConvertGPStoKML.Enabled = false;
			this.btnDeleteGPS.Enabled = false;
			this.btnSelectAllGPS.Enabled = false;
			this.btnSendTracks.Enabled = false;

			// This loads the saved auto-send value first and attaches the change handler
			// afterwards.
			this._setSendTracksCheckbox();
			
			_linkTip.BackColor = Settings.Default.ToolTipColor;
			_linkTip.ForeColor = Settings.Default.ToolTipTextColor;
			_linkTip.ToolTipTitle = GlobalResources.GPSTracksControl_Why_Send_Msg;
			_linkTip.ToolTipIcon = ToolTipIcon.Info;
			// The tip is shown without a timeout, so leaving the link is what hides it.
			lnkWhySendTracks.MouseLeave+=new EventHandler(lnkWhySendTracks_MouseLeave);
			
			lblLastSent.Text = GlobalResources.GPSTracksControl_Last_Sent;
			lblSentDate.Text = GlobalResources.GPSTracksControl_Last_Sent_Never;

		}

		#region Public Methods

		/// <summary>
		/// Loads the CoPilot Content.
		/// </summary>
		public void LoadCopilotContent()
		{
			// BeginInvoke queues the load on the UI thread and returns before it runs.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(this.LoadCopilotContent));
				return;
			}

			this.LoadGPSTracks();
		}

		/// <summary>
		/// Loads the CoPilot Central Content.
		/// </summary>
		public void LoadCentralContent()
		{
		}

		/// <summary>
		/// Refreshes the available space indicators.
		/// </summary>
		public void RefreshAvailableSpace()
		{
		}

		/// <summary>
		/// Toggles the Auto Send checkbox
		/// </summary>
		/// <param name="checkstate"></param>
        public void ToggleAutoSend(Boolean checkstate)
		{
			// When the value differs, this raises chkAutoSend_CheckedChanged, which saves it to
			// SendTracksOnConnect; the same value raises nothing.
			this.chkAutoSend.Checked = checkstate;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Used by LoadGPSTracks before each rebuild.
		/// </summary>
		public void Clear(ContentListControl contentList)
		{
			foreach (ContentItemControl ci in contentList.Items)
				ci.CheckedChanged -= this.ci_CheckedChanged;

			contentList.Items.Clear();
		}

		/// <summary>
		/// Reads SendTracksLastSuccess and formats it with the resource date format; it can be
		/// called from any thread.
		/// </summary>
		private void _setTracksLastSent()
		{			
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(this._setTracksLastSent));
				return;
			}
			
			var dt = Settings.Default.SendTracksLastSuccess;
			// Any stamp before 2008 counts as never sent, including the default DateTime of year 1
			// when no send has ever succeeded.
			if (dt.Year < 2008)
				lblSentDate.Text = GlobalResources.GPSTracksControl_Last_Sent_Never;
			else
				lblSentDate.Text =
					dt.ToString(GlobalResources.GPSTracksControl_Date_Format);

		}


        private void LoadGPSTracks()
        {
            try
            {
                // Clear detaches each item's CheckedChanged handler before removing it, so
                // discarded items no longer drive the button states.
                this.Clear(this.contentListGPSTracks);

                // The list is rebuilt from the device's current collection on each load.
                var device = CoordinatorContent.Instance.SelectedDevice;
                // The cast forces a reference comparison and bypasses any == overload on the
                // device type. With no device the list stays empty and the send button keeps its
                // previous state.
                if ((object)device != null)
                {
                    // An empty collection shows the list's no-content message instead of rows.
                    if (device.GPSTracksCollection.Count == 0)
                    {
                        this.contentListGPSTracks.ShowNoContentMessage();
                        btnSendTracks.Enabled = false;
                    }
                    else
                    {
                        // ToArray enumerates a copy, so changes to the device collection during
                        // the loop can't break the enumeration.
                        foreach (var data in device.GPSTracksCollection.ToArray())
                        {
                            var tci = new ContentItemControl(data);
                            this.contentListGPSTracks.Items.Add(tci);
                            // The handler is attached after Add, and Clear detaches it again on
                            // the next reload.
                            tci.CheckedChanged += this.ci_CheckedChanged;
                        }

                        // Send is enabled whenever at least one track is listed, whether or not
                        // any is checked.
                        btnSendTracks.Enabled = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, which can leave the list partly filled.
                Common.LogErrorMessage(e);
            }
        }

		/// <summary>
		/// Example: with _checkState false, a click passes true, every item is checked and the
		/// button reads Unselect All; the next click reverses both.
		/// </summary>
		private void _setAllCheckstate(Boolean isChecked, ContentListControl contentlist)
		{
			foreach (ContentItemControl item in contentlist.Items)
				item.Checked = isChecked;
			// _checkState changes only here. Checking items one by one doesn't update it, so the
			// button text reflects only the last Select All click.
			_checkState = isChecked;
			this.btnSelectAllGPS.Text = _checkState ? GlobalResources.GPSTracksControl_Unselect_All : GlobalResources.GPSTracksControl_Select_All;
		}


        /// <summary>
        /// Only the checked items are passed on, together with the content type, for example
        /// "GPSTrack". The list itself is not changed here.
        /// </summary>
        private void _deleteSelected(ContentListControl contentlist, String type)
		{
			this.Cursor = Cursors.WaitCursor;

			// The selection is copied into a new list before the delete is requested.
			var items = new List<ContentData>(contentlist.SelectedItems.ToContentDataList());
			CoordinatorContent.Instance.DeleteCopilotContent(items, type);

			this.Cursor = Cursors.Default;
		}

		#endregion Private Methods

		#region EventHandlers

		private void _setSendTracksCheckbox()
		{
			if (Settings.Default.SendTracksOnConnect)
				this.chkAutoSend.Checked = true;
			else
				this.chkAutoSend.Checked = false;

			// The handler is attached only after the initial value is set, so loading the saved
			// setting into the box doesn't fire chkAutoSend_CheckedChanged and write it straight
			// back.
			this.chkAutoSend.CheckedChanged += this.chkAutoSend_CheckedChanged;
		}

		/// <summary>
		/// Convert and Delete act on the checked items, so both are enabled only while at least one
		/// is checked.
		/// </summary>
		private void ci_CheckedChanged(object sender, ContentItemCheckedEventArgs e)
		{
			this.btnConvertGPStoKML.Enabled =
				this.btnDeleteGPS.Enabled =
				this.contentListGPSTracks.SelectedItems.Count > 0;
		}

		private void content_ItemAdded(object sender, EventArgs e)
		{
			this.btnSelectAllGPS.Enabled = this.contentListGPSTracks.Items.Count > 0;
        }

		/// <summary>
		/// Both counts are checked again because a removed item may have been the only one, or the
		/// only checked one.
		/// </summary>
		private void content_ItemRemoved(object sender, EventArgs e)
		{
			this.btnSelectAllGPS.Enabled = this.contentListGPSTracks.Items.Count > 0;
            this.btnDeleteGPS.Enabled =
				this.btnConvertGPStoKML.Enabled =
				this.contentListGPSTracks.SelectedItems.Count > 0;
		}

		/// <summary>
		/// Runs only after the constructor has attached it, so only user changes and ToggleAutoSend
		/// calls reach here.
		/// </summary>
		private void chkAutoSend_CheckedChanged(Object sender, EventArgs e)
		{
			Settings.Default.SendTracksOnConnect = this.chkAutoSend.Checked;
		}

		private void btnSelectAllGPS_Click(Object sender, EventArgs e)
		{
			this._setAllCheckstate(!_checkState, contentListGPSTracks);
		}

		private void btnDeleteGPS_Click(Object sender, EventArgs e)
		{
			this._deleteSelected(contentListGPSTracks, "GPSTrack");
		}

		/// <summary>
		/// Exports the checked tracks. The folder dialog opens in My Documents, and the chosen path
		/// is trimmed before use.
		/// </summary>
		private void btnConvertGPStoKML_Click(Object sender, EventArgs e)
		{
			string selectedpath;

			using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
			{
				folderBrowserDialog.Description = GlobalResources.GPSTracksControl_Choose_Location;
				folderBrowserDialog.SelectedPath = Common.MyDocumentsFolder;


				// A cancelled dialog exports nothing.
				if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
					return;

				selectedpath = folderBrowserDialog.SelectedPath.Trim();
			}

			// The checked items are read after the dialog closes, so they are the ones checked at
			// that moment.
			Builder.Instance.GPSTrackSharing.GPSTrackToKml(this.contentListGPSTracks.SelectedItems.ToContentDataList(), selectedpath);
		}

		private void lnkWhySendTracks_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var msg = GlobalResources.GPSTracksControl_Send_Tracks_Msg;
            // The tip is anchored at the link's horizontal centre, 27 pixels below its top.
            _linkTip.Show(String.Empty, this.lnkWhySendTracks, lnkWhySendTracks.Width / 2, 27);
			_linkTip.Show(msg, this.lnkWhySendTracks, (lnkWhySendTracks.Width / 2),27);
        }

		private void lnkWhySendTracks_MouseLeave(object sender, EventArgs e)
		{
			_linkTip.Hide(this.lnkWhySendTracks);
		}

		private void pbxHelpGPSTracks_Click(object sender, EventArgs e)
		{
			// The string is the help topic opened by the main form.
			Builder.Instance.FormMain.ShowHelpFile("GPS Tracks");
		}

		private void btnSendTracks_Click(object sender, EventArgs e)
		{
			// Sends through the coordinator; the upload result comes back through
			// TrackUploader_UploadEnded.
			CoordinatorContent.Instance.SendGPSTracks();
		}

		/// <summary>
		/// Public so that it can be attached to the uploader's completion event from outside. The
		/// type checks need the exact types GPSTracksUploader and RunWorkerCompletedEventArgs, so
		/// subclasses are not stamped.
		/// </summary>
		public void TrackUploader_UploadEnded(Object sender, EventArgs e)
		{
			// decouple with the handler until a more elegant rework of upload progress events and
			// this set timestamp piece.
			if (sender != null && sender.GetType() == typeof(GPSTracksUploader) && e.GetType() == typeof(RunWorkerCompletedEventArgs))
			{
				Boolean result = false;
				// The time is stamped only when the worker's result reads as true; a false or
				// unparseable result leaves the stored date unchanged.
				var completedArgs = (RunWorkerCompletedEventArgs)e;
				// Example: a Result of the boolean true gives "True", TryParse succeeds, and the
				// time is stamped. A Result of "yes" fails to parse, and an Error or a
				// cancellation skips the stamp.
				if (completedArgs.Error == null && !completedArgs.Cancelled && completedArgs.Result != null
					&& Boolean.TryParse(completedArgs.Result.ToString(), out result))
				{
					if (result)
					{
						Settings.Default.SendTracksLastSuccess = DateTime.Now;
					}
				}

			}
						
			//Always set fresh, outside of sucess event
			_setTracksLastSent();
		
		}
		private void pbxHelpGPSTracks_MouseEnter(object sender, EventArgs e)
		{
			// Sets the cursor of the whole control while the pointer is over the help icon;
			// MouseLeave restores it.
			this.Cursor = Cursors.Hand;
		}

		private void pbxHelpGPSTracks_MouseLeave(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

    #endregion
		private void GPSTracksControl_Load(object sender, EventArgs e)
		{
			// This replaces the "never" text set in the constructor with the saved last-success
			// date.
			_setTracksLastSent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components holds ttKML.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Positions, texts and sizes come from the resource file through ApplyResources. Click
		/// handlers are wired here, while the list events and the checkbox handler are wired in the
		/// constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPSTracksControl));
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblMarketingText = new System.Windows.Forms.Label();
			this.chkAutoSend = new System.Windows.Forms.CheckBox();
			this.lnkWhySendTracks = new System.Windows.Forms.LinkLabel();
			this.pnlContainer = new System.Windows.Forms.Panel();
			this.lblLastSent = new System.Windows.Forms.Label();
			this.lblSentDate = new System.Windows.Forms.Label();
			this.contentListGPSTracks = new ContentListControl();
			this.btnSelectAllGPS = new ELTADOR.Controls.HoverButton();
			this.btnDeleteGPS = new ELTADOR.Controls.HoverButton();
			this.btnSendTracks = new ELTADOR.Controls.HoverButton();
			this.btnConvertGPStoKML = new ELTADOR.Controls.HoverButton();
			this.pbxTitle = new System.Windows.Forms.PictureBox();
			this.pbxHelpGPSTracks = new System.Windows.Forms.PictureBox();
			this.ttKML = new System.Windows.Forms.ToolTip(this.components);
			this.pnlContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxHelpGPSTracks)).BeginInit();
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
			this.lblMarketingText.MaximumSize = new System.Drawing.Size(500, 0);
			this.lblMarketingText.Name = "lblMarketingText";
			// 
			// chkAutoSend
			// 
			this.chkAutoSend.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.chkAutoSend, "chkAutoSend");
			this.chkAutoSend.MinimumSize = new System.Drawing.Size(383, 26);
			this.chkAutoSend.Name = "chkAutoSend";
			this.chkAutoSend.UseVisualStyleBackColor = false;
			// 
			// lnkWhySendTracks
			// 
			resources.ApplyResources(this.lnkWhySendTracks, "lnkWhySendTracks");
			this.lnkWhySendTracks.LinkColor = System.Drawing.Color.FromArgb(160, 10, 10);
			this.lnkWhySendTracks.Name = "lnkWhySendTracks";
			this.lnkWhySendTracks.TabStop = true;
			this.lnkWhySendTracks.VisitedLinkColor = System.Drawing.Color.Blue;
			this.lnkWhySendTracks.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWhySendTracks_LinkClicked);
			// 
			// pnlContainer
			// 
			this.pnlContainer.BackColor = System.Drawing.Color.Transparent;
			this.pnlContainer.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.MainContainer_BG;
			this.pnlContainer.Controls.Add(this.lblLastSent);
			this.pnlContainer.Controls.Add(this.lblSentDate);
			this.pnlContainer.Controls.Add(this.contentListGPSTracks);
			this.pnlContainer.Controls.Add(this.btnSelectAllGPS);
			this.pnlContainer.Controls.Add(this.btnDeleteGPS);
			this.pnlContainer.Controls.Add(this.btnSendTracks);
			this.pnlContainer.Controls.Add(this.chkAutoSend);
			this.pnlContainer.Controls.Add(this.btnConvertGPStoKML);
			this.pnlContainer.Controls.Add(this.lnkWhySendTracks);
			this.pnlContainer.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.pnlContainer, "pnlContainer");
			this.pnlContainer.Name = "pnlContainer";
			// 
			// lblLastSent
			// 
			resources.ApplyResources(this.lblLastSent, "lblLastSent");
			this.lblLastSent.Name = "lblLastSent";
			// 
			// lblSentDate
			// 
			resources.ApplyResources(this.lblSentDate, "lblSentDate");
			this.lblSentDate.Name = "lblSentDate";
			// 
			// contentListGPSTracks
			// 
			resources.ApplyResources(this.contentListGPSTracks, "contentListGPSTracks");
			this.contentListGPSTracks.MinimumSize = new System.Drawing.Size(466, 4);
			this.contentListGPSTracks.Name = "contentListGPSTracks";
			this.contentListGPSTracks.NameHeaderText = "Name";
			this.contentListGPSTracks.SelectHeaderText = "Select";
			this.contentListGPSTracks.SizeHeaderText = "Size";
			this.contentListGPSTracks.TypeHeaderText = "Type";
			resources.ApplyResources(this.contentListGPSTracks, "contentListGPSTracks");
			this.contentListGPSTracks.MinimumSize = new System.Drawing.Size(466, 4);
			this.contentListGPSTracks.Name = "contentListGPSTracks";
			this.contentListGPSTracks.NameHeaderText = "Name";
			this.contentListGPSTracks.SelectHeaderText = "Select";
			this.contentListGPSTracks.SizeHeaderText = "Size";
			this.contentListGPSTracks.TypeHeaderText = "Type";
			// 
			// btnSelectAllGPS
			// 
			this.btnSelectAllGPS.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
			resources.ApplyResources(this.btnSelectAllGPS, "btnSelectAllGPS");
			this.btnSelectAllGPS.BorderColor = System.Drawing.Color.Black;
			this.btnSelectAllGPS.CurrentButton = false;
			this.btnSelectAllGPS.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
			this.btnSelectAllGPS.CurrentTextColor = System.Drawing.Color.Black;
			this.btnSelectAllGPS.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
			this.btnSelectAllGPS.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled;
			this.btnSelectAllGPS.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnSelectAllGPS.FlatAppearance.BorderSize = 0;
			this.btnSelectAllGPS.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnSelectAllGPS.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnSelectAllGPS.ForeColor = System.Drawing.Color.White;
			this.btnSelectAllGPS.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
			this.btnSelectAllGPS.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
			this.btnSelectAllGPS.HoverTextColor = System.Drawing.Color.White;
			this.btnSelectAllGPS.Name = "btnSelectAllGPS";
			this.btnSelectAllGPS.ShowBorder = false;
			this.btnSelectAllGPS.TileBackground = false;
			this.btnSelectAllGPS.UseVisualStyleBackColor = true;
			this.btnSelectAllGPS.Click += new System.EventHandler(this.btnSelectAllGPS_Click);
			// 
			// btnDeleteGPS
			// 
			this.btnDeleteGPS.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
			resources.ApplyResources(this.btnDeleteGPS, "btnDeleteGPS");
			this.btnDeleteGPS.BorderColor = System.Drawing.Color.Black;
			this.btnDeleteGPS.CurrentButton = false;
			this.btnDeleteGPS.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
			this.btnDeleteGPS.CurrentTextColor = System.Drawing.Color.Black;
			this.btnDeleteGPS.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
			this.btnDeleteGPS.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled;
			this.btnDeleteGPS.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnDeleteGPS.FlatAppearance.BorderSize = 0;
			this.btnDeleteGPS.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnDeleteGPS.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnDeleteGPS.ForeColor = System.Drawing.Color.White;
			this.btnDeleteGPS.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
			this.btnDeleteGPS.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
			this.btnDeleteGPS.HoverTextColor = System.Drawing.Color.White;
			this.btnDeleteGPS.Name = "btnDeleteGPS";
			this.btnDeleteGPS.ShowBorder = false;
			this.btnDeleteGPS.TileBackground = false;
			this.btnDeleteGPS.UseVisualStyleBackColor = true;
			this.btnDeleteGPS.Click += new System.EventHandler(this.btnDeleteGPS_Click);
			// 
			// btnSendTracks
			// 
			this.btnSendTracks.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
			resources.ApplyResources(this.btnSendTracks, "btnSendTracks");
			this.btnSendTracks.BorderColor = System.Drawing.Color.Black;
			this.btnSendTracks.CurrentButton = false;
			this.btnSendTracks.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
			this.btnSendTracks.CurrentTextColor = System.Drawing.Color.Black;
			this.btnSendTracks.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
			this.btnSendTracks.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled;
			this.btnSendTracks.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnSendTracks.FlatAppearance.BorderSize = 0;
			this.btnSendTracks.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnSendTracks.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnSendTracks.ForeColor = System.Drawing.Color.White;
			this.btnSendTracks.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
			this.btnSendTracks.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
			this.btnSendTracks.HoverTextColor = System.Drawing.Color.White;
			this.btnSendTracks.Name = "btnSendTracks";
			this.btnSendTracks.ShowBorder = false;
			this.btnSendTracks.TileBackground = false;
			this.btnSendTracks.UseVisualStyleBackColor = true;
			this.btnSendTracks.Click += new System.EventHandler(this.btnSendTracks_Click);
			// 
			// btnConvertGPStoKML
			// 
			this.btnConvertGPStoKML.BackColor = System.Drawing.Color.Transparent;
			this.btnConvertGPStoKML.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
			resources.ApplyResources(this.btnConvertGPStoKML, "btnConvertGPStoKML");
			this.btnConvertGPStoKML.BorderColor = System.Drawing.Color.FromArgb(125, 127, 148);
			this.btnConvertGPStoKML.CurrentButton = false;
			this.btnConvertGPStoKML.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
			this.btnConvertGPStoKML.CurrentTextColor = System.Drawing.Color.Black;
			this.btnConvertGPStoKML.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
			this.btnConvertGPStoKML.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled;
			this.btnConvertGPStoKML.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(125, 127, 148);
			this.btnConvertGPStoKML.FlatAppearance.BorderSize = 0;
			this.btnConvertGPStoKML.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnConvertGPStoKML.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnConvertGPStoKML.ForeColor = System.Drawing.Color.White;
			this.btnConvertGPStoKML.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
			this.btnConvertGPStoKML.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
			this.btnConvertGPStoKML.HoverTextColor = System.Drawing.Color.White;
			this.btnConvertGPStoKML.Name = "btnConvertGPStoKML";
			this.btnConvertGPStoKML.ShowBorder = false;
			this.btnConvertGPStoKML.TileBackground = false;
			this.ttKML.SetToolTip(this.btnConvertGPStoKML, resources.GetString("btnConvertGPStoKML.ToolTip"));
			this.btnConvertGPStoKML.UseVisualStyleBackColor = true;
			this.btnConvertGPStoKML.Click += new System.EventHandler(this.btnConvertGPStoKML_Click);
			// 
			// pbxTitle
			// 
			this.pbxTitle.ErrorImage = null;
			this.pbxTitle.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.title_icon_gpsTracks;
			resources.ApplyResources(this.pbxTitle, "pbxTitle");
			this.pbxTitle.InitialImage = null;
			this.pbxTitle.Name = "pbxTitle";
			this.pbxTitle.TabStop = false;
			// 
			// pbxHelpGPSTracks
			// 
			this.pbxHelpGPSTracks.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.help;
			resources.ApplyResources(this.pbxHelpGPSTracks, "pbxHelpGPSTracks");
			this.pbxHelpGPSTracks.Name = "pbxHelpGPSTracks";
			this.pbxHelpGPSTracks.TabStop = false;
			this.pbxHelpGPSTracks.MouseLeave += new System.EventHandler(this.pbxHelpGPSTracks_MouseLeave);
			this.pbxHelpGPSTracks.Click += new System.EventHandler(this.pbxHelpGPSTracks_Click);
			this.pbxHelpGPSTracks.MouseEnter += new System.EventHandler(this.pbxHelpGPSTracks_MouseEnter);
			// 
			// GPSTracksControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.pbxTitle);
			this.Controls.Add(this.pnlContainer);
			this.Controls.Add(this.pbxHelpGPSTracks);
			this.Controls.Add(this.lblMarketingText);
			this.Controls.Add(this.lblTitle);
			this.Name = "GPSTracksControl";
			this.Load += new System.EventHandler(this.GPSTracksControl_Load);
			this.pnlContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbxTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxHelpGPSTracks)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
