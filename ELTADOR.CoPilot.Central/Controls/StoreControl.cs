/*
 * Shows one store section as a top-down list of product rows and keeps a currency box in step with
 * other views. ShowStore raises ChangeContentType and then RequestProductList; the owner answers
 * through FillProductList, which rebuilds the rows and selects the list's currency. The currency
 * box is filled on the first internet enable, and _settingCurrency keeps code-driven selections
 * from raising ChangeCurrency. Each row's Add to Cart button goes out as AddToCart via
 * OnAddToCart.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ELTADOR.Business;
using ELTADOR.CoPilot.Central.Business;

namespace ELTADOR.CoPilot.Central.Controls
{
    /// <summary>
    /// The store: the products of one section in the chosen currency, each with an Add to Cart
    /// button. It asks the store manager for lists through its events and shows what
    /// FillProductList hands back.
    /// </summary>
    public class StoreControl : UserControl
    {
        private Label lblTitle;
        private Label lblCurrency;
        private ComboBox cbxCurrency;
        private FlowLayoutPanel pnlProducts;
        private Label lblNoProducts;

        /// <summary>
        /// Stays None until ShowStore first runs, which keeps ConsumeUserChange from requesting
        /// products before any section was opened.
        /// </summary>
        private StoreContent _content = StoreContent.None;
        // Set while the currency box is changed from code, so no ChangeCurrency is raised then.
        private bool _settingCurrency;

        /// <summary>
        /// Built inside the Builder constructor, so nothing here may use Builder.Instance.
        /// </summary>
        public StoreControl()
        {
            InitializeComponent();
        }

        #region Events

        public event EventHandler<AddToCartEventArgs> AddToCart;
        public event EventHandler<RequestProductListEventArgs> RequestProductList;
        public event EventHandler<ChangeProductListEventArgs> ChangeContentType;
        public event EventHandler<ChangeCurrencyEventArgs> ChangeCurrency;

        /// <summary>
        /// Passes the sender through unchanged; rows pass this control, so handlers see the store
        /// control, not the button.
        /// </summary>
        public void OnAddToCart(object sender, AddToCartEventArgs e)
        {
            EventHandler<AddToCartEventArgs> handler = AddToCart;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        #endregion

        #region Event consumers

        /// <summary>
        /// Opens a store section: the list is switched to the section's product type and asked
        /// for again, which fills it when the customer changed.
        /// </summary>
        public void ShowStore(object sender, ShowStoreEventArgs e)
        {
            _content = e.Content;
            lblTitle.Text = _titleOf(_content);

            ProductType type;
            // _productTypeOf returns false for None and any content it doesn't list, so no
            // ChangeContentType is raised then, though products are still requested.
            if (_productTypeOf(_content, out type))
            {
                EventHandler<ChangeProductListEventArgs> change = ChangeContentType;
                if (change != null)
                {
                    change(this, new ChangeProductListEventArgs(type));
                }
            }

            // Requested whether or not the type changed, so reopening the same section also
            // refreshes it.
            _requestProducts();
        }

        public void ConsumeInternetPermissionChanged(object sender, InternetPermissionChangedEventArgs e)
        {
            // Only the first enable fills the box; a later enable, or a disable, changes nothing.
            if (e.Enabled && cbxCurrency.Items.Count == 0)
            {
                // The currency list is read from the store service, so only once online.
                CurrencyList currencies = new CurrencyList();
                // _fillCurrencies moves itself to the UI thread if this event arrives on another
                // thread.
                _fillCurrencies(currencies);
            }
        }

        public void ConsumeUserChange(UserState state)
        {
            // Prices and products depend on the customer, so an open store asks again.
            if ((state == UserState.LoggedOn || state == UserState.LoggedOff) && _content != StoreContent.None)
            {
                // Stores with no section open stay quiet.
                _requestProducts();
            }
        }

        /// <summary>
        /// Another view changed the currency: select it here without raising ChangeCurrency again.
        /// </summary>
        public void CurrencyChanged(object sender, ChangeCurrencyEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate() { CurrencyChanged(sender, e); }));
                return;
            }

            // Selecting under _settingCurrency keeps this from being sent back out as
            // ChangeCurrency.
            _selectCurrency(e.NewCurrency);
        }

        /// <summary>
        /// Shows the products of the list's current type and currency.
        /// </summary>
        public void FillProductList(ProductList list)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate() { FillProductList(list); }));
                return;
            }

            // Layout is suspended while the rows are replaced, so the panel lays out once at
            // ResumeLayout.
            pnlProducts.SuspendLayout();
            pnlProducts.Controls.Clear();
            // Without a list currency, prices show with no symbol.
            string symbol = list.CurrentCurrency != null ? list.CurrentCurrency.Symbol : string.Empty;
            for (int i = 0; i < list.Count; i++)
            {
                pnlProducts.Controls.Add(_createProductRow(list[i], symbol));
            }
            // lblNoProducts is added to Controls before pnlProducts, so it draws above the panel
            // at the same spot.
            lblNoProducts.Visible = (list.Count == 0);
            // Done after the rows and under _settingCurrency, so showing a list never raises
            // ChangeCurrency.
            _selectCurrency(list.CurrentCurrency);
            pnlProducts.ResumeLayout();
        }

        #endregion

        #region Private methods

        private void _requestProducts()
        {
            EventHandler<RequestProductListEventArgs> request = RequestProductList;
            if (request != null)
            {
                // The account ID is read at request time, so it reflects the latest logon state.
                request(this, new RequestProductListEventArgs(Builder.Instance.AccountCoordinator.AccountId));
            }
        }

        private static bool _productTypeOf(StoreContent content, out ProductType type)
        {
            switch (content)
            {
                case StoreContent.Maps: type = ProductType.MapData; return true;
                case StoreContent.MapExtras: type = ProductType.MapOverlay; return true;
                case StoreContent.POI: type = ProductType.POI; return true;
                case StoreContent.Voices: type = ProductType.Voice; return true;
                case StoreContent.Themes: type = ProductType.Theme; return true;
                case StoreContent.Subscriptions: type = ProductType.Subscription; return true;
            }
            // Placeholder only to satisfy the out parameter; callers must check the false return
            // before using it.
            type = ProductType.MapData;
            return false;
        }

        private static string _titleOf(StoreContent content)
        {
            switch (content)
            {
                case StoreContent.Maps: return GlobalResources.Store_MarketingMaps;
                case StoreContent.MapExtras: return GlobalResources.Store_MapExtras;
                case StoreContent.POI: return GlobalResources.Store_MarketingPointsOfInterest;
                case StoreContent.Voices: return GlobalResources.Store_MarketingVoices;
                case StoreContent.Themes: return GlobalResources.Store_MarketingThemes;
                case StoreContent.Subscriptions: return GlobalResources.Store_LiveServices;
            }
            // Unmapped content falls back to the enum name, so None shows as "None".
            return content.ToString();
        }

        private void _fillCurrencies(CurrencyList currencies)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate() { _fillCurrencies(currencies); }));
                return;
            }

            // Clearing and adding items raises SelectedIndexChanged, which the flag mutes.
            _settingCurrency = true;
            cbxCurrency.Items.Clear();
            foreach (Currency currency in currencies)
            {
                cbxCurrency.Items.Add(currency);
            }
            _settingCurrency = false;
        }

        private void _selectCurrency(Currency currency)
        {
            if (currency == null)
            {
                return;
            }

            _settingCurrency = true;
            foreach (Currency item in cbxCurrency.Items)
            {
                // Matches by CurrencyId, not object identity; with no match the selection stays as
                // it was.
                if (item.CurrencyId == currency.CurrencyId)
                {
                    cbxCurrency.SelectedItem = item;
                    break;
                }
            }
            _settingCurrency = false;
        }

        private void cbxCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            Currency currency = cbxCurrency.SelectedItem as Currency;
            EventHandler<ChangeCurrencyEventArgs> handler = ChangeCurrency;
            // ChangeCurrency goes out only for a user's pick that leaves a currency selected.
            if (!_settingCurrency && currency != null && handler != null)
            {
                handler(this, new ChangeCurrencyEventArgs(currency));
            }
        }

        private Control _createProductRow(Product product, string symbol)
        {
            Panel row = new Panel();
            row.Size = new Size(640, 64);
            row.Margin = new Padding(0, 0, 0, 6);
            row.BorderStyle = BorderStyle.FixedSingle;

            Label name = new Label();
            name.Text = product.ProductName;
            name.Font = new Font(Font, FontStyle.Bold);
            name.Location = new Point(6, 4);
            name.Size = new Size(420, 18);

            Label description = new Label();
            description.Text = product.ProductDescription;
            description.AutoEllipsis = true;
            description.Location = new Point(6, 24);
            description.Size = new Size(420, 34);

            Label price = new Label();
            // Example: 9.5 shows the symbol followed by 9.50, while 0 or any negative price shows
            // the free-product text instead.
            price.Text = (product.UnitPrice > 0)
                ? symbol + product.UnitPrice.ToString("0.00", CultureInfo.CurrentCulture)
                : GlobalResources.Store_FreeProduct;
            price.TextAlign = ContentAlignment.TopRight;
            price.Location = new Point(430, 4);
            price.Size = new Size(90, 18);

            Button add = new Button();
            add.Text = GlobalResources.ProductControl_AddtoCart;
            add.Location = new Point(530, 18);
            add.Size = new Size(100, 26);
            // The anonymous method captures this row's product, so each button adds its own
            // product, and this control is the sender.
            add.Click += delegate { OnAddToCart(this, new AddToCartEventArgs(product)); };

            row.Controls.Add(name);
            row.Controls.Add(description);
            row.Controls.Add(price);
            row.Controls.Add(add);
            return row;
        }

        /// <summary>
        /// lblNoProducts and pnlProducts share the same top-left spot; only the product panel is
        /// anchored on all sides.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblCurrency = new Label();
            this.cbxCurrency = new ComboBox();
            this.pnlProducts = new FlowLayoutPanel();
            this.lblNoProducts = new Label();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 12);
            this.lblTitle.Size = new Size(360, 24);
            this.lblTitle.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            this.lblTitle.Name = "lblTitle";

            this.lblCurrency.Location = new Point(420, 16);
            this.lblCurrency.Size = new Size(70, 20);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Text = GlobalResources.StoreControl_Currency;

            this.cbxCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxCurrency.Location = new Point(494, 12);
            this.cbxCurrency.Size = new Size(166, 21);
            this.cbxCurrency.Name = "cbxCurrency";
            this.cbxCurrency.SelectedIndexChanged += new EventHandler(cbxCurrency_SelectedIndexChanged);

            this.lblNoProducts.Location = new Point(20, 48);
            this.lblNoProducts.Size = new Size(640, 20);
            this.lblNoProducts.Name = "lblNoProducts";
            this.lblNoProducts.Text = GlobalResources.StoreControl_NoProducts;
            this.lblNoProducts.Visible = false;

            this.pnlProducts.Location = new Point(20, 48);
            this.pnlProducts.Size = new Size(660, 420);
            this.pnlProducts.FlowDirection = FlowDirection.TopDown;
            this.pnlProducts.WrapContents = false;
            this.pnlProducts.AutoScroll = true;
            this.pnlProducts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlProducts.Name = "pnlProducts";

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblCurrency);
            this.Controls.Add(this.cbxCurrency);
            this.Controls.Add(this.lblNoProducts);
            this.Controls.Add(this.pnlProducts);
            this.Name = "StoreControl";
            this.Size = new Size(680, 480);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
