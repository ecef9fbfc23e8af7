using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ELTADOR.CoPilot.Central.Forms
{
	public class SplashForm : Form
	{
		private IContainer components;

		private Timer tmrDots;

		private Label lblLoading;

		private Label lblDots;

		/// <summary>
		/// Count the next tick will show; starting at 1 means the first tick, one second after
		/// Load, shows a single dot.
		/// </summary>
		private int _nextDotCount = 1;

		public SplashForm()
		{
			this.InitializeComponent();
			this.tmrDots.Interval = 1000;
		}

		private void SplashForm_Load(object sender, EventArgs e)
		{
			// The timer starts only on Load, so the dots advance only from the moment the form is
			// about to be shown.
			this.tmrDots.Start();
		}

		/// <summary>
		/// Stops the timer so no tick changes the label while the form closes.
		/// </summary>
		private void SplashForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.tmrDots.Stop();
		}

		/// <summary>
		/// Shows one to four dots and then starts over; _nextDotCount holds the count for the next
		/// tick. At the 1000 ms interval a full cycle takes four seconds.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			// Only this method writes the field, and it keeps it between 1 and 4, so one case
			// always matches.
			switch (this._nextDotCount)
			{
			case 1:
				this.lblDots.Text = ".";
				this._nextDotCount++;
				break;
			case 2:
				this.lblDots.Text = "..";
				this._nextDotCount++;
				break;
			case 3:
				this.lblDots.Text = "...";
				this._nextDotCount++;
				break;
			case 4:
				this.lblDots.Text = "....";
				this._nextDotCount = 1;
				break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The container owns tmrDots, so disposing it also releases the timer.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// BackColor equals TransparencyKey, so any pixels of that gray are drawn see-through and
		/// the borderless form takes the shape of the splash image.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SplashForm));
			this.tmrDots = new Timer(this.components);
			this.lblLoading = new Label();
			this.lblDots = new Label();
			this.SuspendLayout();
			// 
			// tmrDots
			// 
			this.tmrDots.Interval = 1000;
			this.tmrDots.Tick += new EventHandler(this.timer1_Tick);
			// 
			// lblLoading
			// 
			resources.ApplyResources(this.lblLoading, "lblLoading");
			this.lblLoading.BackColor = Color.Transparent;
			this.lblLoading.ForeColor = Color.FromArgb(149, 18, 18);
			this.lblLoading.MinimumSize = new Size(96, 0);
			this.lblLoading.Name = "lblLoading";
			// 
			// lblDots
			// 
			resources.ApplyResources(this.lblDots, "lblDots");
			this.lblDots.BackColor = Color.Transparent;
			this.lblDots.ForeColor = Color.FromArgb(149, 18, 18);
			this.lblDots.Name = "lblDots";
			// 
			// SplashForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.FromArgb(191, 191, 191);
			this.BackgroundImage = Properties.Resources.splash;
			this.ControlBox = false;
			this.Controls.Add(this.lblLoading);
			this.Controls.Add(this.lblDots);
			this.ForeColor = Color.Black;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "SplashForm";
			this.TransparencyKey = Color.FromArgb(191, 191, 191);
			this.Load += new EventHandler(this.SplashForm_Load);
			this.FormClosing += new FormClosingEventHandler(this.SplashForm_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
