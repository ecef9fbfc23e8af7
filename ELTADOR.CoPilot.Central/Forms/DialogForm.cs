/*
 * Shows a borderless modal message dialog whose button row is built at run time from a
 * MessageBoxButtons value. The static Show method creates the form, and the constructor stores the
 * text and button set before calling _setupButtons. That method adds one HoverButton per possible
 * result through _createButton, which styles, names and labels each button via _localizeButtonText
 * and anchors it by its position in the row. Each button carries its own DialogResult, so a click
 * closes the form and ShowDialog hands that result back to Show's caller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ELTADOR.Controls;

namespace ELTADOR.CoPilot.Central.Forms
{
    /// <summary>
    /// Modal dialog form that imitates the behavior of .NET's MessageBox.
    /// No special icon graphics are supported at this time.
    /// </summary>
    public partial class DialogForm : Form
    {
        /// <summary>
        /// Read only by _setupButtons, so the constructor must assign it before making that call.
        /// </summary>
        private MessageBoxButtons _buttons;

        public string DialogText
        {
            get{ return _dialogText; }
            // Setting the text after construction updates both the stored copy and the visible
            // label, so the two stay in step.
            set
            { 
                _dialogText = value;
                lblMsg.Text = _dialogText;
            }
        }
        
        private string _dialogText = string.Empty;
        /// <summary>
        /// Requires message and buttons to display; uses standard dimensions at this time
        /// </summary>
        /// <param name="text">Message text</param>
        /// <param name="buttons">Buttons representing dialog type</param>
        private DialogForm( string text, MessageBoxButtons buttons )
        {
            // Must run first: lblMsg and tableLayoutPanel1 do not exist until this call creates
            // them.
            InitializeComponent( );
            _buttons = buttons;
            // The chained assignment gives the label and the backing field the same string.
            _dialogText = lblMsg.Text = text;
            lblMsg.Visible = true;

            // Runs last because it reads _buttons, which is set just above.
            _setupButtons( );
        }

        /// <summary>
        /// Displays a modal dialog form that imitates the behavior of .NET's MessageBox.
        /// </summary>
        public static DialogResult Show( string text, MessageBoxButtons buttons )
        {
            // The constructor is private, so this is the only way callers obtain a dialog.
            DialogForm dialog = new DialogForm( text, buttons );

            dialog.ShowDialog( );
            // ShowDialog blocks until a button closes the form; the form's DialogResult then holds
            // the result of the button that was clicked.
            return dialog.DialogResult;
        }

        /// <summary>
        /// Creates buttons associated to dialog type chosen
        /// </summary>
        private void _setupButtons( )
        {
            // Paired with ResumeLayout at the end, so adding the buttons and the column styles
            // causes a single layout pass.
            SuspendLayout( );
            tableLayoutPanel1.RowCount = 1;
        
            // A value that matches none of these cases adds no buttons and leaves ColumnCount
            // unchanged.
            switch ( _buttons )
            {
                // Each case sets ColumnCount to its number of buttons and passes the matching
                // position and total to _createButton, which needs both to choose an anchor. For
                // example, OKCancel puts OK at 1 of 2 (anchored right) and Cancel at 2 of 2
                // (anchored left).
                case MessageBoxButtons.AbortRetryIgnore:
                    tableLayoutPanel1.ColumnCount = 3;
                    tableLayoutPanel1.Controls.Add( _createButton( DialogResult.Abort, 1, 3 ) );
                    tableLayoutPanel1.Controls.Add( _createButton( DialogResult.Retry, 2, 3 ) );
                    tableLayoutPanel1.Controls.Add( _createButton( DialogResult.Ignore, 3, 3 ) );    
                break;
                case MessageBoxButtons.OK:
                    tableLayoutPanel1.ColumnCount = 1;
                    tableLayoutPanel1.Controls.Add( _createButton( DialogResult.OK, 1, 1 ) );    
                break;
                case MessageBoxButtons.OKCancel:
                    tableLayoutPanel1.ColumnCount = 2;
                    tableLayoutPanel1.Controls.Add( _createButton( DialogResult.OK, 1, 2 ) );
                    tableLayoutPanel1.Controls.Add( _createButton( DialogResult.Cancel, 2, 2 ) );
                break;
                case MessageBoxButtons.RetryCancel:
                    tableLayoutPanel1.ColumnCount = 2;
                    tableLayoutPanel1.Controls.Add( _createButton( DialogResult.Retry, 1, 2 ) );
                    tableLayoutPanel1.Controls.Add( _createButton( DialogResult.Cancel, 2, 2 ) );    
                break;
                case MessageBoxButtons.YesNo:
                    tableLayoutPanel1.ColumnCount = 2;
                    tableLayoutPanel1.Controls.Add( _createButton( DialogResult.Yes, 1, 2 ) );
                    tableLayoutPanel1.Controls.Add( _createButton( DialogResult.No, 2, 2 ) );    
                break;
                case MessageBoxButtons.YesNoCancel:
                    tableLayoutPanel1.ColumnCount = 3;
                    tableLayoutPanel1.Controls.Add( _createButton( DialogResult.Yes, 1, 3 ) );
                    tableLayoutPanel1.Controls.Add( _createButton( DialogResult.No, 2, 3 ) );
                    tableLayoutPanel1.Controls.Add( _createButton( DialogResult.Cancel, 3, 3 ) );    
                break;
            }
            // The old styles are dropped and every column gets 100 percent; equal percentages
            // split the width evenly, so three buttons each get a third.
            tableLayoutPanel1.ColumnStyles.Clear( );
            for( int i=0; i<tableLayoutPanel1.ColumnCount; i++ )
            {
              tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            }

            ResumeLayout( );
        }

        /// <summary>
        /// Helper to _setupButtons()
        /// Generates and returnes buttons associated to dialog type chosen.
        /// </summary>
        /// <param name="result">Dialog result associated to button</param>
        /// <param name="btnPosition">Position of button in sequence (first button is 1)</param>
        /// <param name="btnTotal">Number of buttons displayed in dialog</param>
        /// <example>
        /// <code>
        /// // We are creating the second of four buttons for a DialogForm
        /// _createButton( DialogResult.OK, 2 , 4);
        /// </code>
        /// </example>
        private HoverButton _createButton( DialogResult result, int btnPosition, int btnTotal )
        {
            HoverButton btn = new HoverButton( );
            btn.BackColor = Color.Transparent;
            btn.BorderColor = Color.Black;
            btn.BackgroundImage = Properties.Resources.standard_btn_126;
            btn.CurrentButton = false;
            btn.DefaultImage = Properties.Resources.standard_btn_126;
            btn.HoverImage = Properties.Resources.standard_btn_hover_126;
            btn.DisabledImage = Properties.Resources.standard_btn_disabled_126;
            btn.CurrentButtonImage = Properties.Resources.standard_btn_126;
            btn.HoverBorderColor = Color.FromArgb( 0x73, 0xac, 0x07 );
            btn.CurrentTextColor = Color.White;
            btn.HoverTextColor = Color.White;
            btn.ShowBorder = false;
            btn.TileBackground = true;
            btn.ForeColor = Color.White;
            btn.FlatAppearance.BorderColor = Color.WhiteSmoke;
            btn.FlatAppearance.BorderSize = 0;
            btn.UseVisualStyleBackColor = false;
            btn.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btn.FlatAppearance.MouseOverBackColor = Color.Transparent;      
            // A button with a DialogResult assigns that value to the modal form when clicked,
            // which is what Show returns.
            btn.DialogResult = result;
            btn.Text = _localizeButtonText( result );
            // Built from the enum name, for example "btnOK" or "btnCancel".
            btn.Name = "btn" + result.ToString( );
            btn.Click += new EventHandler( button_Click ); 
            // Fixed size matching the 126-pixel-wide button images assigned above.
            btn.Size = new Size(126,31);

            // Anchoring toward the neighbouring cell pulls the buttons toward the middle of the
            // row, and None centres a button in its cell. With three buttons, the first hugs its
            // right edge, the second is centred and the third hugs its left edge. Totals above
            // three, or positions outside the range, keep the default Anchor.
            switch ( btnTotal)
            {
                case 1:
                    if ( btnPosition == 1 ) btn.Anchor = AnchorStyles.None;
                break;
                case 2:
                    if ( btnPosition == 1 ) btn.Anchor = ( AnchorStyles.Right );
                    if ( btnPosition == 2 ) btn.Anchor = ( AnchorStyles.Left );
                break;
                case 3:
                    if ( btnPosition == 1 ) btn.Anchor = AnchorStyles.Right;
                    if ( btnPosition == 2 ) btn.Anchor = AnchorStyles.None;
                    if ( btnPosition == 3 ) btn.Anchor = AnchorStyles.Left;
                 break;
                 default:
                 break;
            }

            return btn;
        }

        private string _localizeButtonText( DialogResult result )
        {
            // Always overwritten below, because the default branch covers every value not listed.
            string localizedText = "None"; //dummy
            switch( result )
            {
                case DialogResult.Abort:
                    localizedText = GlobalResources.DialogForm_Abort;
                break;
                case DialogResult.Cancel:
                    localizedText = GlobalResources.DialogForm_Cancel;
                break;
                case DialogResult.Ignore:
                    localizedText = GlobalResources.DialogForm_Ignore;
                break;
                case DialogResult.No:
                    localizedText = GlobalResources.DialogForm_No;
                break;
                case DialogResult.OK:
                    localizedText = GlobalResources.DialogForm_OK;
                break;
                case DialogResult.Retry:
                    localizedText = GlobalResources.DialogForm_Retry;
                break;
                case DialogResult.Yes:
                    localizedText = GlobalResources.DialogForm_Yes;
                break;
                // None, and any value without its own case, fall back to the DialogForm_None text.
                case DialogResult.None:
                default:
                    localizedText = GlobalResources.DialogForm_None;
                break;
            }

            return localizedText;
        }

        /// <summary>
        /// Handles Click event for the dialog buttons
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Event arguments</param>
        private void button_Click( object sender, EventArgs e )
        {
            // The button's DialogResult already carries the result, so this handler only closes
            // the form.
            Close( );
        }
     }
}
