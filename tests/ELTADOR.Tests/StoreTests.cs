using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using ELTADOR.Business;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.Net;
using Xunit;

namespace ELTADOR.Tests
{
    /// <summary>
    /// Starts the store stand-in in this process on free ports and points Central's store
    /// service at it.
    /// </summary>
    public sealed class StoreServiceFixture : IDisposable
    {
        private static readonly object _lock = new object();
        private static ELTADOR.Stubs.StoreService.StoreService _service;
        private static string _serviceUrl, _filesUrl;

        public string FilesUrl { get { return _filesUrl; } }

        /// <summary>One stand-in serves the whole run; every fixture points the store service at it.</summary>
        public StoreServiceFixture()
        {
            lock (_lock)
            {
                if (_service == null)
                {
                    CentralBusinessTests.UseTempAppData();

                    // Asynchronous store answers arrive on the thread pool; Mono adds threads slowly.
                    int workers, io;
                    ThreadPool.GetMinThreads(out workers, out io);
                    ThreadPool.SetMinThreads(Math.Max(workers, 32), Math.Max(io, 32));

                    _serviceUrl = string.Format("http://127.0.0.1:{0}/ELTADORWebStoreService.asmx", FreePort());
                    _filesUrl = string.Format("http://127.0.0.1:{0}/files/", FreePort());
                    _service = ELTADOR.Stubs.StoreService.Program.Start(_serviceUrl, _filesUrl);
                }
            }
            Common.StoreService.Url = _serviceUrl;
            InternetConnection.Instance.AutoConnect = true;
        }

        /// <summary>Lets the stand-in's billing approve this card number.</summary>
        public void Approve(string cardNumber)
        {
            _service.ApproveCard(cardNumber);
        }

