/*
 * Shows a list of content items under a column header and keeps two lists in step with the
 * on-screen rows. Callers add, insert or remove ContentItemControl rows through Items; that
 * collection stores each one in its own ArrayList and then calls back into this control, which
 * hooks the row's CheckedChanged event, puts it in pnlContent, colours it and raises ItemAdded or
 * ItemRemoved. Checking or unchecking a row moves it into or out of SelectedItems through that
 * event. pnlContent's Layout handler keeps the rows and the header table the same width, and
 * DisplayVersionField must run before rows are added if they are to show a version column.
 */
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace ELTADOR.CoPilot.Central.Controls
{
    public partial class ContentListControl : UserControl
    {
        // create the references to the list of items that we have that can be selected
        private ContentListItemCollection _cliCollection;
        /// <summary>
        /// Holds the checked rows in the order they were checked. It changes only through
        /// _control_CheckedChanged, RemoveItem and Items.Clear, and it has no link back to the
        /// panel.
        /// </summary>
        private ContentListSelectedItemCollection _cliSelectedCollection;
        /// <summary>
        /// These four header texts are copied onto the header labels in the constructor, replacing
        /// whatever text the designer resources applied.
        /// </summary>
        private string _nameField = GlobalResources.ContentList_Name;
        private string _typeField = GlobalResources.ContentList_Type;
        private string _sizeField = GlobalResources.ContentList_Size;
        private string _selectField = GlobalResources.ContentList_Select;

        /// <summary>
        /// Set once by DisplayVersionField and never reset. AddItem reads it to decide whether each
        /// new row also shows its version field.
        /// </summary>
        private bool _versionShown;

        private Color HighlightedColor = Color.LightGray;
        /// <summary>
        /// Odd-numbered panel positions get this colour and even ones get _alternateBackground; see
        /// AddItem for how the position is counted.
        /// </summary>
        private Color _itemBackground = Color.FromArgb(242, 242, 242, 242);
        private Color _alternateBackground = Color.White;



        #region Properties
        /// <summary>
        /// Reads and writes the header label directly, so a value set here replaces the resource
        /// text the constructor applied.
        /// </summary>
        public string NameHeaderText
        {
            get 
            {
                return this.lblName.Text;
            }
            set 
            {
                this.lblName.Text = value;
            }
        }

        public string TypeHeaderText
        {
            get 
            {
                return this.lblType.Text;
            }
            set 
            {
                this.lblType.Text = value;
            }
        }

        public string SizeHeaderText
        {
            get 
            {
                return this.lblSize.Text;
            }
            set
            {
                this.lblSize.Text = value;
            }
        }

        public string SelectHeaderText
        {
            get 
            {
                return this.lblSelect.Text;
            }
            set 
            {
                this.lblSelect.Text = value;
            }
        }

        /// <summary>
        /// The only public way to add or remove rows. Changes made through it also update
        /// pnlContent and the selection.
        /// </summary>
        public ContentListItemCollection Items
        {
            get 
            {
                return _cliCollection;
            }
        }

        /// <summary>
        /// Returned for reading; adding to it directly changes only the selection list and not the
        /// rows' check boxes.
        /// </summary>
        public ContentListSelectedItemCollection SelectedItems
        {
            get 
            {
                return _cliSelectedCollection;
            }
        }


        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ContentListControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so these texts win over the ones applied from the
            // designer resources.
            this.lblName.Text = _nameField;
            this.lblType.Text = _typeField;
            this.lblSize.Text = _sizeField;
            this.lblSelect.Text = _selectField;

            // create the collection for all of the items that we will have
            _cliCollection = new ContentListItemCollection(this);
            // Passing this control as owner lets the nested collection call the private AddItem,
            // RemoveItem and Clear methods and reach pnlContent.
            _cliSelectedCollection = new ContentListSelectedItemCollection();

            // Each time the panel lays out, pnlContent_Layout resizes the first child and the
            // header so their widths track the panel's client area.
            this.pnlContent.Layout += 
                new LayoutEventHandler(pnlContent_Layout);

            // Prevent flickering caused by click events and drawing
            // caused by windows groupings
            SetStyle(ControlStyles.UserPaint, true);
            // With UserPaint and AllPaintingInWmPaint set, DoubleBuffer draws the whole control
            // off screen in one pass rather than erasing and redrawing it.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            // this messaeg will be shown if there were no files present or available for hte device
            if (!Business.FootprintReader.Instance.FootprintAcquired)
            {
                // Checked only once, at construction; if the footprint arrives later, callers must
                // call ShowLoadingMessage or add items to replace this text.
                ShowNoContentMessage();
            }
        }

        public void DisplayVersionField()
        {
            // Created fresh on each call and never stored in a field, so calling this twice puts a
            // new label in the header each time.
            Label LblVersion = new Label();

            // Copies the Type label's font so the new header column matches the others.
            LblVersion.Font            = this.lblType.Font;
            LblVersion.BackColor       = Color.Transparent;
            LblVersion.ForeColor       = Color.FromArgb(94, 93, 93);
            LblVersion.Name            = "lblVersion";
            LblVersion.Text            = GlobalResources.ContentList_Version;
            LblVersion.TextAlign       = ContentAlignment.MiddleCenter;

          

            // Rebuilds the header from scratch as five columns: name, type, version, size and
            // select.
            this.tableHeader.Controls.Clear();
            this.tableHeader.ColumnStyles.Clear();
            this.tableHeader.ColumnCount = 0;
            this.tableHeader.Controls.Add(this.lblName, 0, 0);
            this.tableHeader.Controls.Add(this.lblType, 1, 0);
            this.tableHeader.Controls.Add(LblVersion, 2, 0);
            this.tableHeader.Controls.Add(this.lblSize, 3,0);
            this.tableHeader.Controls.Add(this.lblSelect, 4, 0);
            // These five percentages add up to 100 (35 + 15 + 22 + 18 + 10), so the columns fill
            // the header width between them.
            this.tableHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35));
            this.tableHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15));
            this.tableHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22));
            this.tableHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 18));
            this.tableHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10));

            // Rows added from now on call their own DisplayVersionField in AddItem. Rows already
            // in the panel keep their current layout, so call this before filling Items.
            _versionShown = true;
        }

        /// <summary>
        /// This will set the message to be shown on empty content
        /// </summary>
        public void ShowNoContentMessage()
        {
            // The label is reused for both the empty and the loading message; only its text
            // changes.
            this.lblContentMessage.Text = GlobalResources.ContentListControl_No_Content;
            this.lblContentMessage.Visible = true;
            // Items.Clear empties pnlContent, which removes this label and leaves its Parent null.
            // This puts it back, at the end of the panel.
            if (lblContentMessage.Parent == null)
            {
                pnlContent.Controls.Add(this.lblContentMessage);
            }
        }

        /// <summary>
        /// This will set the message while content is retrieving.
        /// </summary>
        public void ShowLoadingMessage()
        {
            this.lblContentMessage.Text = GlobalResources.ContentListControl_Loading;
            this.lblContentMessage.Visible = true;
            if (lblContentMessage.Parent == null)
            {
                pnlContent.Controls.Add(this.lblContentMessage);
            }
        }

        #region Private Methods
        /// <summary>
        /// Adds the new content item control to the collection
        /// </summary>
        private void AddItem(ContentItemControl cic)
        {
            // no longer show 'no content' label when we're getting the 
            lblContentMessage.Visible = false;

            // Applies the version column to the row before it is placed, so the row matches the
            // header that DisplayVersionField built.
            if (_versionShown)
            {
                cic.DisplayVersionField();
            }
            // Hooked before the row goes into the panel, so any change to the check box from then
            // on updates SelectedItems.
            _hookCheck(cic);
            pnlContent.Controls.Add(cic);

            // Set the color
            if (pnlContent.Controls.Count % 2 == 0)
            {
                // The count includes the message label while it is still in the panel. With the
                // label present, the first row makes the count 2 and gets White, and the second
                // makes it 3 and gets the light grey. After Items.Clear has removed the label, the
                // first row makes the count 1 and gets the light grey instead.
                cic.BackColor = _alternateBackground;
            }
            else
            {
                cic.BackColor = _itemBackground;
            }

            // A 1-pixel gap above and below each row and none at the sides, so pnlContent_Layout
            // subtracts 0 for the margin when it sizes a row.
            cic.Margin = new Padding(0, 1, 0, 1);

            // Raised once for each row, after the row is in the panel and coloured.
            OnItemAdded(new EventArgs());
        }

        /// <summary>
        /// Removes an item from the flow layout
        /// </summary>
        /// <param name="cic"></param>
        private void RemoveItem(ContentItemControl cic)
        {
            // Unhooking here lets the removed row be dropped without this control still reacting
            // to it.
            _unhookMouseEnterLeave(cic);
            _unhookCheck(cic);
            // Does nothing if the row was never checked, because Remove only acts when IndexOf
            // finds the row.
            _cliSelectedCollection.Remove(cic);

            pnlContent.Controls.Remove(cic);
            OnItemRemoved(new EventArgs());
        }

        /// <summary>
        /// Clears the items from the control.
        /// </summary>
        private void Clear()
        {
            // Items.Clear calls this after it has emptied the panel, the list and the selection,
            // so ItemRemoved is raised once for the whole clear rather than once for each row.
            OnItemRemoved(new EventArgs());
        }

        /// <summary>
        /// Add the new content Check handler
        /// </summary>
        /// <param name="control"></param>
        private void _hookCheck(ContentItemControl control)
        {
            // Subscribes the shared handler, so one method serves every row and tells them apart
            // by sender.
            control.CheckedChanged += new EventHandler<ContentItemCheckedEventArgs>(_control_CheckedChanged);
        }

        /// <summary>
        /// Remove the content check handler
        /// </summary>
        /// <param name="control"></param>
        private void _unhookCheck(Control control)
        {
            ((ContentItemControl)control).CheckedChanged -= _control_CheckedChanged;
        }
        #region SelectedItem Collection Handlers
        /// <summary>
        /// Content Check Handler, indicates if a content item is checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _control_CheckedChanged(object sender, ContentItemCheckedEventArgs e)
        {
            // The sender is always a row hooked in AddItem, so the cast holds for rows added
            // through Items.
            ContentItemControl ctrl = (ContentItemControl)sender;

            // Reads the row's current Checked state rather than anything in the event arguments,
            // so the selection follows whatever the check box now shows.
            if (ctrl.Checked)
            {
                _cliSelectedCollection.Add(ctrl);
            }
            else
            {
                _cliSelectedCollection.Remove(ctrl);
            }
        }
        #endregion

        /// <summary>
        /// Handlers for our events passed from the content items.
        /// </summary>
        /// <param name="control"></param>
        private void _hookMouseEnterLeave(Control control)
        {
            // Hooks the control and, through the recursion, every nested child, so the pointer is
            // tracked wherever it is inside the row.
            control.MouseEnter += _control_MouseEnter;
            control.MouseLeave += _control_MouseLeave;

            foreach (Control ctl in control.Controls)
            {
                _hookMouseEnterLeave(ctl);
            }
        }
        /// <summary>
        /// Remove the Enter/Leave Handlers on the content
        /// </summary>
        /// <param name="control"></param>
        private void _unhookMouseEnterLeave(Control control)
        {
            // Walks the same tree as _hookMouseEnterLeave. Removing a handler that was never added
            // has no effect in C#, so this is harmless on controls that were never hooked.
            control.MouseEnter -= _control_MouseEnter;
            control.MouseLeave -= _control_MouseLeave;
            foreach (Control ctl in control.Controls)
            {
                _unhookMouseEnterLeave(ctl);
            }
        }

        private void _control_MouseEnter(object sender, EventArgs e)
        {
            // The sender may be a child deep inside a row; _getParent finds the row that owns it.
            Control ctrl = sender as Control;
            if (ctrl != null)
            {
                //Parent control
                ContentItemControl contentCtrl = this._getParent(ctrl);

                if(contentCtrl != null && contentCtrl.Checked == true)
                {
                }
            }
            
        }

        private void _control_MouseLeave(object sender, EventArgs e)
        {
            // parent control
            Control ctrl = sender as Control;
            if (ctrl != null)
            {
                
                // Resolves the row the same way as _control_MouseEnter.
                ContentItemControl contentCtrl = this._getParent(ctrl);
                if(contentCtrl != null && contentCtrl.Checked == true)
                {
                }
            }
        }

        /// <summary>
        /// Climbs the Parent chain until it reaches a control whose exact runtime type is
        /// ContentItemControl, or runs out of parents. A subclass of ContentItemControl does not
        /// match this test. For example, a label inside a panel inside a row resolves to that row
        /// in two steps, while a control outside any row climbs to the top and returns null.
        /// </summary>
        private ContentItemControl _getParent(Control c)
        {
            while ((c.GetType() != typeof(ContentItemControl)) && (c.Parent != null))
            {
                c = c.Parent;
            }
            // Reached when the loop stopped at the top of the chain without finding a row.
            if (c.GetType() != typeof(ContentItemControl))
            {
                return null;
            }
            return (ContentItemControl)c;
        }
        #endregion

        /// <summary>
        /// A collection of content items
        /// </summary>
        public class ContentListItemCollection : IList, ICollection, IEnumerable
        {
            /// <summary>
            /// Lets the collection reach the owning control's private members, so every change to
            /// the list also updates the panel.
            /// </summary>
            private ContentListControl _owner;
            /// <summary>
            /// Keeps the rows in the order they were added or inserted; index-based members work on
            /// this list and not on pnlContent's child order.
            /// </summary>
            private ArrayList _items;

            public ContentListItemCollection(ContentListControl owner)
            {
                _owner = owner;
                _items = new ArrayList();
            }

            /// <summary>
            /// Helper to convert the collected items contained in the 
            /// content list control object to a <see cref="ContentData" /> list.
            /// </summary>
            /// <returns>A list of <see cref="ContentData" /> objects.</returns>
            public ReadOnlyCollection<ContentData> ToContentDataList()
            {
                // Builds a new list each call, in the same order as _items. Changes made to the
                // collection later do not show up in the returned copy.
                List<ContentData> ret = new List<ContentData>();
                foreach (ContentItemControl cic in _items)
                {
                    ret.Add(cic.Item);
                }

                return ret.AsReadOnly();
            }

            #region IList Members

            /// <summary>
            /// Checks the value and passes it to the typed Add, so the panel is updated whichever
            /// overload a caller uses.
            /// </summary>
            int IList.Add(object value)
            {
                // validate the value being added
                if (value == null)
                {
                    throw new ArgumentNullException("value", "You cannot add an object with null reference to the collection");
                }
                else
                {
                    ContentItemControl cic = value as ContentItemControl;
                    if (cic == null)
                    {
                        throw new ArgumentException("You can add only objects of type ContentItemControl", "value");
                    }
                    else
                    {
                        return this.Add(cic);
                    }
                }
            }

            public int Add(ContentItemControl value)
            {
                // The row goes into _items first so that its index is fixed before AddItem raises
                // ItemAdded; handlers that read Items then already see the new row.
                int ind = _items.Add(value);
                _owner.AddItem(value);
                return ind;
            }

            void IList.Clear()
            {
                this.Clear();
            }

            public void Clear()
            {
                // Emptying the panel also removes lblContentMessage, so the no-content or loading
                // message shows again only after ShowNoContentMessage or ShowLoadingMessage puts
                // it back.
                _owner.pnlContent.Controls.Clear();
                _items.Clear();
                _owner._cliSelectedCollection.Clear();

                // Raises ItemRemoved once, after the panel, the list and the selection are already
                // empty.
                _owner.Clear();
            }

            /// <summary>
            /// Returns false for null or a value of the wrong type rather than throwing, which is
            /// how IList.Contains behaves in .NET collections.
            /// </summary>
            bool IList.Contains(object value)
            {
                // hopefully not needed, but let's support this method anyway

                // first - some basic checks
                if (value == null)
                {
                    // even though this is a collection that allows to store only objects of type
                    // we should not throw ArgumentNullException, just return false

                    return false;
                }
                else
                {
                    ContentItemControl cic = value as ContentItemControl;
                    if (cic == null)
                    {
                        // even though this is a collection that allows to store only objects of type
                        // we should not throw ArgumentException, just return false

                        return false;
                    }
                    else
                    {
                        return this.Contains(cic);
                    }
                }
            }

            public bool Contains(ContentItemControl value)
            {
                if (value == null)
                {
                    return false;
                }
                else
                {
                    // ArrayList.Contains uses Equals, which for controls means the same instance.
                    if (_items.Contains(value))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Returns -1 for null or a value of the wrong type, the same as when an item is not
            /// found.
            /// </summary>
            int IList.IndexOf(object value)
            {
                // check the value
                if (value == null)
                {
                    return -1;
                }

                ContentItemControl cic = value as ContentItemControl;
                if (cic == null)
                {
                    return -1;
                }

                return this.IndexOf(cic);
            }

            public int IndexOf(ContentItemControl value)
            {
                if (value == null)
                {
                    return -1;
                }
                else
                {
                    return _items.IndexOf(value);
                }
            }

            void IList.Insert(int index, object value)
            {
                // validate the parameters
                if (value == null)
                {
                    throw new ArgumentNullException("value", "Collection does not accept null members");
                }
                else
                {
                    ContentItemControl cic = value as ContentItemControl;
                    if (cic == null)
                    {
                        throw new ArgumentException("Collection member must be of type ContentItemControl", "value");
                    }
                    else
                    {
                        this.Insert(index, cic);
                    }
                }
            }

            /// <summary>
            /// The row goes into _items at the given index. AddItem then appends it to pnlContent
            /// and colours it from the panel's new count.
            /// </summary>
            public void Insert(int index, ContentItemControl value)
            {
                // validate the value
                if (value == null)
                {
                    throw new ArgumentNullException("value", "Collection does not accept null members");
                }
                else
                {
                    // ArrayList.Insert throws ArgumentOutOfRangeException for an index below 0 or
                    // above Count, before AddItem runs, so a bad index changes nothing.
                    _items.Insert(index, value);
                    _owner.AddItem(value);
                }
            }

            bool IList.IsFixedSize
            {
                get
                {
                    return IsFixedSize;
                }
            }

            /// <summary>
            /// Always false in practice, because _items is a plain ArrayList built in the
            /// constructor.
            /// </summary>
            public bool IsFixedSize
            {
                get
                {
                    return _items.IsFixedSize;
                }
            }

            bool IList.IsReadOnly
            {
                get
                {
                    return IsReadOnly;
                }
            }

            public bool IsReadOnly
            {
                get
                {
                    return _items.IsReadOnly;
                }
            }

            void IList.Remove(object value)
            {
                // validate the value
                if (value == null)
                {
                    throw new ArgumentNullException("value", "You cannot remove collection member using null reference");
                }
                else
                {
                    ContentItemControl cic = value as ContentItemControl;
                    if (cic == null)
                    {
                        throw new ArgumentNullException("value", "You can remove only an object of type ContentItemControl");
                    }
                    else
                    {
                        this.Remove(cic);
                    }
                }
            }

            /// <summary>
            /// Finds the row's position and removes it there. A row that is not in the collection
            /// is ignored without an exception.
            /// </summary>
            public void Remove(ContentItemControl value)
            {
                // validate the value
                if (value == null)
                {
                    throw new ArgumentNullException("value", "You cannot remove collection member using null reference");
                }
                else
                {
                    int ind = this.IndexOf(value);
                    if (ind > -1)
                    {
                        this.RemoveAt(ind);
                    }
                }
            }

            void IList.RemoveAt(int index)
            {
                this.RemoveAt(index);
            }

            public void RemoveAt(int index)
            {
                // The row is read before it is removed, so RemoveItem can still unhook it and take
                // it out of the panel. An index outside 0..Count-1 throws here, before anything
                // changes.
                ContentItemControl cic = (ContentItemControl)_items[index];
                _items.RemoveAt(index);
                // Takes the row out of SelectedItems and pnlContent and raises ItemRemoved.
                _owner.RemoveItem(cic);
            }

            object IList.this[int index]
            {
                get
                {
                    // The cast only narrows the type of the stored value; the list holds only
                    // ContentItemControl objects because every path into it is checked.
                    return (ContentItemControl)_items[index];
                }
                set
                {
                    // validate the value
                    if (value != null)
                    {
                        ContentItemControl cic = value as ContentItemControl;
                        if (cic == null)
                        {
                            throw new ArgumentException("Collection member must be of type ContentItemControl", "value");
                        }
                        else
                        {
                            // Writes only to _items.
                            _items[index] = cic;
                        }
                    }
                    else
                    {
                        throw new ArgumentNullException("value", "Collection does not accept null members");
                    }
                }
            }

            /// <summary>
            /// Typed indexer. Its setter writes to _items directly and does not call AddItem or
            /// RemoveItem.
            /// </summary>
            public ContentItemControl this[int index]
            {
                get
                {
                    return (ContentItemControl)_items[index];
                }
                set
                {
                    // validate the value
                    if (value != null)
                    {
                        _items[index] = value;
                    }
                    else
                    {
                        throw new ArgumentNullException("value", "Collection does not accept null members");
                    }
                }
            }

            #endregion

            #region ICollection Members

            /// <summary>
            /// Follows ArrayList.CopyTo, so the target array must have room from index onward.
            /// </summary>
            void ICollection.CopyTo(Array array, int index)
            {
                _items.CopyTo(array, index);
            }

            /// <summary>
            /// Forwards to the ICollection version, so both overloads copy the same way.
            /// </summary>
            public void CopyTo(ContentItemControl[] array, int index)
            {
                (this as ICollection).CopyTo(array, index);
            }

            public int Count
            {
                get
                {
                    return _items.Count;
                }
            }

            public bool IsSynchronized
            {
                get
                {
                    return _items.IsSynchronized;
                }
            }

            /// <summary>
            /// Returns the collection itself rather than the inner ArrayList, so callers that lock
            /// on SyncRoot all share this one object.
            /// </summary>
            public object SyncRoot
            {
                get
                {
                    return this;
                }
            }

            #endregion

            #region IEnumerable Members

            /// <summary>
            /// Enumerates _items in list order; changing the collection while enumerating makes the
            /// ArrayList enumerator throw InvalidOperationException.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            #endregion
        }

        /// <summary>
        /// Specifies a collection of ContentItemControl objects
        /// </summary>
        public class ContentListSelectedItemCollection : IList, ICollection, IEnumerable
        {
            /// <summary>
            /// Holds checked rows only. Nothing here touches the panel or the rows' check boxes.
            /// </summary>
            private ArrayList _selectedItems;

            public ContentListSelectedItemCollection()
            {
                _selectedItems = new ArrayList();
            }

            /// <summary>
            /// Helper to convert the collected items contained in the 
            /// content list control object to a <see cref="ContentData" /> list.
            /// </summary>
            /// <returns>A list of <see cref="ContentData" /> objects.</returns>
            public ReadOnlyCollection<ContentData> ToContentDataList()
            {
                // Same order as the selection list, which is the order in which rows were checked.
                List<ContentData> ret = new List<ContentData>();
                foreach (ContentItemControl cic in _selectedItems)
                {
                    ret.Add(cic.Item);
                }

                return ret.AsReadOnly();
            }

            #region IList Members

            int IList.Add(object value)
            {
                // validate the value being added
                if (value == null)
                {
                    throw new ArgumentNullException("value", "You cannot add an object with null reference to the collection");
                }
                else
                {
                    ContentItemControl cic = value as ContentItemControl;
                    if (cic == null)
                    {
                        throw new ArgumentException("You can add only objects of type ContentItemControl", "value");
                    }
                    else
                    {
                        return this.Add(cic);
                    }
                }
            }

            public int Add(ContentItemControl value)
            {
                // Returns the new index. Adding here does not check the row's box.
                return _selectedItems.Add(value);
            }

            void IList.Clear()
            {
                this.Clear();
            }

            public void Clear()
            {
                // Only empties the list; the rows' check boxes keep their state. Items.Clear calls
                // this after emptying the panel.
                _selectedItems.Clear();
            }

            /// <summary>
            /// Behaves like ContentListItemCollection's Contains: null or a wrong type returns
            /// false.
            /// </summary>
            bool IList.Contains(object value)
            {
                // hopefully not needed, but let's support this method anyway

                // first - some basic checks
                if (value == null)
                {
                    // even though this is a collection that allows to store only objects of type
                    // we should not throw ArgumentNullException, just return false

                    return false;
                }
                else
                {
                    ContentItemControl cic = value as ContentItemControl;
                    if (cic == null)
                    {
                        // even though this is a collection that allows to store only objects of type
                        // we should not throw ArgumentException, just return false

                        return false;
                    }
                    else
                    {
                        return this.Contains(cic);
                    }
                }
            }

            public bool Contains(ContentItemControl value)
            {
                if (value == null)
                {
                    return false;
                }
                else
                {
                    if (_selectedItems.Contains(value))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Returns -1 for null, a wrong type or a row that is not in the selection.
            /// </summary>
            int IList.IndexOf(object value)
            {
                // check the value
                if (value == null)
                {
                    return -1;
                }

                ContentItemControl cic = value as ContentItemControl;
                if (cic == null)
                {
                    return -1;
                }

                return this.IndexOf(cic);
            }

            public int IndexOf(ContentItemControl value)
            {
                if (value == null)
                {
                    return -1;
                }
                else
                {
                    return _selectedItems.IndexOf(value);
                }
            }

            /// <summary>
            /// Validates the value and passes it to the typed Insert.
            /// </summary>
            void IList.Insert(int index, object value)
            {
                // validate the parameters
                if (value == null)
                {
                    throw new ArgumentNullException("value", "Collection does not accept null members");
                }
                else
                {
                    ContentItemControl cic = value as ContentItemControl;
                    if (cic == null)
                    {
                        throw new ArgumentException("Collection member must be of type ContentItemControl", "value");
                    }
                    else
                    {
                        this.Insert(index, cic);
                    }
                }
            }

            public void Insert(int index, ContentItemControl value)
            {
                // validate the value
                if (value == null)
                {
                    throw new ArgumentNullException("value", "Collection does not accept null members");
                }
                else
                {
                    // ArrayList.Insert throws for an index below 0 or above Count, leaving the
                    // list unchanged.
                    _selectedItems.Insert(index, value);
                }
            }

            bool IList.IsFixedSize
            {
                get
                {
                    return IsFixedSize;
                }
            }

            public bool IsFixedSize
            {
                get
                {
                    return _selectedItems.IsFixedSize;
                }
            }

            bool IList.IsReadOnly
            {
                get
                {
                    return IsReadOnly;
                }
            }

            public bool IsReadOnly
            {
                get
                {
                    return _selectedItems.IsReadOnly;
                }
            }

            /// <summary>
            /// Validates the value and passes it to the typed Remove.
            /// </summary>
            void IList.Remove(object value)
            {
                // validate the value
                if (value == null)
                {
                    throw new ArgumentNullException("value", "You cannot remove collection member using null reference");
                }
                else
                {
                    ContentItemControl cic = value as ContentItemControl;
                    if (cic == null)
                    {
                        throw new ArgumentNullException("value", "You can remove only an object of type ContentItemControl");
                    }
                    else
                    {
                        this.Remove(cic);
                    }
                }
            }

            /// <summary>
            /// Removes by position, so a row that is not selected is ignored. RemoveItem and
            /// _control_CheckedChanged both rely on this to skip rows that were never checked.
            /// </summary>
            public void Remove(ContentItemControl value)
            {
                // validate the value
                if (value == null)
                {
                    throw new ArgumentNullException("value", "You cannot remove collection member using null reference");
                }
                else
                {
                    int ind = this.IndexOf(value);
                    if (ind > -1)
                    {
                        this.RemoveAt(ind);
                    }
                }
            }

            void IList.RemoveAt(int index)
            {
                this.RemoveAt(index);
            }

            /// <summary>
            /// Unlike ContentListItemCollection.RemoveAt, this does not notify the owner or touch
            /// the panel.
            /// </summary>
            public void RemoveAt(int index)
            {
                _selectedItems.RemoveAt(index);
                
            }

            /// <summary>
            /// The setter checks the type and rejects null before writing to the list.
            /// </summary>
            object IList.this[int index]
            {
                get
                {
                    return (ContentItemControl)_selectedItems[index];
                }
                set
                {
                    // validate the value
                    if (value != null)
                    {
                        ContentItemControl cic = value as ContentItemControl;
                        if (cic == null)
                        {
                            throw new ArgumentException("Collection member must be of type ContentItemControl", "value");
                        }
                        else
                        {
                            _selectedItems[index] = cic;
                        }
                    }
                    else
                    {
                        throw new ArgumentNullException("value", "Collection does not accept null members");
                    }
                }
            }

            public ContentItemControl this[int index]
            {
                get
                {
                    return (ContentItemControl)_selectedItems[index];
                }
                set
                {
                    // validate the value
                    if (value != null)
                    {
                        _selectedItems[index] = value;
                    }
                    else
                    {
                        throw new ArgumentNullException("value", "Collection does not accept null members");
                    }
                }
            }

            #endregion

            #region ICollection Members

            /// <summary>
            /// Copies the selected rows into the array starting at index, following
            /// ArrayList.CopyTo.
            /// </summary>
            void ICollection.CopyTo(Array array, int index)
            {
                _selectedItems.CopyTo(array, index);
            }

            public void CopyTo(ContentItemControl[] array, int index)
            {
                (this as ICollection).CopyTo(array, index);
            }

            public int Count
            {
                get
                {
                    return _selectedItems.Count;
                }
            }

            public bool IsSynchronized
            {
                get
                {
                    return _selectedItems.IsSynchronized;
                }
            }

            /// <summary>
            /// Returns the collection itself rather than the inner ArrayList, the same as
            /// ContentListItemCollection.
            /// </summary>
            public object SyncRoot
            {
                get
                {
                    return this;
                }
            }

            #endregion

            #region IEnumerable Members

            public IEnumerator GetEnumerator()
            {
                return _selectedItems.GetEnumerator();
            }

            #endregion
        }


        /// <summary>
        /// Raised from AddItem once for each row added through Add or Insert.
        /// </summary>
        public event EventHandler ItemAdded;
        protected virtual void OnItemAdded(EventArgs e)
        {
            // The null check skips raising the event when no handler is attached, which would
            // otherwise throw NullReferenceException.
            if (ItemAdded != null)
            {
                ItemAdded(this, e);
            }
        }

        /// <summary>
        /// Raised once for each row removed through Remove or RemoveAt, and once for a whole
        /// Items.Clear.
        /// </summary>
        public event EventHandler ItemRemoved;
        protected virtual void OnItemRemoved(EventArgs e)
        {
            if (ItemRemoved != null)
            {
                ItemRemoved(this, e);
            }
        }

        #region Footer Methods
        private void pnlContent_Layout(object sender, LayoutEventArgs e)
        {
            // With an empty panel the header simply takes the panel's full width, so its columns
            // still line up once rows arrive.
            if (pnlContent.Controls.Count < 1) 
            {
                tableHeader.Width = pnlContent.Width;
                return;
            }
            
            // The first child is given an explicit width below, and every later child docks Top.
            // Inside a FlowLayoutPanel a child docked Top stretches to the width of the widest
            // control in its column, so sizing the first child sizes them all.
            pnlContent.Controls[0].Dock = DockStyle.None;
            for (var i = 1; i < pnlContent.Controls.Count; i++)
            {
                pnlContent.Controls[i].Dock = DockStyle.Top;
            }

            // For a row added by AddItem the horizontal margin is 0, so a client area 500 pixels
            // wide gives the row a width of 500. While the message label is still the first child,
            // it is the control sized here.
            pnlContent.Controls[0].Width = pnlContent.ClientSize.Width - pnlContent.Controls[0].Margin.Horizontal;
            // The header copies the first child's width so its columns sit over the row columns
            // below.
            tableHeader.Width = pnlContent.Controls[0].Width;
        }
        #endregion
    }
}
