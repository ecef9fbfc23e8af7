/*
 * Browses store map regions entirely through events: the control raises requests and selections,
 * and its owner answers by calling the public consumer methods, which re-post themselves to the UI
 * thread with BeginInvoke when called from another thread. Two fields carry the shared state.
 * _selected is the region in the selection panel, and _settingCurrency mutes the currency box
 * while code changes it. Being parented fills the currency box once and asks for the top-level
 * list. Clicking a tile selects it and raises MapDataSelected, after which DisplayMapList shows
 * its sub-regions, and MapSetRefresh swaps in newer data for the same region so _showSelected can
 * redraw licence and price.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ELTADOR.Business;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Properties;

namespace ELTADOR.CoPilot.Central.Controls
{
    /// <summary>
    /// Map regions from the store: a paged grid of map sets (PageableDataControl with one
    /// DownloadableMapDataControl per set, coloured by licence), the chosen region with its
    /// licence state and price, its sub-regions and siblings, and Add to Cart.
    /// </summary>
    public class MapDataDownloadControl : UserControl
    {
        private Label lblTitle;
        private Label lblInfo;
        private PageableDataControl pgdMaps;
        /// <summary>
        /// Holds the selected region's name, licence, price, currency box and Add to Cart button;
        /// hidden whenever _selected is null.
        /// </summary>
        private Panel pnlSelected;
        private Label lblSelectedName;
        private Label lblLicense;
        private Label lblPrice;
        private ComboBox cbxCurrency;
        private Button btnAddToCart;
        private Button btnUp;
        private Button btnTop;

        /// <summary>
        /// Null means nothing is chosen. DisplayMapList also reads it to tell a top-level answer
        /// from an answer about the chosen region.
        /// </summary>
        private MapSet _selected;
        /// <summary>
        /// True while code changes cbxCurrency, so cbxCurrency_SelectedIndexChanged raises neither
        /// ChangeCurrency nor RequestPriceCheck for those changes.
        /// </summary>
        private bool _settingCurrency;

        public MapDataDownloadControl()
        {
            InitializeComponent();
            // Becoming parented is what starts the first list request; nothing is requested in the
            // constructor.
            ParentChanged += new EventHandler(MapDataDownloadControl_ParentChanged);
        }

        #region Events

        public event EventHandler<RequestMapListEventArgs> RequestMapList;
        public event EventHandler<MapDataSiblingEventArgs> RequestMapDataSiblings;
        public event EventHandler<MapDataSelectedEventArgs> MapDataSelected;
        /// <summary>
        /// Carries the selected map set when the user picks another currency. MapSetRefresh accepts
        /// a replacement set with the same ID.
        /// </summary>
        public event EventHandler<MapDataSelectedEventArgs> RequestPriceCheck;
        public event EventHandler<ChangeCurrencyEventArgs> ChangeCurrency;
        /// <summary>
        /// Carries the built cart product together with the selected map set's ID.
        /// </summary>
        public event EventHandler<AddToCartEventArgs> AddToCart;

        #endregion

        #region Event consumers

        public void ConsumeUserChange(UserState state)
        {
            // When called off the UI thread the call is queued with BeginInvoke and this
            // invocation returns at once, so the work happens later on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate() { ConsumeUserChange(state); }));
                return;
            }

            // Licences and prices belong to the account, so an open list is asked for again.
            if ((state == UserState.LoggedOn || state == UserState.LoggedOff) && Parent != null)
            {
                // This also clears the selection and hides its panel before the new list is
                // requested.
                _requestMapList();
            }
        }

        /// <summary>
        /// Another view changed the currency: show the price in it without raising ChangeCurrency.
        /// </summary>
        public void CurrencyChanged(object sender, ChangeCurrencyEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate() { CurrencyChanged(sender, e); }));
                return;
            }

            // _selectCurrency matches by CurrencyId under _settingCurrency, so no ChangeCurrency
            // echoes back; an unknown currency leaves the box as it was.
            _selectCurrency(e.NewCurrency);
            // Redraws the price, which _currentCurrency now reads from the newly selected item.
            _showSelected();
        }

        /// <summary>
        /// Shows the map sets the store manager found. An empty list after choosing a region
        /// means it has no sub-regions; the grid then keeps the region's siblings.
        /// </summary>
        public void DisplayMapList(Collection<MapSet> list)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate() { DisplayMapList(list); }));
                return;
            }

            // Example: a leaf region is clicked and the answer is an empty list; because _selected
            // is set, the grid keeps its current tiles and only the info text changes. An empty
            // list with nothing selected still goes to the grid.
            if (list.Count == 0 && _selected != null)
            {
                lblInfo.Text = GlobalResources.MapDataDownloadControl_ContainsNone;
                return;
            }

            lblInfo.Text = (_selected == null) ? GlobalResources.MapDataDownloadControl_SelectRegion : GlobalResources.MapDataDownloadControl_ContainsMore;
            // New tiles report their clicks to _mapClicked.
            pgdMaps.ApplyData(list, new EventHandler(_mapClicked));
        }

        public void MapSetRefresh(object sender, MapDataSelectedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate() { MapSetRefresh(sender, e); }));
                return;
            }

            // Only data for the region currently shown is taken; other IDs and null data are
            // ignored, so a late answer for an earlier selection cannot replace the current one.
            if (_selected != null && e.TheData != null && e.TheData.ID == _selected.ID)
            {
                // Later price, licence and Add to Cart reads use this replacement object.
                _selected = e.TheData;
                _showSelected();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The main form parents the page while it shows it.
        /// </summary>
        private void MapDataDownloadControl_ParentChanged(object sender, EventArgs e)
        {
            if (Parent != null)
            {
                // The currencies are loaded only on the first showing; later showings keep the
                // list and its selection.
                if (cbxCurrency.Items.Count == 0)
                {
                    _fillCurrencies();
                }
                // Every showing starts again from the top-level list and drops any earlier
                // selection.
                _requestMapList();
            }
        }

        private void _requestMapList()
        {
            // Cleared before the request, so DisplayMapList treats the answer, even an empty one,
            // as a top-level list.
            _selected = null;
            _showSelected();
            lblInfo.Text = GlobalResources.MapDataDownloadControl_GetMaps;
            EventHandler<RequestMapListEventArgs> handler = RequestMapList;
            if (handler != null)
            {
                handler(this, new RequestMapListEventArgs(Builder.Instance.AccountCoordinator.AccountId));
            }
        }

        /// <summary>
        /// A tile raises this with its map set as sender.
        /// </summary>
        private void _mapClicked(object sender, EventArgs e)
        {
            MapSet mapSet = sender as MapSet;
            if (mapSet == null)
            {
                return;
            }

            // The panel shows the region at once; its sub-regions arrive separately through
            // DisplayMapList.
            _selected = mapSet;
            _showSelected();

            EventHandler<MapDataSelectedEventArgs> handler = MapDataSelected;
            if (handler != null)
            {
                handler(this, new MapDataSelectedEventArgs(mapSet));
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // btnUp is disabled without a selection, so this guard covers only a click raised from
            // code.
            if (_selected == null)
            {
                return;
            }

            // The siblings of the chosen region are the children of its parent.
            long parentId = _selected.ParentID;
            EventHandler<MapDataSiblingEventArgs> handler = RequestMapDataSiblings;
            if (handler != null)
            {
                // _selected stays set, so a non-empty answer is shown under the ContainsMore text.
                handler(this, new MapDataSiblingEventArgs(parentId));
            }
        }

        private void btnTop_Click(object sender, EventArgs e)
        {
            _requestMapList();
        }

        private void cbxCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            Currency currency = cbxCurrency.SelectedItem as Currency;
            // Skips code-driven changes and the moments when no item is selected, such as straight
            // after Items.Clear.
            if (_settingCurrency || currency == null)
            {
                return;
            }

            // Other views are told first, then a price check is asked for the selected region
            // only.
            EventHandler<ChangeCurrencyEventArgs> change = ChangeCurrency;
            if (change != null)
            {
                change(this, new ChangeCurrencyEventArgs(currency));
            }

            EventHandler<MapDataSelectedEventArgs> priceCheck = RequestPriceCheck;
            if (_selected != null && priceCheck != null)
            {
                priceCheck(this, new MapDataSelectedEventArgs(_selected));
            }
            // Redraws at once with the price the current map set already holds; zero or less shows
            // a blank price and disables Add to Cart.
            _showSelected();
        }

        private void btnAddToCart_Click(object sender, EventArgs e)
        {
            // Uses the same currency resolution as the price label, so the cart line matches what
            // is shown.
            Currency currency = _currentCurrency();
            if (_selected == null || currency == null)
            {
                return;
            }

            // The cart line is the region's newest version, the one priced; its map set id
            // travels with the order.
            MapSetVersion version = _selected.NewestVersion;
            Product product = new Product();
            product.ProductId = version.ProductID;
            product.SKU = version.SKU;
            product.ProductName = _selected.Name;
            product.ProductType = ProductType.MapData;
            product.CurrencyId = currency.CurrencyId;
            // The price is looked up again for the resolved currency rather than parsed from
            // lblPrice.
            product.UnitPrice = _selected.FindPrice(currency.CurrencyId);

            EventHandler<AddToCartEventArgs> handler = AddToCart;
            if (handler != null)
            {
                handler(this, new AddToCartEventArgs(product, _selected.ID));
            }
        }

        private Currency _currentCurrency()
        {
            // The box's choice wins. Without one the store coordinator's current currency is used,
            // and null is returned if neither exists.
            Currency currency = cbxCurrency.SelectedItem as Currency;
            if (currency == null && Builder.Instance.StoreCoordinator != null)
            {
                currency = Builder.Instance.StoreCoordinator.CurrentCurrency;
            }
            return currency;
        }

        private void _showSelected()
        {
            // With no selection the labels keep their old text but stay hidden.
            pnlSelected.Visible = (_selected != null);
            btnUp.Enabled = (_selected != null);
            if (_selected == null)
            {
                return;
            }

            lblSelectedName.Text = _selected.Name;
            lblLicense.Text = _selected.LicenseDiscovered ? GlobalResources.MapDataDownloadControl_ViewLicensed : string.Empty;
            lblSelectedName.ForeColor = _selected.LicenseDiscovered ? Settings.Default.LicensedColor : Settings.Default.UnlicensedColor;

            Currency currency = _currentCurrency();
            // Example: FindPrice returns 12.5, so the label shows the symbol followed by 12.50 in
            // the current culture's format and Add to Cart is enabled. With no currency or a price
            // of 0 or less the label is empty and the button disabled.
            float price = (currency == null) ? 0 : _selected.FindPrice(currency.CurrencyId);
            lblPrice.Text = (currency == null || price <= 0) ? string.Empty : currency.Symbol + price.ToString("0.00", CultureInfo.CurrentCulture);
            btnAddToCart.Enabled = (price > 0);
        }

        private void _fillCurrencies()
        {
            // Clearing and refilling the box would otherwise raise SelectedIndexChanged and send
            // ChangeCurrency.
            _settingCurrency = true;
            cbxCurrency.Items.Clear();
            foreach (Currency currency in new CurrencyList())
            {
                cbxCurrency.Items.Add(currency);
            }
            _settingCurrency = false;
            // Nothing is selected after the refill, so _currentCurrency falls back to the store
            // coordinator's currency and the box is set to it.
            _selectCurrency(_currentCurrency());
        }

        private void _selectCurrency(Currency currency)
        {
            if (currency == null)
            {
                return;
            }

            _settingCurrency = true;
            // Matching is by CurrencyId, because the argument may be a different Currency object
            // from the box's items; with no match the selection is unchanged.
            foreach (Currency item in cbxCurrency.Items)
            {
                if (item.CurrencyId == currency.CurrencyId)
                {
                    cbxCurrency.SelectedItem = item;
                    break;
                }
            }
            _settingCurrency = false;
        }

        /// <summary>
        /// btnUp starts disabled and pnlSelected hidden, matching the no-selection state that
        /// _showSelected keeps.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblInfo = new Label();
            this.pgdMaps = new PageableDataControl();
            this.pnlSelected = new Panel();
            this.lblSelectedName = new Label();
            this.lblLicense = new Label();
            this.lblPrice = new Label();
            this.cbxCurrency = new ComboBox();
            this.btnAddToCart = new Button();
            this.btnUp = new Button();
            this.btnTop = new Button();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 12);
            this.lblTitle.Size = new Size(300, 24);
            this.lblTitle.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = GlobalResources.MapDataDownloadControl_Title;

            this.btnTop.Location = new Point(440, 10);
            this.btnTop.Size = new Size(110, 26);
            this.btnTop.Name = "btnTop";
            this.btnTop.Text = GlobalResources.MapDataDownloadControl_AllRegions;
            this.btnTop.Click += new EventHandler(btnTop_Click);

            this.btnUp.Location = new Point(556, 10);
            this.btnUp.Size = new Size(110, 26);
            this.btnUp.Name = "btnUp";
            this.btnUp.Text = GlobalResources.MapDataDownloadControl_OtherRegions;
            this.btnUp.Enabled = false;
            this.btnUp.Click += new EventHandler(btnUp_Click);

            this.lblInfo.Location = new Point(20, 40);
            this.lblInfo.Size = new Size(640, 18);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Text = GlobalResources.MapDataDownloadControl_Begin;

            this.pgdMaps.Location = new Point(20, 122);
            this.pgdMaps.Size = new Size(640, 300);
            this.pgdMaps.Name = "pgdMaps";

            this.lblSelectedName.Location = new Point(6, 6);
            this.lblSelectedName.Size = new Size(300, 18);
            this.lblSelectedName.Font = new Font(Font, FontStyle.Bold);
            this.lblSelectedName.Name = "lblSelectedName";

            this.lblLicense.Location = new Point(6, 28);
            this.lblLicense.Size = new Size(300, 18);
            this.lblLicense.Name = "lblLicense";

            this.lblPrice.Location = new Point(310, 6);
            this.lblPrice.Size = new Size(100, 18);
            this.lblPrice.TextAlign = ContentAlignment.TopRight;
            this.lblPrice.Name = "lblPrice";

            this.cbxCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxCurrency.Location = new Point(416, 4);
            this.cbxCurrency.Size = new Size(110, 21);
            this.cbxCurrency.Name = "cbxCurrency";
            this.cbxCurrency.SelectedIndexChanged += new EventHandler(cbxCurrency_SelectedIndexChanged);

            this.btnAddToCart.Location = new Point(532, 2);
            this.btnAddToCart.Size = new Size(100, 26);
            this.btnAddToCart.Name = "btnAddToCart";
            this.btnAddToCart.Text = GlobalResources.ProductControl_AddtoCart;
            this.btnAddToCart.Click += new EventHandler(btnAddToCart_Click);

            this.pnlSelected.Location = new Point(20, 62);
            this.pnlSelected.Size = new Size(640, 54);
            this.pnlSelected.BorderStyle = BorderStyle.FixedSingle;
            this.pnlSelected.Name = "pnlSelected";
            this.pnlSelected.Visible = false;
            this.pnlSelected.Controls.Add(this.lblSelectedName);
            this.pnlSelected.Controls.Add(this.lblLicense);
            this.pnlSelected.Controls.Add(this.lblPrice);
            this.pnlSelected.Controls.Add(this.cbxCurrency);
            this.pnlSelected.Controls.Add(this.btnAddToCart);

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnTop);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.pgdMaps);
            this.Controls.Add(this.pnlSelected);
            this.Name = "MapDataDownloadControl";
            this.Size = new Size(680, 480);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