        public void Dispose()
        {
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>The store service and the internet permission are shared by the whole process.</summary>
    [CollectionDefinition("Store", DisableParallelization = true)]
    public class StoreCollection : ICollectionFixture<StoreServiceFixture>
    {
    }

    [Collection("Store")]
    public class StoreTests
    {
        private const string Email = "driver@example.com";
        private const string Password = "Drive2026";
        private readonly StoreServiceFixture _store;

        public StoreTests(StoreServiceFixture store)
        {
            _store = store;
        }

        [Fact]
        public void LogOnChecksThePasswordAgainstTheStoreAccounts()
        {
            AccountManager am = new AccountManager();
            am.StayLoggedIn = false;
            List<UserState> states = new List<UserState>();
            am.UserStateChange += states.Add;

            am.LogOn(this, new LogOnRequestEventArgs(Email, "wrong", false));
            Assert.False(am.LoggedOn);
            Assert.Equal(new[] { UserState.LoggingOn, UserState.LogOnFailed }, states.ToArray());

            am.LogOn(this, new LogOnRequestEventArgs(Email, Password, false));
            Assert.True(am.LoggedOn);
            Assert.Equal(1001, am.AccountId);
            Assert.Equal("Dana Driver", am.FullName);
            Assert.Equal(UserState.LoggedOn, states.Last());
        }

        [Fact]
        public void NewCustomerIsSavedAndLoggedOnAndItsEmailCannotBeTakenAgain()
        {
            string email = "new-" + Guid.NewGuid().ToString("N") + "@example.com";
            AccountManager am = NewCustomer(email);
            Assert.True(am.LoggedOn);
            Assert.True(am.AccountId > 1002);

            AccountManager other = new AccountManager();
            other.StayLoggedIn = false;
            other.AccountEmail = email;
            other.AccountPassword = "Other2026";
            SaveCustomerCompletedEventArgs result = null;
            other.SaveCustomerCompleted += (s, e) => result = e;
            other.SaveCustomer(this, new SaveCustomerEventArgs(null, true));
            Assert.False(result.Success);
            Assert.Equal("Error_DuplicateEmail", result.Message);
            Assert.False(other.LoggedOn);
        }

        [Fact]
        public void SavedAddressComesBackDecryptedInTheAddressList()
        {
            AccountManager am = NewCustomer("addr-" + Guid.NewGuid().ToString("N") + "@example.com");
            Address address = NewYorkAddress(am.AccountId);
            Assert.True(address.Save());
            Assert.True(address.AddressId > 0);

            Collection<Address> list = null;
            am.AddressListReady += (s, e) => list = e.AddressList;
            am.GetAddressList(this, new AddressListRequestEventArgs(am.AccountId));
            Address listed = Assert.Single(list);
            Assert.Equal(address.AddressId, listed.AddressId);
            Assert.Equal("1 Main Street", listed.Address1);
            Assert.Equal("NY", listed.State);
            Assert.True(Common.IsNorthAmericanAccount(am.AccountId));
        }

        [Fact]
        public void CountryStateCardAndCurrencyListsComeFromTheStore()
        {
            AccountManager am = new AccountManager();
            DataView countries = null, states = null;
            DataSet cards = null;
            am.CountryListReady += (s, e) => countries = e.CountryList;
            am.StateListReady += (s, e) => states = e.StateList;
            am.CreditCardListReady += (s, e) => cards = e.CreditCardList;
            am.GetSupportedCountries(this, EventArgs.Empty);
            am.GetSupportedStates(this, EventArgs.Empty);
            am.GetSupportedCreditCards(this, EventArgs.Empty);

            Assert.Contains("United States", countries.Cast<DataRowView>().Select(r => r["country_name"].ToString()));
            Assert.Contains("NY", states.Cast<DataRowView>().Select(r => r["abbr"].ToString()));
            Assert.Contains("Visa", cards.Tables[0].Rows.Cast<DataRow>().Select(r => r["card_name"].ToString()));
            var currencies = new System.Collections.Generic.List<string>();
            foreach (Currency c in new CurrencyList())
            {
                currencies.Add(c.Name);
            }
            Assert.Equal(new[] { "British Pounds", "Euros", "US Dollars" }, currencies);
        }

        [Fact]
        public void SubscriptionsNeedALoggedOnCustomer()
        {
            Assert.Throws<CustomerNotLoggedInException>(() => new Account().GetSubscriptions());
            Assert.Throws<CustomerNotLoggedInException>(() => new Account().GetPurchaseHistory());

            AccountManager am = LoggedOn(Email, Password);
            DataView subscriptions = null;
            am.CustomerSubscriptionsReady += (s, e) => subscriptions = e.CustomerSubscriptionList;
            am.GetCustomerSubscriptions(this, EventArgs.Empty);
            Assert.Equal("Live Traffic", Assert.Single(subscriptions.Cast<DataRowView>())["PRODUCT_NAME"]);
        }

        [Fact]
        public void ProductListDependsOnTheCustomerAndTheCurrency()
        {
            // The store manager shows map data; European maps are offered to European customers.
            Assert.Equal(new[] { "North America Maps" }, MapProducts(1001, 1));
            Assert.Empty(MapProducts(1001, 3));
            Assert.Equal(new[] { "North America Maps", "Western Europe Maps" }, MapProducts(1002, 2));
        }

        [Fact]
        public void ProductDetailsArePricedInTheAskedCurrency()
        {
            Product product = new Product();
            product.FillProductDetails(102, 1001, 2);
            Assert.Equal("US English Voice", product.ProductName);
            Assert.Equal("VOICE-EN-US", product.SKU);
            Assert.Equal(7.95f, product.UnitPrice);
        }

        [Fact]
        public void MapSetsCarryTheLicencesOfTheDeviceFootprint()
        {
            string device = Path.Combine(Path.GetTempPath(), "store-device-" + Guid.NewGuid().ToString("N"));
            string footprint = Path.Combine(device, "copilot", "save", "DeviceInfo.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(footprint));
            // A device footprint with an active licence for map set 1 at 2011.04, one element a line.
            File.WriteAllLines(footprint, new[]
            {
                "<DEVICEINFO>", "<APPVERSION>9.1.0</APPVERSION>", "<PLATFORM>PocketPC</PLATFORM>", "<LICENSEINFO>", "<LICENSE>",
                "<PRODUCTKEY>K1</PRODUCTKEY>", "<ACTIVE>1</ACTIVE>", "<DATAREGIONINFO>", "<DATAREGION>", "<MAPID>1</MAPID>",
                "<REGIONNAME>ELTADOR.NA.2011.04</REGIONNAME>", "</DATAREGION>", "</DATAREGIONINFO>", "</LICENSE>", "</LICENSEINFO>", "</DEVICEINFO>"
            });
            try
            {
                FootprintReader.Instance.Clear();
                Assert.True(FootprintReader.Instance.Parse(File.ReadAllBytes(footprint)));

                StoreManager sm = new StoreManager();
                Collection<MapSet> top = WaitFor<Collection<MapSet>>(done =>
                {
                    sm.MapListReadyHandler += list => done(list);
                    sm.MapListRequested(this, new RequestMapListEventArgs(1001));
                });
                MapSet na = top.Single(m => m.Name == "North America");
                Assert.True(na.CurrentlyLicensed);
                Assert.Equal("2011.04", na.NewestLicensedVersion.QuarterYear);
                Assert.Equal("2012.04", na.NewestVersion.QuarterYear);
                Assert.False(top.Single(m => m.Name == "Western Europe").LicenseDiscovered);

                Collection<MapSet> children = null;
                sm.MapListReadyHandler += list => children = list;
                sm.GetMapDataSiblings(this, new MapDataSiblingEventArgs(na.ID));
                MapSet east = Assert.Single(children);
                Assert.True(east.LicenseDiscovered);
                Assert.False(east.CurrentlyLicensed);
            }
            finally
            {
                FootprintReader.Instance.Clear();
                Directory.Delete(device, true);
            }
        }

        [Fact]
        public void CartGetsTaxedAndAnUnapprovedCardIsDeclinedAndTheOrderRefused()
        {
            AccountManager am = NewCustomer("cart-" + Guid.NewGuid().ToString("N") + "@example.com");
            StoreManager sm = CartWithNorthAmericaMaps(am.AccountId);

            // New York City: 8.875 %, shipping taxed too.
            Assert.Equal(49.95f, sm.MyOrder.Subtotal);
            Assert.Equal(4.43f, sm.MyOrder.TaxAmount, 2);
            Assert.Equal(54.38f, sm.MyOrder.GrandTotal, 2);

            CreditCardValidationCompletedEventArgs validation = null;
            sm.CreditCardValidationComplete += (s, e) => validation = e;
            sm.ValidateCreditCard(this, new ValidateCreditCardEventArgs(Card("4000000000000002")));
            Assert.False(validation.ValidCard);

            OrderSubmitCompletedEventArgs submitted = null;
            sm.OrderSubmitCompleted += (s, e) => submitted = e;
            sm.SubmitOrder(this, EventArgs.Empty);
            Assert.False(submitted.Success);
            Assert.Null(submitted.OrderSalt);
        }

        [Fact]
        public void OutsideNorthAmericaTheCountryRateIsIncludedInThePrice()
        {
            AccountManager am = NewCustomer("vat-" + Guid.NewGuid().ToString("N") + "@example.com");
            StoreManager sm = new StoreManager();
            sm.CreateNewCart();
            Product maps = new Product();
            maps.FillProductDetails(101, am.AccountId, 2);
            sm.AddItemToCart(this, new AddToCartEventArgs(maps, 1));
            Address berlin = NewYorkAddress(am.AccountId);
            berlin.City = "Berlin";
            berlin.State = string.Empty;
            berlin.Country = "Germany";
            sm.AddressChosenForOrder(this, new AddressSelectedEventArgs(berlin));

            // 19 % VAT inside 39.95: net 33.57, tax 6.38.
            Assert.Equal(39.95f, sm.MyOrder.GrandTotal, 2);
            Assert.Equal(33.57f, sm.MyOrder.Subtotal, 2);
            Assert.Equal(6.38f, sm.MyOrder.TaxAmount, 2);
        }

        [Fact]
        public void MaestroCardThatIsNotEnrolledMayContinueWithoutThreeDSecure()
        {
            StoreManager sm = new StoreManager();
            sm.CreateNewCart();
            CentinelVerificationCompleteEventArgs result = null;
            sm.CentinelValidationComplete += (s, e) => result = e;
            sm.ValidateMaestroCard(this, new ValidateCreditCardEventArgs(Card("6759649826438453")));
            Assert.True(result.Continue);
            Assert.False(result.CentinelValues.Enrolled);
        }

        [Fact]
        public void ApprovedOrderHasAReceiptWithDownloadsAndShowsInThePurchaseHistory()
        {
            AccountManager am = NewCustomer("paid-" + Guid.NewGuid().ToString("N") + "@example.com");
            StoreManager sm = CartWithNorthAmericaMaps(am.AccountId);
            _store.Approve("4111111111111111");

            CreditCardValidationCompletedEventArgs validation = null;
            sm.CreditCardValidationComplete += (s, e) => validation = e;
            sm.ValidateCreditCard(this, new ValidateCreditCardEventArgs(Card("4111111111111111")));
            Assert.True(validation.ValidCard);

            OrderSubmitCompletedEventArgs submitted = null;
            sm.OrderSubmitCompleted += (s, e) => submitted = e;
            sm.SubmitOrder(this, EventArgs.Empty);
            Assert.True(submitted.Success);

            Order receipt = new Order();
            receipt.GetOrder(submitted.OrderSalt);
            Assert.Equal(sm.MyOrder.OrderId, receipt.OrderId);
            Assert.Equal("MAP-NA-2012", receipt[0].SKU);

            StoreDownload download = DownloadableContent.GetDownloadCollection(submitted.OrderSalt).Cast<StoreDownload>().Single();
            Assert.Equal(_store.FilesUrl + "maps/ELTADOR.NA.2012.04.zip", download.HttpDownloadUrl);
            string app = Path.Combine(Path.GetTempPath(), "store-download-" + Guid.NewGuid().ToString("N"));
            try
            {
                new FileDownloadManager(app).DoDownload(new BackgroundWorker(), new DoWorkEventArgs(download));
                Assert.True(download.ExtractSuccessful);
                Assert.Equal(new FileInfo(download.ZipFilePath).Length.ToString(), download.CompressedFileSize);
                Assert.True(File.Exists(Path.Combine(app, "MapData", "ELTADOR.NA.2012.04", "readme.txt")));
            }
            finally
            {
                Directory.Delete(app, true);
            }

            DataView history = null;
            am.PurchaseHistoryReady += (s, e) => history = e.PurchaseHistoryList;
            am.GetPurchaseHistory(this, EventArgs.Empty);
            DataRowView row = Assert.Single(history.Cast<DataRowView>());
            Assert.Equal("Processed", row["ORDER_STATUS"]);
            Assert.Equal(submitted.OrderSalt, row["order_salt"]);
        }

        [Fact]
        public void MarketingContentIsTheVendorsOwn()
        {
            MarketingContentManager mcm = new MarketingContentManager();
            Collection<MarketingContent> content = WaitFor<Collection<MarketingContent>>(done =>
            {
                mcm.MarketingContentRequestCompleted += (s, e) => done(e.List);
                mcm.GetMarketingContent("NA", 1001);
            });
            Assert.Equal(new[] { 1, 2 }, content.Select(c => c.ContentId).OrderBy(i => i));
            Assert.Equal(_store.FilesUrl + "images/banner.png", content[0].ImageUri.ToString());
        }

        [Fact]
        public void ContentUpdatesLeaveOutThoseAlreadyTransferred()
        {
            AccountManager am = NewCustomer("updates-" + Guid.NewGuid().ToString("N") + "@example.com");
            using (CoordinatorDownload downloads = new CoordinatorDownload(60))
            {
                Assert.Equal(new[] { 301, 302 }, AvailableUpdates(downloads, am.AccountId));

                // Transferred updates are recorded with the store, which then marks them downloaded.
                am.AppendUpdates(this, new UpdatesTransferredEventArgs("301"));
                Assert.Equal(new[] { 302 }, AvailableUpdates(downloads, am.AccountId));
            }
        }

        [Fact]
        public void ProgramUpdateIsOfferedOnlyForAnOlderVersion()
        {
            // The check that UpdaterUtility runs before it downloads a newer updater; it is
            // internal, and the download itself goes to the folder of the running program.
            MethodInfo check = typeof(UpdaterUtility).Assembly
                .GetType("ELTADOR.CoPilot.Central.Business.CoPilotUpdateManager").GetMethod("CheckForNewerVersion");
            Func<string, StoreDownloadCollection> checkFrom = version => (StoreDownloadCollection)check.Invoke(null,
                new object[] { CoPilot.Central.Business.ELTADORStore.ProductType.CentralUpdaterUpdate, version });

            StoreDownload update = checkFrom("2.0.0.0").Cast<StoreDownload>().Single();
            Assert.Equal("2.1.0.0", update.Version.ToString());
            Assert.Equal(_store.FilesUrl + "updates/updater-2.1.0.0.zip", update.HttpDownloadUrl);
            Assert.Null(checkFrom("2.1.0.0"));
        }

        #region Helpers

        private static AccountManager LoggedOn(string email, string password)
        {
            AccountManager am = new AccountManager();
            am.LogOn(null, new LogOnRequestEventArgs(email, password, false));
            Assert.True(am.LoggedOn);
            return am;
        }

        private static AccountManager NewCustomer(string email)
        {
            AccountManager am = new AccountManager();
            am.StayLoggedIn = false;
            am.AccountEmail = email;
            am.AccountPassword = "Secret2026";
            am.CustomerFirstName = "Test";
            am.CustomerLastName = "Customer";
            SaveCustomerCompletedEventArgs result = null;
            am.SaveCustomerCompleted += (s, e) => result = e;
            am.SaveCustomer(null, new SaveCustomerEventArgs(null, true));
            Assert.True(result.Success);
            return am;
        }

        private static Address NewYorkAddress(long customerId)
        {
            Address address = new Address();
            address.CustomerId = customerId;
            address.ShippingName = "Test Customer";
            address.Label = "Home";
            address.Company = string.Empty;
            address.Address1 = "1 Main Street";
            address.Address2 = string.Empty;
            address.City = "New York";
            address.State = "NY";
            address.Zip = "10001";
            address.Country = "United States";
            address.HomePhone = "(212) 555-0100";
            address.WorkPhone = string.Empty;
            return address;
        }

        private StoreManager CartWithNorthAmericaMaps(long customerId)
        {
            StoreManager sm = new StoreManager();
            sm.CreateNewCart();
            Product maps = new Product();
            maps.FillProductDetails(101, customerId, 1);
            sm.AddItemToCart(this, new AddToCartEventArgs(maps, 1));
            sm.AddressChosenForOrder(this, new AddressSelectedEventArgs(NewYorkAddress(customerId)));
            return sm;
        }

        private static CreditCardInfo Card(string number)
        {
            CreditCardInfo card = new CreditCardInfo();
            card.CardType = "5";
            card.CardNumber = number;
            card.CVV = 123;
            card.ExpirationDate = DateTime.Today.AddYears(2);
            card.CustomerName = "Test Customer";
            card.Country = "United States";
            return card;
        }

        private string[] MapProducts(long customerId, int currencyId)
        {
            StoreManager sm = new StoreManager();
            ProductList list = WaitFor<ProductList>(done =>
            {
                sm.ProductListReady = l => done(l);
                sm.ProductListRequested(this, new RequestProductListEventArgs(customerId));
            });
            sm.ChangeCurrency(this, new ChangeCurrencyEventArgs(new Currency(currencyId, "currency", "$")));
            return Enumerable.Range(0, list.Count).Select(i => list[i].ProductName).OrderBy(n => n).ToArray();
        }

        private static int[] AvailableUpdates(CoordinatorDownload downloads, long accountId)
        {
            // The store is asked as the update manager asks it for a Pocket PC device ("wm-pro");
            // the manager's own reply handler builds the list.
            StoreDownloadCollection list = WaitFor<StoreDownloadCollection>(done =>
            {
                EventHandler<UpdateCollectionEventArgs> handler = null;
                handler = (s, e) => { downloads.UpdatesQueryEnded -= handler; done(e.UpdatesCollection); };
                downloads.UpdatesQueryEnded += handler;
                Common.StoreService.GetApplicationUpdatesByPlatformAsync(accountId, true, "wm-pro", Guid.NewGuid());
            });
            return list.Cast<StoreDownload>().Select(d => d.UpdateID).OrderBy(i => i).ToArray();
        }

        /// <summary>Starts an asynchronous store call and waits for its answer.</summary>
        private static T WaitFor<T>(Action<Action<T>> start) where T : class
        {
            // Without a synchronization context the answers arrive on the thread pool.
            SynchronizationContext.SetSynchronizationContext(null);
            T result = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                start(r => { result = r; done.Set(); });
                Assert.True(done.Wait(TimeSpan.FromSeconds(60)), "The store did not answer.");
            }
            return result;
        }

        #endregion
    }
}
