/*
 * Provides a panel where the user picks a POI file (CSV, OV2 or EZP) and, optionally, a PNG icon,
 * then imports them into the selected device's custom POI folder through a CustomPOIImport helper.
 * Choosing a POI file enables the icon and import controls. The import click picks a helper
 * overload depending on whether an icon path was entered. The helper's start and end events are
 * re-raised from this control. At the end, the helper's result message is shown on the UI thread,
 * and a successful import resets the panel to its starting state.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using ELTADOR.CoPilot.Central.Forms;
using ELTADOR.Business;
using ELTADOR.CoPilot.Central.Business;

namespace ELTADOR.CoPilot.Central.Controls
{
	/// <summary>
	/// Lets the user import custom POIs to the selected device.
	/// </summary>
	public class POIImportControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Label lblImport;
		private Label lblImportSelect;
		private Label lblImageSelect;
		private TextBox txtPOIFile;
		private TextBox txtImageFile;
		private Label lblStatus;
		private Button btnBrowseFile;
		private Button btnBrowseImage;
		private ELTADOR.Controls.HoverButton btnImport;
		
		/// <summary>
		/// Created in the constructor and disposed with the control. Its Success and ResultMessage
		/// are read only after it raises TransferEnded.
		/// </summary>
		private CustomPOIImport _customPOIImport;

		// throw transfer notifications
		public event EventHandler TransferStarted;
		public event EventHandler TransferEnded;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				if(_customPOIImport != null)
					_customPOIImport.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POIImportControl));
            this.lblImport = new System.Windows.Forms.Label();
            this.lblImportSelect = new System.Windows.Forms.Label();
            this.lblImageSelect = new System.Windows.Forms.Label();
            this.txtPOIFile = new System.Windows.Forms.TextBox();
            this.txtImageFile = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnImport = new ELTADOR.Controls.HoverButton();
            this.btnBrowseImage = new System.Windows.Forms.Button();
            this.btnBrowseFile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblImport
            // 
            resources.ApplyResources(this.lblImport, "lblImport");
            this.lblImport.Name = "lblImport";
            // 
            // lblImportSelect
            // 
            resources.ApplyResources(this.lblImportSelect, "lblImportSelect");
            this.lblImportSelect.Name = "lblImportSelect";
            // 
            // lblImageSelect
            // 
            resources.ApplyResources(this.lblImageSelect, "lblImageSelect");
            this.lblImageSelect.Name = "lblImageSelect";
            // 
            // txtPOIFile
            // 
            resources.ApplyResources(this.txtPOIFile, "txtPOIFile");
            this.txtPOIFile.Name = "txtPOIFile";
            // 
            // txtImageFile
            // 
            resources.ApplyResources(this.txtImageFile, "txtImageFile");
            this.txtImageFile.Name = "txtImageFile";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // btnImport
            // 
            this.btnImport.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.BorderColor = System.Drawing.Color.Black;
            this.btnImport.CurrentButton = false;
            this.btnImport.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnImport.CurrentTextColor = System.Drawing.Color.Black;
            this.btnImport.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnImport.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnImport.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnImport.FlatAppearance.BorderSize = 0;
            this.btnImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnImport.ForeColor = System.Drawing.Color.White;
            this.btnImport.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(8)))), ((int)(((byte)(3)))));
            this.btnImport.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnImport.HoverTextColor = System.Drawing.Color.White;
            this.btnImport.Name = "btnImport";
            this.btnImport.ShowBorder = false;
            this.btnImport.TileBackground = false;
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnBrowseImage
            // 
            resources.ApplyResources(this.btnBrowseImage, "btnBrowseImage");
            this.btnBrowseImage.Name = "btnBrowseImage";
            this.btnBrowseImage.UseVisualStyleBackColor = true;
            this.btnBrowseImage.Click += new System.EventHandler(this.btnBrowseImage_Click);
            // 
            // btnBrowseFile
            // 
            resources.ApplyResources(this.btnBrowseFile, "btnBrowseFile");
            this.btnBrowseFile.Name = "btnBrowseFile";
            this.btnBrowseFile.UseVisualStyleBackColor = true;
            this.btnBrowseFile.Click += new System.EventHandler(this.btnBrowseFile_Click);
            // 
            // POIImportControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnBrowseImage);
            this.Controls.Add(this.btnBrowseFile);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtImageFile);
            this.Controls.Add(this.txtPOIFile);
            this.Controls.Add(this.lblImageSelect);
            this.Controls.Add(this.lblImportSelect);
            this.Controls.Add(this.lblImport);
            this.Name = "POIImportControl";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public POIImportControl()
		{
			InitializeComponent();
			lblStatus.Text = GlobalResources.POIImportcontrol_Msg_General + " " + GlobalResources.POIImportcontrol_Msg_Help;
			// Icon selection and import stay disabled until btnBrowseFile_Click accepts a POI
			// file.
			_toggleImportControls(false);

			// import handler
			_customPOIImport = new CustomPOIImport();
			_customPOIImport.TransferStarted += new EventHandler(_customPOIImport_TransferStarted);
			_customPOIImport.TransferEnded += new EventHandler(_customPOIImport_TransferEnded);
		}

		//////////////////// private helper functions ////////////////////

		private void _toggleImportControls(bool enabled)
		{
			// The POI file label, box and browse button are not toggled, so a POI file can still
			// be chosen while the rest is disabled.
			lblImageSelect.Enabled = txtImageFile.Enabled = btnBrowseImage.Enabled = btnImport.Enabled = enabled;
		}

		private void _consumeTransferEnded(object sender, EventArgs e) 
		{
			// When the end event arrives on a non-UI thread, this method is queued again on the UI
			// thread, so the else branch only runs where controls may be touched.
			if(this.InvokeRequired) 
			{
				BeginInvoke(new MethodInvoker(delegate() 
				{
					_consumeTransferEnded(sender, e);
				}));
			} 
			else 
			{
				// did we successfully import?
				bool success = _customPOIImport.Success;
				string msg = _customPOIImport.ResultMessage;

				if(success)
				{
					DialogForm.Show(msg, MessageBoxButtons.OK);
			
					// reset controls
					_toggleImportControls(false);
					lblStatus.Text = GlobalResources.POIImportcontrol_Msg_General + " " + GlobalResources.POIImportcontrol_Msg_Help;
					// Clearing both paths returns the panel to the constructor's state. On failure
					// the paths are kept, so the user can retry.
					txtImageFile.Text = txtPOIFile.Text = "";
				}
				else
				{
					DialogForm.Show(msg, MessageBoxButtons.OK);
				}
			}
		}

		private void btnBrowseFile_Click(object sender, System.EventArgs e)
		{
			// choose csv/ov2/ezp file
			string strFileName;
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Filter = "CSV files (*.csv)|*.csv|OV2 files (*.ov2)|*.ov2|EZP files (*.ezp)|*.ezp";
				openFileDialog.ShowDialog();
				strFileName = openFileDialog.FileName.Trim();
				// A cancelled dialog leaves FileName empty, so the current selection and status
				// are left unchanged.
				if(strFileName.Length == 0) { return; }
			}

			txtPOIFile.Text = strFileName;
			_toggleImportControls(true);
			lblStatus.Text = GlobalResources.POIImportcontrol_Msg_Icon + " " + GlobalResources.POIImportcontrol_Msg_Help + "\n\n" + GlobalResources.POIImportcontrol_Msg_Import;
   		}

		private void btnBrowseImage_Click(object sender, System.EventArgs e)
		{
			// select png
			string strFileName;
			using (OpenFileDialog  openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Filter = "PNG files (*.png)|*.png";
				openFileDialog.ShowDialog();
				strFileName = openFileDialog.FileName.Trim();
				if(strFileName.Length == 0) { return; }
			}

			txtImageFile.Text = strFileName;
			lblStatus.Text = GlobalResources.POIImportcontrol_Msg_Import;
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			string poiPath = txtPOIFile.Text.Trim();
			string imageFile = txtImageFile.Text.Trim();

			string destPath = CoordinatorContent.Instance.SelectedDevice.GetContentBasePath(ProductType.CustomPOI);

			// An empty icon box selects the overload that takes no icon.
			if(imageFile.Length > 0)
			{
				_customPOIImport.ImportCustomPOIs(poiPath, imageFile, destPath);
			}
			else
			{
				_customPOIImport.ImportCustomPOIs(poiPath, destPath);
			}
		}

		// SOURCE: custom poi import

		private void _customPOIImport_TransferStarted(object sender, System.EventArgs e)
		{
			OnTransferStarted(e);
		}

		private void _customPOIImport_TransferEnded(object sender, System.EventArgs e)
		{
			// Outside subscribers are notified before any marshalling, so they run on whichever
			// thread the helper raised the event on.
			OnTransferEnded(e);
			_consumeTransferEnded(sender, e);
		}

		//////////////////// event functions ////////////////////

		private void OnTransferStarted(EventArgs e)
		{
			// With no subscribers the delegate is null, and the event is simply skipped.
			if ( TransferStarted != null )
				TransferStarted( this, e );
		}

		private void OnTransferEnded(EventArgs e)
		{
			if ( TransferEnded != null )
				TransferEnded( this, e );
		}
	}
}
