/*
 * Shows a collection of MapSet items one page at a time, with one DownloadableMapDataControl per
 * item in the pnlMaps flow panel. ApplyData stores the data and click handler, computes the page
 * count and shows the first page. After that, the Next and Previous buttons and the CurrentPage
 * setter all go through _displayPage, which rebuilds the panel and the pager controls. Pages are
 * counted from zero internally and from one in the label.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using System.Globalization;

namespace ELTADOR.CoPilot.Central.Controls
{
    public partial class PageableDataControl : UserControl
    {
        /// <summary>
        /// Items per page. _totalPages is computed only in ApplyData, so changing this afterwards
        /// leaves the page count stale until data is applied again.
        /// </summary>
        private int _pageSize = 28;
        private int _currentPage = 1;
        private int _totalPages = 1;

        private EventHandler _clickHandler;
        private Collection<MapSet> _theData;

        public PageableDataControl()
        {
            InitializeComponent();

            this._currentPage = 1;
        }

        #region Properties

        [DefaultValue(28)]
        public int PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        [DefaultValue(1)]
        public int CurrentPage
        {
            get { return _currentPage; }
            set 
            { 
                _currentPage = value;
                // Caps the value at the last zero-based page index, so with 3 pages a value of 5
                // becomes 2. Values below zero are not raised.
                if (_currentPage > _totalPages - 1) _currentPage = _totalPages - 1;
                _displayPage(_currentPage); 
            }
        }

        [DefaultValue(1)]
        public int TotalPages
        {
            get { return _totalPages; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called to apply and display data;
        /// </summary>
        /// <param name="theData">The data to apply</param>
        /// <param name="selectedHandler">The callback for when a user clicks a map</param>
        public void ApplyData(Collection<MapSet> theData, EventHandler selectedHandler)
        {
            this._theData = theData;
            this._clickHandler = selectedHandler;
            
            this._currentPage = 0; //Current page

            //calculate total page size
            //how many units of pageSize data fit
            this._totalPages = Convert.ToInt32(Math.Ceiling((double) theData.Count / (double) this._pageSize));
            // Ceiling division turns 60 items at 28 per page (2.14) into 3 pages. An empty
            // collection gives 0, which is raised to 1 so the label reads "Page 1 of 1".
            this._totalPages = this._totalPages == 0 ? 1 : this._totalPages;

            //Start loading
            this._displayPage(0);    //Display page 1.
        }

        #endregion

        #region Event Handlers

        private void btnNext_Click(object sender, EventArgs e)
        {
            this._displayPage(this._currentPage + 1);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            this._displayPage(this._currentPage - 1);
        }

        #endregion

        #region Private Methods

        private void _displayPage(int p)
        {
            this._currentPage = p;
            if (this._theData == null) return;
            this.Cursor = Cursors.WaitCursor;
            this.pnlMaps.SuspendLayout();
            // The controls are copied out first because Clear only detaches them from the panel.
            // Disposing the copies afterwards releases each old map control.
            Control[] oldControls = new Control[this.pnlMaps.Controls.Count];
            this.pnlMaps.Controls.CopyTo(oldControls, 0);
            this.pnlMaps.Controls.Clear();    //Clear out old content
            foreach (Control oldControl in oldControls) oldControl.Dispose();

            //Determine range of data to show
            int startSet = p * this._pageSize;
            int endSet = (p + 1) * this._pageSize;
            // The last page may be short: page index 2 with 60 items spans items 56 to 59, which
            // is 4 controls.
            if (endSet > _theData.Count) endSet = _theData.Count;

            //Take data and apply.
            for (int i = startSet; i < endSet; i++)
            {
                DownloadableMapDataControl theData = new DownloadableMapDataControl(this._theData[i]);
                // Each map control forwards its selection event to the handler passed to
                // ApplyData.
                theData.MapDataSelected += this._clickHandler;

                this.pnlMaps.Controls.Add(theData);
            }

            //Set nav controls
            this.pnlPager.Visible = (this._totalPages > 1);
            this.lblPages.Text = string.Format(CultureInfo.CurrentCulture, "Page {0} of {1}", (this._currentPage + 1), this._totalPages);
            this.btnPrevious.Enabled = this._currentPage > 0;
            // Next stays enabled only while a later page exists. Previous is enabled on any page
            // after index 0.
            this.btnNext.Enabled = (this._currentPage + 1) < this._totalPages;

            this.pnlMaps.ResumeLayout();
            this.Cursor = Cursors.Default;
        }

        #endregion
    }
}
