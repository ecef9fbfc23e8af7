/*
 * A clickable breadcrumb step made of a text label and an arrow label in a flow panel. The Current
 * flag switches the text between black with no arrow and dark red with an arrow. The hover
 * handlers show a hand cursor only on steps that are not current. Clicks on the label or the panel
 * are re-raised as this control's own Click event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ELTADOR.Controls
{
	public class BreadcrumbStep : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblStep;
		private System.Windows.Forms.FlowLayoutPanel pnlHolder;
		private System.Windows.Forms.Label lblArrow;

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BreadcrumbStep));
            this.lblStep = new System.Windows.Forms.Label();
            this.pnlHolder = new System.Windows.Forms.FlowLayoutPanel();
            this.lblArrow = new System.Windows.Forms.Label();
            this.pnlHolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStep
            // 
            resources.ApplyResources(this.lblStep, "lblStep");
            this.lblStep.Name = "lblStep";
            this.lblStep.MouseLeave += new System.EventHandler(this._mouseLeave);
            this.lblStep.Click += new System.EventHandler(this._raiseClick);
            this.lblStep.MouseEnter += new System.EventHandler(this._mouseOver);
            // 
            // pnlHolder
            // 
            resources.ApplyResources(this.pnlHolder, "pnlHolder");
            this.pnlHolder.Controls.Add(this.lblStep);
            this.pnlHolder.Controls.Add(this.lblArrow);
            this.pnlHolder.Name = "pnlHolder";
            this.pnlHolder.MouseLeave += new System.EventHandler(this._mouseLeave);
            this.pnlHolder.Click += new System.EventHandler(this._raiseClick);
            this.pnlHolder.MouseEnter += new System.EventHandler(this._mouseOver);
            // 
            // lblArrow
            // 
            resources.ApplyResources(this.lblArrow, "lblArrow");
            this.lblArrow.ForeColor = Color.Black;
            this.lblArrow.Name = "lblArrow";
            // 
            // BreadcrumbStep
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlHolder);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Name = "BreadcrumbStep";
            this.MouseLeave += new System.EventHandler(this._mouseLeave);
            this.MouseEnter += new System.EventHandler(this._mouseOver);
            this.pnlHolder.ResumeLayout(false);
            this.pnlHolder.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected bool _current = false;
		public bool Current
		{
			get
			{
				return _current;
			}
			set
			{
				this._current = value;
				// Both branches reset the cursor, so a step made current while the mouse is over
				// it loses the hand at once.
				if(this._current == true)
				{
					this.Cursor = Cursors.Default;
					this.lblStep.ForeColor = Color.Black;
                    this.lblArrow.Visible = false;
				}
				else
				{
					this.Cursor = Cursors.Default;
					this.lblStep.ForeColor = Color.FromArgb(175,0,0);
                    this.lblArrow.Visible = true;
				}
			}
		}

		public string DisplayText
		{
			get
			{
				return lblStep.Text;
			}
			set
			{
				// A null value throws here, since Trim is called on it.
				lblStep.Text = value.Trim();
			}
		}

		private object _metadata = null;
		public object Metadata
		{
			get
			{
				return _metadata;
			}
			set
			{
				_metadata = value;
			}
		}

		//--> Constructors
		public BreadcrumbStep()
		{
			InitializeComponent();
		}

        public BreadcrumbStep(string text, object metadata)
		{
			InitializeComponent();
			DisplayText = text;
			Metadata = metadata;
		}

		private void _mouseOver(object sender, EventArgs e)
		{
			if(this._current == false)
			{
				this.Cursor = Cursors.Hand;
			}
		}

		private void _mouseLeave(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		//--> Events

		EventHandler _Click;
		/// <summary>
		/// Hides the base Click. Subscribers get only clicks routed from the label and the panel,
		/// with this control as sender and empty arguments.
		/// </summary>
		public new event EventHandler Click
		{
			add
			{
				_Click += value;
			}
			remove
			{
				_Click -= value;
			}
		}

		private void _raiseClick(object sender, EventArgs e)
		{
			if(_Click != null)
			{
				_Click(this,EventArgs.Empty);
			}
		}
	}
}
