using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ELTADOR.CoPilot.Central.Business;
using Xunit;

namespace ELTADOR.Tests
{
    /// <summary>
    /// Starts the store stand-in in this process on free ports and points Central's store
    /// service at it.
    /// </summary>
    public sealed class StoreServiceFixture : IDisposable
    {
        /// <summary>
        /// Guards the one-time start, since several fixture instances may be built.
        /// </summary>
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

                    // Each URL gets its own free loopback port, one for the service and one for
                    // files.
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
            // The handler has run before GetAddressList returns; otherwise list would still be
            // null here.
            Address listed = Assert.Single(list);
            Assert.Equal(address.AddressId, listed.AddressId);
            Assert.Equal("1 Main Street", listed.Address1);
            Assert.Equal("NY", listed.State);
            // The account's United States address makes it count as North American.
            Assert.True(Common.IsNorthAmericanAccount(am.AccountId));
        }

        [Fact]
        public void SubscriptionsNeedALoggedOnCustomer()
        {
            // An Account that was never logged on throws rather than asking the store.
            Assert.Throws<CustomerNotLoggedInException>(() => new Account().GetSubscriptions());
            Assert.Throws<CustomerNotLoggedInException>(() => new Account().GetPurchaseHistory());

            AccountManager am = LoggedOn(Email, Password);
            DataView subscriptions = null;
            am.CustomerSubscriptionsReady += (s, e) => subscriptions = e.CustomerSubscriptionList;
            am.GetCustomerSubscriptions(this, EventArgs.Empty);
            // The known account has exactly one subscription row, and its PRODUCT_NAME is "Live
            // Traffic".
            Assert.Equal("Live Traffic", Assert.Single(subscriptions.Cast<DataRowView>())["PRODUCT_NAME"]);
        }

        [Fact]
        public void OutsideNorthAmericaTheCountryRateIsIncludedInThePriceAndAnUnpaidOrderIsRefused()
        {
            AccountManager am = NewCustomer("vat-" + Guid.NewGuid().ToString("N") + "@example.com");
            StoreManager sm = new StoreManager();
            sm.CreateNewCart();
            Product maps = new Product();
            maps.FillProductDetails(101, am.AccountId, 2);
            sm.AddItemToCart(this, new AddToCartEventArgs(maps, 1));
            // The New York address with the city and country changed and the state cleared serves
            // as a German address.
            Address berlin = NewYorkAddress(am.AccountId);
            berlin.City = "Berlin";
            berlin.State = string.Empty;
            berlin.Country = "Germany";
            sm.AddressChosenForOrder(this, new AddressSelectedEventArgs(berlin));

            // 19 % VAT inside 39.95: net 33.57, tax 6.38.
            Assert.Equal(39.95f, sm.MyOrder.GrandTotal, 2);
            Assert.Equal(33.57f, sm.MyOrder.Subtotal, 2);
            Assert.Equal(6.38f, sm.MyOrder.TaxAmount, 2);

            // No card was approved, so the store refuses the order and it gets no salt.
            OrderSubmitCompletedEventArgs submitted = null;
            sm.OrderSubmitCompleted += (s, e) => submitted = e;
            // No Approve call was made for any card here.
            sm.SubmitOrder(this, EventArgs.Empty);
            Assert.False(submitted.Success);
            Assert.Null(submitted.OrderSalt);
        }

        [Fact]
        public void MaestroCardThatIsNotEnrolledMayContinueWithoutThreeDSecure()
        {
            StoreManager sm = new StoreManager();
            sm.CreateNewCart();
            CentinelVerificationCompleteEventArgs result = null;
            sm.CentinelValidationComplete += (s, e) => result = e;
            // This Maestro number gets a verification result that lets the order go on although
            // the card is not enrolled.
            sm.ValidateMaestroCard(this, new ValidateCreditCardEventArgs(Card("6759649826438453")));
            Assert.True(result.Continue);
            Assert.False(result.CentinelValues.Enrolled);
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
            // A fresh customer is not kept logged in.
            am.StayLoggedIn = false;
            am.AccountEmail = email;
            am.AccountPassword = "Secret2026";
            am.CustomerFirstName = "Test";
            am.CustomerLastName = "Customer";
            SaveCustomerCompletedEventArgs result = null;
            am.SaveCustomerCompleted += (s, e) => result = e;
            // Success must be set by the time SaveCustomer returns; a null result fails the test.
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

        private static CreditCardInfo Card(string number)
        {
            CreditCardInfo card = new CreditCardInfo();
            card.CardType = "5";
            card.CardNumber = number;
            card.CVV = 123;
            // Two years from today, so the card is never expired whatever day the tests run.
            card.ExpirationDate = DateTime.Today.AddYears(2);
            card.CustomerName = "Test Customer";
            card.Country = "United States";
            return card;
        }

        #endregion
    }
}
