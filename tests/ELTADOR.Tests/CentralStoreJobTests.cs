/*
 * These tests drive Central's store views the way a user would, by calling the click handlers that
 * Builder wires up, and then read the views' controls back to check what the store sent. Every
 * touch of a control goes through the fixture's OnUserInterface or Read, which run on Central's
 * own user-interface thread. Store answers arrive later, so the tests poll with WaitFor from the
 * test thread. Builder.Instance, its cart, the chosen currency and the parsed footprint are shared
 * by every test in the collection. Each test therefore logs on first, empties the cart where it
 * fills it, and restores the currency and footprint in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELTADOR.Business;
using ELTADOR.CoPilot.Central;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Controls;
using ELTADOR.CoPilot.Central.Forms;
using Xunit;
using static ELTADOR.Tests.CentralFixture;

namespace ELTADOR.Tests
{
    /// <summary>
    /// Central's store jobs (landing pages, store sections and currency, marketing tiles, map
    /// regions, cart and checkout, receipt download), driven through the handlers of its views as
    /// Builder joins them, against the store stand-in.
    /// </summary>
    [Collection("Device folder")]
    public class CentralStoreJobTests : IClassFixture<CentralFixture>
    {
        /// <summary>
        /// Before the second payment, CheckoutTaxes… passes this number to Store.Approve. Every
        /// other number, including the one paid with first, is declined.
        /// </summary>
        private const string ApprovedCard = "4111111111111111";
        /// <summary>
        /// The fixture is shared by every test in the class and collection. Its user-interface
        /// thread and the Builder singleton carry state from one test to the next.
        /// </summary>
        private readonly CentralFixture _central;

        public CentralStoreJobTests(CentralFixture central)
        {
            _central = central;
        }

        [Fact]
        public void StoreLandingPageOpensTheChosenSection()
        {
            // Product lists and marketing tiles are filled for the logged-on AccountId, so each
            // test starts by making sure account 1001 is on.
            LogOn();
            _central.OnUserInterface(() =>
            {
                Builder b = Builder.Instance;
                // Click raises the control's Click event through its protected OnClick, so the
                // handlers Builder attached run just as they would for a real click.
                Click(Find<Control>(b.Navigator, "btnStore"));
                Assert.Same(b.StoreLandingPage, b.FormMain.CurrentView);
                Click(Find<Control>(b.StoreLandingPage, "btnVoices"));
                Assert.Same(b.StoreControl, b.FormMain.CurrentView);
                Assert.Equal(ProductType.Voice, b.StoreCoordinator.ProductList.CurrentType);
            });
            // ProductNames runs outside OnUserInterface because ProductRows sleeps while it polls.
            // Sleeping on the user-interface thread would keep the store's answer from ever
            // reaching the view.
            Assert.Contains("US English Voice", ProductNames());

            // A list filled anew keeps to the chosen type.
            ProductList list = new ProductList();
            // CurrentType is set before Fill so the list asks only for that type. Fill answers
            // later, so Count is polled for up to 20 seconds.
            list.CurrentType = ProductType.Voice;
            list.Fill(Builder.Instance.AccountCoordinator.AccountId);
            Assert.True(CentralFixture.WaitFor(() => list.Count > 0, 20));
            // The list is read by index, so the range 0..Count-1 lets every entry be checked.
            Assert.All(Enumerable.Range(0, list.Count), i => Assert.Equal(ProductType.Voice, list[i].ProductType));
        }

        [Fact]
        public void StoreSectionListsItsProductsAndPricesThemInTheChosenCurrency()
        {
            LogOn();
            // The window must be shown because Visible reads false for any control whose parent is
            // hidden. Without it, lblNoProducts could never be seen as visible.
            _central.ShowMainWindow();
            try
            {
                // Prices are formatted in the chosen currency, so dollars are picked first. The
                // finally block restores dollars for the later tests, which expect "$49.95" and "$
                // 49.95".
                SelectCurrency("US Dollars");
                _central.OnUserInterface(() => Builder.Instance.Navigator.OnViewStore(StoreContent.Themes));
                Assert.Equal(new[] { "Night Theme|Dark colours for night driving|$2.99" }, ProductRows());

                // The theme has no euro price; the voice has.
                SelectCurrency("Euros");
                // An empty array means lblNoProducts is showing and pnlProducts holds no rows. A
                // null would instead mean the store never answered within the wait.
                Assert.Empty(ProductRows());
                Assert.True(_central.Read(() => Find<Label>(Builder.Instance.StoreControl, "lblNoProducts").Visible));
                _central.OnUserInterface(() => Builder.Instance.Navigator.OnViewStore(StoreContent.Voices));
                Assert.Equal(new[] { "US English Voice|Spoken street names in US English|€7.95" }, ProductRows());
            }
            finally
            {
                SelectCurrency("US Dollars");
            }
        }

        [Fact]
        public void MarketingTilesOfTheAccountShowOnTheHomePageAndOpenTheirStoreSection()
        {
            LogOn();
            List<MarketingContentControl> tiles = Tiles();
            // ContentId comes from each tile's private _currentContent field. The ids are sorted
            // because the order of tiles in the control tree is not part of the check.
            Assert.Equal(new[] { 1, 2 }, tiles.Select(t => Field<MarketingContent>(t, "_currentContent").ContentId).OrderBy(i => i));

            _central.OnUserInterface(() =>
            {
                Builder b = Builder.Instance;
                // The image handler does not use its sender here, so null is passed. Tile 1 opens
                // the map regions page rather than a product.
                Call(Tile(tiles, 1), "pnlImage_Click", null, EventArgs.Empty);
                Assert.Same(b.MapDataDownloader, b.FormMain.CurrentView);
            });
        }

        [Fact]
        public void ProductTileFillsTheProductDetailsIntoTheCart()
        {
            LogOn();
            List<MarketingContentControl> tiles = Tiles();
            _central.OnUserInterface(() =>
            {
                Builder b = Builder.Instance;
                // The cart is emptied first so that MyOrder[0] is the tile's item. It is emptied
                // again at the end so later tests start with no items.
                b.StoreCoordinator.CreateNewCart();
                Call(Tile(tiles, 2), "pnlImage_Click", null, EventArgs.Empty);

                OrderItem item = b.StoreCoordinator.MyOrder[0];
                Assert.Equal(1, b.StoreCoordinator.OrderItemsCount);
                Assert.Equal(103, item.ProductId);
                Assert.Equal("THEME-NIGHT", item.SKU);
                Assert.Equal("Night Theme", item.ProductName);
                Assert.Equal(2.99f, item.UnitPrice);
                // The main window's cart button shows the item count, here 1 after one tile click.
                Assert.Equal("Cart (1)", Find<Control>(b.FormMain, "btnCart").Text);
                b.StoreCoordinator.CreateNewCart();
            });
        }

        [Fact]
        public void MapRegionsShowLicenceSubRegionsSiblingsAndPriceAndGoIntoTheCart()
        {
            LogOn();
            // The swapped footprint licenses map set 1. This is what gives North America and its
            // sub-region the licensed colour.
            WithLicensedFootprint(() =>
            {
                MapDataDownloadControl maps = Builder.Instance.MapDataDownloader;
                _central.OnUserInterface(() =>
                {
                    // The cart is reset before the maps page opens, so MyOrder[0] below can only
                    // be the region added here.
                    Builder.Instance.StoreCoordinator.CreateNewCart();
                    Builder.Instance.Navigator.OnViewStore(StoreContent.Maps);
                });
                // Tiles of an earlier visit stay until the page's answer replaces them.
                Assert.True(CentralFixture.WaitFor(() => _central.Read(() => MapTiles().Count == 2 && MapTiles().ContainsKey("North America")
                    && MapTiles()["North America"].ForeColor == LicensedColor()), 20));
                _central.OnUserInterface(() =>
                {
                    Assert.Equal(new[] { "North America", "Western Europe" }, MapTiles().Keys.OrderBy(n => n));
                    // Western Europe is not covered by the swapped footprint, so it keeps a colour
                    // other than the licensed one.
                    Assert.NotEqual(LicensedColor(), MapTiles()["Western Europe"].ForeColor);
                });

                // The region shows its sub-regions (licensed through it), its licence and its price.
                System.Resources.ResourceManager texts = new System.Resources.ResourceManager("ELTADOR.CoPilot.Central.Localization.GlobalResources", typeof(MainForm).Assembly);
                // The handler belongs to the tile that holds the name label, which is the label's
                // Parent. Clicking it asks the store for the sub-regions, which replace the grid
                // later.
                _central.OnUserInterface(() => Call(MapTiles()["North America"].Parent, "lblSetName_Click", null, EventArgs.Empty));
                Assert.True(CentralFixture.WaitFor(() => _central.Read(() => MapTiles().Count == 1 && MapTiles().ContainsKey("USA East")), 20));
                _central.OnUserInterface(() =>
                {
                    // USA East shows as licensed through its parent North America, not through a
                    // licence of its own.
                    Assert.Equal(LicensedColor(), MapTiles()["USA East"].ForeColor);
                    // The price is in dollars because the currency test puts US Dollars back in
                    // its finally block.
                    Assert.Equal("$49.95", Find<Label>(maps, "lblPrice").Text);
                    Assert.Equal(texts.GetString("MapDataDownloadControl_ViewLicensed"), Find<Label>(maps, "lblLicense").Text);

                    // This adds the region currently open on the page, North America, not the
                    // sub-region tile shown in the grid.
                    Call(maps, "btnAddToCart_Click", null, EventArgs.Empty);
                    OrderItem item = Builder.Instance.StoreCoordinator.MyOrder[0];
                    Assert.Equal(101, item.ProductId);
                    Assert.Equal("MAP-NA-2012", item.SKU);
                    Assert.Equal(49.95f, item.UnitPrice);
                    // The order's MapSetIds holds "1", the same MAPID that the footprint of
                    // WithLicensedFootprint licenses.
                    Assert.Equal("1", Builder.Instance.StoreCoordinator.MyOrder.MapSetIds);
                });

                // A sub-region without sub-regions keeps the grid; Other Regions shows its siblings,
                // the sub-regions of its parent.
                Func<string, bool> info = key => _central.Read(() => Find<Label>(maps, "lblInfo").Text == texts.GetString(key));
                // USA East has no sub-regions, so the grid is kept and only lblInfo changes to the
                // ContainsNone text.
                _central.OnUserInterface(() => Call(MapTiles()["USA East"].Parent, "lblSetName_Click", null, EventArgs.Empty));
                Assert.True(CentralFixture.WaitFor(() => info("MapDataDownloadControl_ContainsNone"), 20));
                // Up shows the siblings: the sub-regions of USA East's parent, which include USA
                // East itself.
                _central.OnUserInterface(() => Call(maps, "btnUp_Click", null, EventArgs.Empty));
                Assert.True(CentralFixture.WaitFor(() => info("MapDataDownloadControl_ContainsMore") && _central.Read(() => MapTiles().ContainsKey("USA East")), 20));
                _central.OnUserInterface(() => Builder.Instance.StoreCoordinator.CreateNewCart());
            });
        }

        [Fact]
        public void CheckoutTaxesTheAddressDeclinesAnUnapprovedCardAndOrdersWithAnApprovedOne()
        {
            LogOn();
            // The cart's steps are tracked by the visibility of pnlAddress and pnlConfirm, which
            // only reads true while the main window is shown.
            _central.ShowMainWindow();
            CartControl cart = Builder.Instance.ShoppingCart;
            _central.OnUserInterface(() => Builder.Instance.StoreCoordinator.CreateNewCart());
            AddNorthAmericaRegionToCart();
            _central.OnUserInterface(() =>
            {
                OpenCart();
                Assert.Equal("$ 49.95", Find<Label>(cart, "lblSubTotalValue").Text);
                EnterNewYorkAddress(cart);
                // New York City: 8.875 %, on the cart's 49.95.
                Assert.Equal("$ 4.43", Find<Label>(cart, "lblConfirmTaxValue").Text);
                // 49.95 × 0.08875 = 4.433…, shown as 4.43. The total is then 49.95 + 4.43 = 54.38.
                Assert.Equal("$ 54.38", Find<Label>(cart, "lblConfirmTotalValue").Text);
            });

            // The billing stand-in declines every card a test did not approve. The cart would
            // show the answer in a dialog, so the answer is taken here instead.
            StoreManager store = Builder.Instance.StoreCoordinator;
            // The result stays null unless the store raises its event while PayWith runs. In that
            // case the check on ValidCard below throws instead of failing cleanly.
            CreditCardValidationCompletedEventArgs declined = null;
            EventHandler<CreditCardValidationCompletedEventArgs> seen = (s, e) => declined = e;
            _central.OnUserInterface(() =>
            {
                // The cart's handler is removed before the test's own handler is added, so the
                // declined answer opens no dialog. The finally block swaps them back even if
                // PayWith throws, so the cart sees the approved answer later.
                store.CreditCardValidationComplete -= cart.CreditCardResult;
                store.CreditCardValidationComplete += seen;
                try
                {
                    PayWith(cart, "4000000000000002");
                }
                finally
                {
                    store.CreditCardValidationComplete -= seen;
                    store.CreditCardValidationComplete += cart.CreditCardResult;
                }
            });
            Assert.False(declined.ValidCard);

            // Once approved, the same card details that were declined before lead through to the
            // receipt.
            _central.Store.Approve(ApprovedCard);
            _central.OnUserInterface(() =>
            {
                Builder b = Builder.Instance;
                PayWith(cart, ApprovedCard);
                Assert.Same(b.Receipt, b.FormMain.CurrentView);
                // A successful order empties the cart, so the count returns to 0.
                Assert.Equal(0, b.StoreCoordinator.OrderItemsCount);
                // The receipt adds one control per ordered item, whose Text is the item's name.
                Assert.Equal(new[] { "North America" }, Find<Control>(b.Receipt, "pnlItemsContainer").Controls.Cast<Control>().Select(c => c.Text));
                // The region was ordered as its newest map version, which the store delivers.
                StoreDownload maps = Field<StoreDownloadCollection>(b.Receipt, "_downloadCollection").Cast<StoreDownload>().Single();
                // The order was for the 2012.04 map, although the footprint licensed 2011.04. The
                // URL is the fixture's FilesUrl followed by the path of the zip.
                Assert.Equal(_central.Store.FilesUrl + "maps/ELTADOR.NA.2012.04.zip", maps.HttpDownloadUrl);
            });
        }

        #region Helpers

        /// <summary>Logs the NA store account on through the account coordinator, unless it is.</summary>
        private void LogOn()
        {
            InternetConnection.Instance.ConnectedToInternet();
            _central.OnUserInterface(() =>
            {
                AccountManager account = Builder.Instance.AccountCoordinator;
                // A different account is logged off first, so every test ends up on account 1001
                // whatever ran before it. When 1001 is already on, nothing happens.
                if (account.LoggedOn && account.AccountId != 1001)
                {
                    account.LogOff(this, EventArgs.Empty);
                }
                if (!account.LoggedOn)
                {
                    account.LogOn(Builder.Instance.MyAccount, new LogOnRequestEventArgs("driver@example.com", "Drive2026", false));
                }
                Assert.Equal(1001, account.AccountId);
            });
        }

        /// <summary>Chooses North America on the map regions page and adds it to the cart.</summary>
        private void AddNorthAmericaRegionToCart()
        {
            MapDataDownloadControl maps = Builder.Instance.MapDataDownloader;
            _central.OnUserInterface(() => Builder.Instance.Navigator.OnViewStore(StoreContent.Maps));
            // The page fills its tiles after the store answers, so the North America tile is
            // waited for before it is clicked.
            Assert.True(CentralFixture.WaitFor(() => _central.Read(() => MapTiles().ContainsKey("North America")), 20));
            _central.OnUserInterface(() =>
            {
                // Clicking opens North America, and the add then puts that open region into the
                // cart.
                Call(MapTiles()["North America"].Parent, "lblSetName_Click", null, EventArgs.Empty);
                Call(maps, "btnAddToCart_Click", null, EventArgs.Empty);
            });
        }

        /// <summary>Opens the cart from the main window.</summary>
        private static void OpenCart()
        {
            Builder b = Builder.Instance;
            Call(b.FormMain, "btnCart_Click", null, EventArgs.Empty);
            Assert.Same(b.ShoppingCart, b.FormMain.CurrentView);
            // ddlCountry is checked so that CartControl_Load runs only while the cart's lists are
            // still empty.
            if (Find<ComboBox>(b.ShoppingCart, "ddlCountry").Items.Count == 0)
            {
                // The lists are asked for when the cart first loads on screen.
                Call(b.ShoppingCart, "CartControl_Load", null, EventArgs.Empty);
            }
        }

        /// <summary>Types a New York City address on the cart's address step and goes on to confirm.</summary>
        private static void EnterNewYorkAddress(CartControl cart)
        {
            // The first Next leaves the item list for the address step. The second Next, after the
            // fields are typed, moves on to confirm.
            Call(cart, "btnNext_Click", null, EventArgs.Empty);
            Assert.True(Find<Control>(cart, "pnlAddress").Visible);
            Find<ComboBox>(cart, "ddlAddresses").SelectedIndex = 0;
            Find<TextBox>(cart, "txtAddress1").Text = "1 Main Street";
            Find<TextBox>(cart, "txtCity").Text = "New York";
            // SelectedValue can only match entries that CartControl_Load has already put in the
            // country and state lists.
            Find<ComboBox>(cart, "ddlCountry").SelectedValue = "United States";
            Find<ComboBox>(cart, "ddlStates").SelectedValue = "NY";
            Find<TextBox>(cart, "txtZip").Text = "10001";
            Call(cart, "btnNext_Click", null, EventArgs.Empty);
            Assert.True(Find<Control>(cart, "pnlConfirm").Visible);
        }

        private static void PayWith(CartControl cart, string cardNumber)
        {
            ComboBox cards = Find<ComboBox>(cart, "ddlCreditCards");
            cards.SelectedValue = "5";
            Find<TextBox>(cart, "txtNameOnCard").Text = "Dana Driver";
            Find<TextBox>(cart, "txtCardNo").Text = cardNumber;
            Find<TextBox>(cart, "txtSecurityCode").Text = "123";
            ComboBox month = Find<ComboBox>(cart, "ddlExpMonth");
            month.SelectedIndex = month.Items.Count - 1;
            ComboBox year = Find<ComboBox>(cart, "ddlExpYear");
            year.SelectedIndex = year.Items.Count - 1;
            // Submitting validates the card through the store coordinator. The result goes to
            // whichever CreditCardValidationComplete handlers are attached at that moment.
            Call(cart, "btnSubmit_Click", null, EventArgs.Empty);
        }

        /// <summary>Parses a footprint licensing map set 1 for the action, then the fixture's again.</summary>
        private void WithLicensedFootprint(Action action)
        {
            // This footprint holds one active licence, with product key K1, covering map id 1 with
            // region ELTADOR.NA.2011.04.
            string footprint = "<DEVICEINFO>\n<APPVERSION>9.1.0</APPVERSION>\n<PLATFORM>ppc</PLATFORM>\n<LICENSEINFO>\n<LICENSE>\n"
                + "<PRODUCTKEY>K1</PRODUCTKEY>\n<ACTIVE>1</ACTIVE>\n<DATAREGIONINFO>\n<DATAREGION>\n<MAPID>1</MAPID>\n"
                + "<REGIONNAME>ELTADOR.NA.2011.04</REGIONNAME>\n</DATAREGION>\n</DATAREGIONINFO>\n</LICENSE>\n</LICENSEINFO>\n</DEVICEINFO>\n";
            // This is the fixture's DeviceInfo.xml. It is read back afterwards to restore the
            // licences of the shared footprint.
            string device = Path.Combine(_central.Device, "Storage Card", "copilot", "save", "DeviceInfo.xml");
            // Clear runs before each Parse so that the licences of the previous footprint do not
            // remain alongside the new ones.
            FootprintReader.Instance.Clear();
            FootprintReader.Instance.Parse(System.Text.Encoding.UTF8.GetBytes(footprint));
            try
            {
                action();
            }
            finally
            {
                FootprintReader.Instance.Clear();
                // This runs in finally, so later tests see the fixture's licences even when the
                // action fails.
                FootprintReader.Instance.Parse(File.ReadAllBytes(device));
            }
        }

        /// <summary>The map set names on the map regions page, each with its label.</summary>
        private static Dictionary<string, Label> MapTiles()
        {
            // This must run on the user-interface thread, and callers wrap it in Read or
            // OnUserInterface. Indexing [0] throws if pgdMaps is missing. ToDictionary throws if
            // two tiles show the same name.
            return Builder.Instance.MapDataDownloader.Controls.Find("pgdMaps", true)[0].Controls.Find("lblSetName", true)
                .Cast<Label>().ToDictionary(l => l.Text);
        }

        private static Color LicensedColor()
        {
            // The tiles of licensed map sets are drawn in this colour from Central's settings, so
            // it is read from there rather than fixed in the test.
            return (Color)Settings()["LicensedColor"];
        }

        private List<MarketingContentControl> Tiles()
        {
            List<MarketingContentControl> tiles = null;
            Assert.True(CentralFixture.WaitFor(() =>
            {
                // Each poll re-reads the whole control tree and keeps the latest list. If no tile
                // appears within 20 seconds, the Assert fails.
                tiles = _central.Read(() => All<MarketingContentControl>(Builder.Instance.OnlineContent));
                return tiles.Count > 0;
            }, 20));
            return tiles;
        }

        private static MarketingContentControl Tile(List<MarketingContentControl> tiles, int contentId)
        {
            // Single throws unless exactly one tile carries the content id.
            return tiles.Single(t => Field<MarketingContent>(t, "_currentContent").ContentId == contentId);
        }

        /// <summary>Name, description and price of each product row the store shows, once it has answered.</summary>
        private string[] ProductRows()
        {
            string[] rows = null;
            CentralFixture.WaitFor(() =>
            {
                rows = _central.Read(() =>
                {
                    StoreControl store = Builder.Instance.StoreControl;
                    // With no rows and no "no products" label, the store has not answered yet.
                    // Null tells WaitFor to keep polling.
                    if (!Find<Label>(store, "lblNoProducts").Visible && Find<Control>(store, "pnlProducts").Controls.Count == 0)
                    {
                        return null;
                    }
                    // Each row becomes the texts of its labels joined by "|", for example "Night
                    // Theme|Dark colours for night driving|$2.99".
                    return Find<Control>(store, "pnlProducts").Controls.Cast<Control>()
                        .Select(row => string.Join("|", row.Controls.OfType<Label>().Select(l => l.Text))).ToArray();
                });
                return rows != null;
            }, 20);
            // The result of WaitFor is ignored, so after 20 seconds without an answer this returns
            // null and the caller's check fails.
            return rows;
        }

        private string[] ProductNames()
        {
            // The name is the first of the "|"-joined label texts.
            return ProductRows().Select(r => r.Split('|')[0]).ToArray();
        }

        private void SelectCurrency(string name)
        {
            _central.OnUserInterface(() =>
            {
                ComboBox currencies = Find<ComboBox>(Builder.Instance.StoreControl, "cbxCurrency");
                // Single throws if no currency has the name. Setting SelectedItem updates
                // CurrentCurrency at once, which the next line checks.
                currencies.SelectedItem = currencies.Items.Cast<Currency>().Single(c => c.Name == name);
                Assert.Equal(name, Builder.Instance.StoreCoordinator.CurrentCurrency.Name);
            });
        }

        private static List<T> All<T>(Control parent) where T : Control
        {
            List<T> found = new List<T>();
            // The search goes depth first and includes nested controls. A match is added before
            // any matches among its own children.
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    found.Add((T)child);
                }
                found.AddRange(All<T>(child));
            }
            return found;
        }

        private static void Click(Control control)
        {
            // OnClick is protected, so it is reached through Call, which searches the control's
            // base classes.
            Call(control, "OnClick", EventArgs.Empty);
        }

        #endregion
    }
}
