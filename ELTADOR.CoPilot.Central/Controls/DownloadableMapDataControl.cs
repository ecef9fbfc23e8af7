using System;
using System.Drawing;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;

namespace ELTADOR.CoPilot.Central.Controls
{
    /// <summary>
    ///     This is the item control that embeds in a MapSetList of the DataForm.
    /// </summary>
    public partial class DownloadableMapDataControl : UserControl
    {
        /// <summary>
        /// Milliseconds the full-name tooltip stays up unless the mouse leaves first.
        /// </summary>
        private const int TOOLTIP_DISPLAY_TIME = 2000;

        /// <summary>
        ///     Public entry point
        /// </summary>
        /// <param name="theData"></param>
        public DownloadableMapDataControl( MapSet theData )
        {
            InitializeComponent( );
            _mapSet = theData;
            // The cast requires every MapSet passed in to be a DownloadableMapData; any other
            // MapSet throws InvalidCastException here.
            lblSetName.Text = ( (DownloadableMapData)_mapSet ).Name;
            // Licence state is shown through the label colour, both shades taken from user
            // settings.
            if ( _mapSet.LicenseDiscovered )
                lblSetName.ForeColor = Properties.Settings.Default.LicensedColor;
            else
                lblSetName.ForeColor = Properties.Settings.Default.UnlicensedColor;

            _mapNameTip = new ToolTip( );  
            _mapNameTip.BackColor = Properties.Settings.Default.ToolTipColor;
            _mapNameTip.ForeColor = Properties.Settings.Default.ToolTipTextColor;
            _mapNameTip.IsBalloon = true;
            _mapNameTip.UseAnimation = false;
            _mapNameTip.UseFading = false;
            _mapNameTip.ToolTipTitle = string.Empty;
        }

        /// <summary>
        ///     Bare constructor so I can control the explicit public entry point.  Don't expect 
        ///     much different side effect from
        ///     the InitializeComponent( ) call however.
        /// </summary>
        private DownloadableMapDataControl( )
        {
            InitializeComponent( );
        }

        /// <summary>
        ///     Event hook for subscribers
        /// </summary>
        public EventHandler MapDataSelected;

        /// <summary>
        ///     Click handler for button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblSetName_Click( object sender, EventArgs e )
        {
            // The MapSet is passed as sender instead of this control, so subscribers receive the
            // data directly. Clicks on the control's own surface arrive here too.
            if ( MapDataSelected != null )
                MapDataSelected( _mapSet,  EventArgs.Empty );
        }

        private void lblSetName_MouseEnter( object sender, EventArgs e )
        {
            Cursor = Cursors.Hand;
            // Names over 24 characters get a tooltip, standing in for text cut short by the fixed
            // 140-pixel auto-ellipsis label.
            if( lblSetName.Text.Length > 24)
            {
                // Showing an empty tip first is a common WinForms workaround so a balloon tip
                // appears at the requested point on its first display.
                _mapNameTip.Show( string.Empty, this, new Point( lblSetName.Bounds.Right, (lblSetName.Bounds.Y + lblSetName.Bounds.Bottom) / 2 ) );
                // Anchored at the label's right edge, vertically centred: Y 0 and Bottom 16 give y
                // = 8.
                _mapNameTip.Show( lblSetName.Text, this, new Point( lblSetName.Bounds.Right, (lblSetName.Bounds.Y + lblSetName.Bounds.Bottom) / 2 ), TOOLTIP_DISPLAY_TIME );
            }
        }

        private void lblSetName_MouseLeave( object sender, EventArgs e )
        {
            Cursor = Cursors.Default;
            // Hides at once on leave instead of waiting out the display time.
            _mapNameTip.Hide( this );
        }

        
        /// <summary>
        ///     The data of the control
        /// </summary>
        private MapSet _mapSet;

        private ToolTip _mapNameTip;
    }

}
