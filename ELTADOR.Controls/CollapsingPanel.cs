/*
 * A panel whose header toggles the body between a full height and the header's height with an
 * accelerating timer animation. A header click calls _collapsePanel, which picks the direction
 * from PanelState, sets PanelDrawState and starts tmrAnimate. Each tick resizes the panel until
 * the target is passed, then sets PanelState, which recolours the header and raises the settled
 * events. PanelDrawState marks the moving phase and raises Expanding or Collapsing on entry;
 * PanelState changes only when a move ends or when it is written directly. Child visibility is
 * recorded before a move and rechecked after each step.
 */
namespace ELTADOR.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections;
    using System.Runtime.CompilerServices;


    /// <summary>
    /// A panel that can be collapsed or expanded by the user by clicking its header.
    /// The header shows a title and a description and changes its colours and
    /// background image with the state of the panel.
    /// </summary>
    public class CollapsingPanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Backing delegates for the custom events; each is invoked only by its matching On method
        /// below.
        /// </summary>
        private System.EventHandler _panelExpandedListeners;
        private System.EventHandler _panelExpandingListeners;
        private System.EventHandler _panelCollapsedListeners;
        private System.EventHandler _panelCollapsingListeners;
        private System.EventHandler _panelStateChangeListeners;
        private System.EventHandler _panelClickedToCollapse;
        /// <summary>
        /// Only Top is read. It holds the header height captured in the constructor and is both the
        /// collapse limit and the visibility threshold for children.
        /// </summary>
        private System.Drawing.Rectangle _collapsingPanelRect = new System.Drawing.Rectangle(0, 0, 0, 0);

        /// <summary>
        /// Target height for expanding. It starts at 100 and only grows, through the Size setter;
        /// assigning Height directly does not update it.
        /// </summary>
        private int _expandedHeight = 100;
        /// <summary>
        /// Pixels moved per tick. It is reset to 1 when a move starts and raised by 2 per tick once
        /// the interval has reached 10 ms.
        /// </summary>
        private int _animationHeightAdjustment;
        /// <summary>
        /// Timer interval in milliseconds that each move starts from.
        /// </summary>
        private int _animationRate = 50;
        /// <summary>
        /// Maps each direct child control to its Visible value when the current move started.
        /// </summary>
        private System.Collections.Hashtable _animationVisibility = new System.Collections.Hashtable();
        private CollapsingPanelDrawState _panelDrawState;
        private CollapsingPanelState _panelState;
        private CollapsingPanelType _panelType = CollapsingPanelType.ExpandAndCollapse;

        [Localizable(true)]
        public string HeaderText
        {
            get
            {
                return lblHeader.Text;
            }
            set
            {
                // A null value throws, since Trim is called on it.
                lblHeader.Text = value.Trim();
            }
        }

        [Localizable(true)]
        public string HeaderDescriptionText
        {
            get
            {
                return lblHeaderDescription.Text;
            }
            set
            {
                // Same null rule as HeaderText.
                lblHeaderDescription.Text = value.Trim();
            }
        }



        /// <summary>
        /// These colours and images are applied only by the PanelState setter, so changing them
        /// does not restyle the header until the state changes again.
        /// </summary>
        private System.Drawing.Color _headerBackgroundExpandedColor = System.Drawing.Color.White;
        public Color HeaderBackgroundExpandedColor
        {
            get { return _headerBackgroundExpandedColor; }
            set { _headerBackgroundExpandedColor = value; }
        }
        private System.Drawing.Color _headerBackgroundCollapsedColor = System.Drawing.Color.Transparent;
        public Color HeaderBackgroundCollapsedColor
        {
            get { return _headerBackgroundCollapsedColor; }
            set { _headerBackgroundCollapsedColor = value; }
        }

        private System.Drawing.Color _headerTextExpandedColor = System.Drawing.Color.FromArgb(149, 18, 18);
        public Color HeaderTextExpandedColor
        {
            get { return _headerTextExpandedColor; }
            set { _headerTextExpandedColor = value; }
        }
        private System.Drawing.Color _headerTextCollapsedColor = System.Drawing.Color.Black;
        public Color HeaderTextCollapsedColor
        {
            get { return _headerTextCollapsedColor; }
            set { _headerTextCollapsedColor = value; }
        }

        private System.Drawing.Image _headerBackgroundExpandedImage;
        public Image HeaderBackgroundExpandedImage
        {
            get { return _headerBackgroundExpandedImage; }
            set { _headerBackgroundExpandedImage = value; }
        }
        private System.Drawing.Image _headerBackgroundCollapsedImage;
        public Image HeaderBackgroundCollapsedImage
        {
            get { return _headerBackgroundCollapsedImage; }
            set { _headerBackgroundCollapsedImage = value; }
        }

        /// <summary>
        /// Shown while the left button is held on the header of an expanded panel. When this is
        /// null, MouseUp never raises ClickToCollapse.
        /// </summary>
        private System.Drawing.Image _headerBackgroundMouseDownImage;
        public Image HeaderBackgroundMouseDownImage
        {
            get { return _headerBackgroundMouseDownImage; }
            set { _headerBackgroundMouseDownImage = value; }
        }

        private CollapsingPanelDrawState PanelDrawState
        {
            get { return _panelDrawState; }
            set
            {
                // Events fire only on a real change, so setting the same phase twice, or returning
                // to Normal, raises nothing.
                if (_panelDrawState != value)
                {
                    _panelDrawState = value;
                    if (_panelDrawState == CollapsingPanelDrawState.Expanding)
                    {
                        OnPanelExpanding();
                    }
                    else if (_panelDrawState == CollapsingPanelDrawState.Collapsing)
                    {
                        OnPanelCollapsing();
                    }

                }
            }
        }

        /// <summary>
        /// The current state of the collapsing panel.
        /// </summary>
        /// <remarks>
        /// You can read or write to this property to control the state.  Setting it
        /// to Collapsed shrinks the panel to its header at once.  You can read this
        /// parameter to trigger events in your application as well.
        /// </remarks>
        [
            Description("The state of the CollapsingPanel"),
            DefaultValue(CollapsingPanelState.Expanded),
            Category("Behavior")
        ]
        public CollapsingPanelState PanelState
        {
            get { return _panelState; }
            set
            {
                if (_panelState != value)
                {
                    _panelState = value;

                    // Writing Collapsed jumps straight to the header height, passing through
                    // Collapsing so PanelCollapsing fires unless a collapse animation already set
                    // that phase. When the timer ends a collapse, this branch also snaps the last
                    // few pixels.
                    if (value == CollapsingPanelState.Collapsed)
                    {
                        PanelDrawState = CollapsingPanelDrawState.Collapsing;
                        this.SetHeight(this.pnlHeader.Height);
                        PanelDrawState = CollapsingPanelDrawState.Normal;

                        pnlHeader.BackColor = _headerBackgroundCollapsedColor;
                        lblHeader.ForeColor = _headerTextCollapsedColor;
                        pnlHeader.BackgroundImage = _headerBackgroundCollapsedImage;
                    }
                    else
                    {
                        // Writing Expanded only recolours the header; the height is grown by the
                        // timer, not here.
                        pnlHeader.BackColor = _headerBackgroundExpandedColor;
                        lblHeader.ForeColor = _headerTextExpandedColor;
                        pnlHeader.BackgroundImage = _headerBackgroundExpandedImage;
                    }

                    // Listeners see StateChange first, then Expanded or Collapsed, after the
                    // header already shows the new colours.
                    OnPanelStateChange();
                    if (_panelState == CollapsingPanelState.Expanded)
                    {
                        OnPanelExpanded();
                    }
                    else
                    {
                        OnPanelCollapsed();
                    }
                }
            }
        }

        [Browsable(false)]
        public bool IsActive
        {
            // True while a move is running, whether expanding or collapsing.
            get { return !(PanelDrawState == CollapsingPanelDrawState.Normal); }
        }

        public CollapsingPanelType PanelType
        {
            get
            {
                return _panelType;
            }
            set
            {
                _panelType = value;
            }
        }

        /// <summary>
        /// Retrieves and sets the effective size of this CollapsingPanel.
        /// The largest height set is kept as the expanded height.
        /// </summary>
        public new System.Drawing.Size Size
        {
            get
            {

                return base.Size;
            }
            set
            {
                // For example, setting a height of 240 makes 240 the expand target. A later height
                // of 60 leaves the target at 240, so the panel still expands back to 240.
                if (value.Height > _expandedHeight)
                {
                    _expandedHeight = value.Height;
                }
                base.Size = value;
            }
        }

        public CollapsingPanel()
        {
            //
            // Required for Windows Form Designer Support
            //
            InitializeComponent();

            pnlHeader.Margin = new Padding(0, 0, 0, 0);

            // Captures the header height after the resources have set it; a header resized later
            // is not reflected in this rectangle.
            this._collapsingPanelRect = new Rectangle(
                                                        0,
                                                        pnlHeader.Height,
                                                        this.Width,
                                                        this.Height);
        }

        /// <summary>
        /// Collapses this panel.
        /// </summary>
        public void Collapse()
        {
            // Runs only from the expanded state, in which _collapsePanel starts the downward move.
            if (PanelState == CollapsingPanelState.Expanded)
            {
                PanelState = CollapsingPanelState.Expanded;
                _collapsePanel();
            }
        }

        /// <summary>
        /// Expands this panel.
        /// </summary>
        public void Expand()
        {
            // Runs only from the collapsed state, in which _collapsePanel starts the upward move.
            if (PanelState == CollapsingPanelState.Collapsed)
            {
                PanelState = CollapsingPanelState.Collapsed;
                _collapsePanel();
            }
        }

        // Sets the height of the panel and repaints it.
        protected void SetHeight(int height)
        {
            // Invalidate queues a repaint at the new height.
            this.Height = height;
            this.Invalidate();
        }

        private void btnHeader_Click(
            System.Object sender,
            System.EventArgs e
        )
        {
            // The arguments are checked only when they are mouse arguments. A right or middle
            // click is ignored, and anything else passes.
            System.Windows.Forms.MouseEventArgs mouseArgs = e as System.Windows.Forms.MouseEventArgs;
            if (mouseArgs != null && mouseArgs.Button != MouseButtons.Left)
                return;

            // Any type other than ExpandAndCollapse keeps an expanded panel open, though a
            // collapsed one can still be expanded by clicking.
            if (PanelType != CollapsingPanelType.ExpandAndCollapse && PanelState == CollapsingPanelState.Expanded)
            {
                return;
            }

            _collapsePanel();
        }
        /// <summary>
        /// Both the header panel and its title label feed this handler; the description label does
        /// not.
        /// </summary>
        private void pnlHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (this.PanelState == CollapsingPanelState.Expanded && _headerBackgroundMouseDownImage != null)
            {
                this.pnlHeader.BackgroundImage = _headerBackgroundMouseDownImage;
            }
        }

        private void pnlHeader_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Releasing the left button over an expanded header restores the expanded image and,
            // if collapsing is allowed, raises ClickToCollapse. This event is separate from the
            // animation started by the Click handler.
            if (_headerBackgroundMouseDownImage != null && this.PanelState == CollapsingPanelState.Expanded)
            {
                this.pnlHeader.BackgroundImage = _headerBackgroundExpandedImage;
                if (this.PanelType == CollapsingPanelType.ExpandAndCollapse)
                {
                    OnPanelClickToCollapse();
                }
            }

        }

        private void _collapsePanel()
        {
            // The direction comes from the settled state, which does not change during a move. A
            // second click while collapsing sets Collapsing again, raises no event, and restarts
            // the slow start below.
            switch (PanelState)
            {
                case CollapsingPanelState.Expanded:
                    PanelDrawState = CollapsingPanelDrawState.Collapsing;
                    break;

                case CollapsingPanelState.Collapsed:
                    PanelDrawState = CollapsingPanelDrawState.Expanding;
                    break;
            }

            // Recorded before any resize, so children hidden during the move can be shown again.
            _rememberControlsVisibility();
            // Every move starts at 1 pixel per tick and at the _animationRate interval.
            _animationHeightAdjustment = 1;
            tmrAnimate.Interval = _animationRate;
            tmrAnimate.Enabled = true;
        }

        // Shorten the tmrAnimate interval by 10 each time, until the timer reaches 10.
        // Then grow the height step of the panel by 2 pixels each time.
        private void tmrAnimate_Tick(
            System.Object sender,
            System.EventArgs e
        )
        {
            // Traced from the start: the interval drops to 40, 30, 20 and 10 over four ticks, each
            // moving 1 pixel. From the fifth tick the step grows to 3, then 5, 7 and so on, so the
            // panel speeds up.
            if (tmrAnimate.Interval > 10)
            {
                tmrAnimate.Interval -= 10;
            }
            else
            {
                _animationHeightAdjustment += 2;
            }

            switch (this.PanelDrawState)
            {
                case CollapsingPanelDrawState.Expanding:
                    // Stops once the next step would reach the target, then snaps to it. At height
                    // 95 with a step of 7 and a target of 100, 102 is not below 100, so the height
                    // becomes exactly 100.
                    if (this.Height + _animationHeightAdjustment < _expandedHeight)
                    {
                        this.Height += _animationHeightAdjustment;
                        // Raised on every intermediate step as well as on settled changes.
                        OnPanelStateChange();
                    }
                    else
                    {
                        // Setting PanelState recolours the header and raises StateChange and
                        // Expanded before the draw state returns to Normal.
                        this.PanelState = CollapsingPanelState.Expanded;
                        this.PanelDrawState = CollapsingPanelDrawState.Normal;
                        this.SetHeight(_expandedHeight);
                    }
                    break;

                case CollapsingPanelDrawState.Collapsing:
                    // Stops when the next step would reach the header line. The remaining pixels
                    // are snapped by the Collapsed branch of the PanelState setter.
                    if (this.Height - _animationHeightAdjustment > _collapsingPanelRect.Top)
                    {
                        this.Height -= _animationHeightAdjustment;
                        OnPanelStateChange();
                    }
                    else
                    {
                        this.PanelState = CollapsingPanelState.Collapsed;
                        this.PanelDrawState = CollapsingPanelDrawState.Normal;
                    }
                    break;

                default:
                    return;
            }
            _setControlsVisible();
            // check if active again, cause the set may have changed
            if (!this.IsActive)
            {
                tmrAnimate.Enabled = false;
            }

            this.Invalidate();
        }

        private void _rememberControlsVisibility()
        {
            _animationVisibility.Clear();
            foreach (System.Windows.Forms.Control c in this.Controls)
            {
                _animationVisibility[c] = c.Visible;
            }
        }

        private void _setControlsVisible()
        {
            System.Windows.Forms.Control c;
            foreach (System.Object o in _animationVisibility.Keys)
            {
                c = (System.Windows.Forms.Control)o;
                // Children already hidden before the move are never touched, so they stay hidden
                // after expanding.
                if ((bool)_animationVisibility[c])
                {
                    // A recorded child stays visible while its bottom edge is at or below the
                    // header line, which is the Top of _collapsingPanelRect.
                    c.Visible = c.Bottom >= _collapsingPanelRect.Top;
                }
            }
        }

        #region Event Registration Methods

        /// <summary>
        /// PanelCollapsing and PanelExpanding come from the PanelDrawState setter, and
        /// PanelCollapsed and PanelExpanded come from the PanelState setter. ClickToCollapse comes
        /// from MouseUp.
        /// </summary>
        public event EventHandler PanelCollapsed
        {
            add { _panelCollapsedListeners += value; }
            remove { _panelCollapsedListeners -= value; }
        }

        public event EventHandler PanelCollapsing
        {
            add { _panelCollapsingListeners += value; }
            remove { _panelCollapsingListeners -= value; }
        }

        public event EventHandler PanelExpanded
        {
            add { _panelExpandedListeners += value; }
            remove { _panelExpandedListeners -= value; }
        }

        public event EventHandler PanelExpanding
        {
            add { _panelExpandingListeners += value; }
            remove { _panelExpandingListeners -= value; }
        }

        public event EventHandler ClickToCollapse
        {
            add { _panelClickedToCollapse += value; }
            remove { _panelClickedToCollapse -= value; }
        }
        #endregion

        #region Event Raising Methods

        protected void OnPanelCollapsing()
        {
            if (_panelCollapsingListeners != null)
            {
                _panelCollapsingListeners(this, EventArgs.Empty);
            }
        }

        protected void OnPanelExpanding()
        {
            if (_panelExpandingListeners != null)
            {
                _panelExpandingListeners(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Virtual, so derived panels can react to every height step and every settled change.
        /// </summary>
        protected virtual void OnPanelStateChange()
        {
            if (_panelStateChangeListeners != null)
            {
                _panelStateChangeListeners(this, EventArgs.Empty);
            }
        }

        protected virtual void OnPanelExpanded()
        {
            if (_panelExpandedListeners != null)
            {
                _panelExpandedListeners(this, EventArgs.Empty);
            }
        }

        protected virtual void OnPanelCollapsed()
        {
            if (_panelCollapsedListeners != null)
            {
                _panelCollapsedListeners(this, EventArgs.Empty);
            }
        }

        protected virtual void OnPanelClickToCollapse()
        {
            if (_panelClickedToCollapse != null)
            {
                _panelClickedToCollapse(this, EventArgs.Empty);
            }
        }


        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollapsingPanel));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeaderDescription = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.tmrAnimate = new System.Windows.Forms.Timer(this.components);
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Controls.Add(this.lblHeaderDescription);
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Click += new System.EventHandler(this.btnHeader_Click);
            this.pnlHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseDown);
            this.pnlHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseUp);
            // 
            // lblHeaderDescription
            // 
            resources.ApplyResources(this.lblHeaderDescription, "lblHeaderDescription");
            this.lblHeaderDescription.Name = "lblHeaderDescription";
            this.lblHeaderDescription.Click += new System.EventHandler(this.btnHeader_Click);
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Click += new System.EventHandler(this.btnHeader_Click);
            this.lblHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseDown);
            this.lblHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseUp);
            // 
            // tmrAnimate
            // 
            this.tmrAnimate.Interval = 50;
            this.tmrAnimate.Tick += new System.EventHandler(this.tmrAnimate_Tick);
            // 
            // CollapsingPanel
            // 
            this.Controls.Add(this.pnlHeader);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.Black;
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Control Field Declarations
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeaderDescription;
        private System.Windows.Forms.Label lblHeader;
        /// <summary>
        /// Created with components as its container, so Dispose releases it together with the other
        /// components.
        /// </summary>
        private System.Windows.Forms.Timer tmrAnimate;
        #endregion
    }
}
