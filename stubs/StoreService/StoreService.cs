// Stand-in for the online store's SOAP web service (ELTADORWebStoreService.asmx), its billing and
// its sign-in, which this machine cannot reach. It answers from its catalogue (catalogue.xml beside
// it: currencies, countries, states, card types, products, map sets with versions and prices, tax
// rates, updates, content updates, landmarks, marketing content, subscriptions and a few accounts)
// and from what the run creates (customers, addresses, orders), kept in memory.
// Billing answers unpaid: a card validates only after a test's own call approved that card number
// (see ApproveCard), CentinelLookup reports every card not enrolled, and SaveOrder refuses an order
// whose payment was not approved.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;
using ELTADOR.Security;

namespace ELTADOR.Stubs.StoreService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class StoreService : IStoreService, IUpdaterService
    {
        private readonly DataSet _catalogue = new DataSet();
        private readonly string _folder;
        private readonly Uri _filesUrl;
        private readonly List<Customer> _customers = new List<Customer>();
        private readonly List<Address> _addresses = new List<Address>();
        private readonly List<Order> _orders = new List<Order>();
        private readonly HashSet<string> _approvedCards = new HashSet<string>();
        private readonly HashSet<string> _approvedTransactions = new HashSet<string>();
        private int _transactionCounter;

        public StoreService(string folder, Uri filesUrl)
        {
            _folder = folder;
            _filesUrl = filesUrl;
            _catalogue.ReadXml(Path.Combine(folder, "catalogue.xml"));

            foreach (DataRow row in Rows("account"))
            {
                _customers.Add(new Customer
                {
                    CustomerID = long.Parse(Text(row, "customer_id")),
                    Email = Text(row, "email"),
                    Password = Text(row, "password"),
                    FirstName = Text(row, "first_name"),
                    LastName = Text(row, "last_name"),
                    CustomerType = Text(row, "customer_type"),
                    DevicePlatform = Text(row, "device_platform"),
                    UpdatesDownloaded = string.Empty
                });
            }
        }

        /// <summary>Lets ValidateCreditCard approve this card number from now on.</summary>
        public void ApproveCard(string cardNumber)
        {
            lock (_approvedCards)
            {
                _approvedCards.Add(cardNumber);
            }
        }

        #region Account

        public Customer CustomerLoginSSO(string email, string password)
        {
            Customer customer = _customers.Find(c => SameText(c.Email, email) && c.Password == password);
            if (customer == null)
            {
                return new Customer { CustomerID = -1 };
            }

            Customer result = Copy(customer);
            result.Password = null;
            return result;
        }

        public bool ResetPassword(string email)
        {
            return _customers.Exists(c => SameText(c.Email, email));
        }

        public WriteResponse SaveCustomer(Customer customer)
        {
            if (string.IsNullOrEmpty(customer.Email) || string.IsNullOrEmpty(customer.Password))
            {
                return Response(false, -1, "Error_RequiredField");
            }

            Customer existing = FindCustomer(customer.CustomerID);
            Customer sameEmail = _customers.Find(c => SameText(c.Email, customer.Email));
            if (sameEmail != null && sameEmail != existing)
            {
                return Response(false, -1, "Error_DuplicateEmail");
            }

            Customer saved = Copy(customer);
            if (existing == null)
            {
                saved.CustomerID = _customers.Count == 0 ? 1 : _customers.Max(c => c.CustomerID) + 1;
                _customers.Add(saved);
            }
            else
            {
                _customers[_customers.IndexOf(existing)] = saved;
            }

            return Response(true, saved.CustomerID, string.Empty);
        }

        public Address[] GetAddressArray(long customerID)
        {
            // The store sends address fields encrypted; the client decrypts them.
            RijndaelEncryption encryption = new RijndaelEncryption();
            Func<string, string> encrypt = s => encryption.Encrypt(s ?? string.Empty);

            return _addresses.Where(a => a.CustomerID == customerID).Select(a =>
            {
                Address result = Copy(a);
                result.ShippingName = encrypt(a.ShippingName);
                result.Label = encrypt(a.Label);
                result.Company = encrypt(a.Company);
                result.Address1 = encrypt(a.Address1);
                result.Address2 = encrypt(a.Address2);
                result.City = encrypt(a.City);
                result.State = encrypt(a.State);
                result.Zip = encrypt(a.Zip);
                result.Country = encrypt(a.Country);
                result.HomePhone = encrypt(a.HomePhone);
                result.WorkPhone = encrypt(a.WorkPhone);
                return result;
            }).ToArray();
        }

        public WriteResponse SaveAddress(Address address)
        {
            if (FindCustomer(address.CustomerID) == null)
            {
                return Response(false, address.AddressID, "Unknown customer");
            }

            Address saved = Copy(address);
            Address existing = _addresses.Find(a => a.AddressID == address.AddressID && a.CustomerID == address.CustomerID);
            if (existing == null)
            {
                saved.AddressID = _addresses.Count == 0 ? 1 : _addresses.Max(a => a.AddressID) + 1;
                _addresses.Add(saved);
            }
            else
            {
                _addresses[_addresses.IndexOf(existing)] = saved;
            }

            if (saved.IsDefault)
            {
                foreach (Address other in _addresses.Where(a => a.CustomerID == saved.CustomerID && a != saved))
                {
                    other.IsDefault = false;
                }
            }

            return Response(true, saved.AddressID, string.Empty);
        }

        public DataSet GetCustomerAddresses(long customerID)
        {
            DataTable table = NewTable("ADDRESS_ID", "IS_DEFAULT", "shipping_name", "address1", "city", "state", "zip", "country");
            table.Columns["ADDRESS_ID"].DataType = typeof(long);
            table.Columns["IS_DEFAULT"].DataType = typeof(int);
            foreach (Address a in _addresses.Where(a => a.CustomerID == customerID))
            {
                table.Rows.Add(a.AddressID, a.IsDefault ? 1 : 0, a.ShippingName, a.Address1, a.City, a.State, a.Zip, a.Country);
            }
            return InDataSet(table);
        }

        public DataSet GetPurchaseHistory(string customerID)
        {
            // The client sends the customer id encrypted.
            long id = long.Parse(new RijndaelEncryption().Decrypt(customerID));

            DataTable table = NewTable("ORDER_ID", "PRODUCT_NAME", "CREATED_ON", "ORDER_STATUS", "UPGRADE_PRODUCT_KEY", "DOWNLOAD_URL", "order_salt");
            table.Columns["ORDER_ID"].DataType = typeof(long);
            table.Columns["CREATED_ON"].DataType = typeof(DateTime);
            foreach (Order order in _orders.Where(o => o.CustomerID == id))
            {
                foreach (OrderDetails item in order.OrderDetails)
                {
                    DataRow product = Rows("product").FirstOrDefault(r => Text(r, "product_id") == item.ProductID.ToString());
                    // Only paid orders are saved, so every one is processed.
                    table.Rows.Add(order.OrderID, item.ProductName, order.AuthorizedDate, "Processed", string.Empty,
                        product == null ? string.Empty : FileUrl(Text(product, "download_url")), order.OrderSalt);
                }
            }
            return InDataSet(table);
        }

        public DataSet GetCustomerSubscriptions(long customerID)
        {
            DataTable table = NewTable("SUBSCRIPTION_ID", "PRODUCT_NAME", "DATE_PURCHASED", "EXPIRATION_DATE");
            table.Columns["DATE_PURCHASED"].DataType = typeof(DateTime);
            table.Columns["EXPIRATION_DATE"].DataType = typeof(DateTime);
            foreach (DataRow row in Rows("subscription").Where(r => Text(r, "customer_id") == customerID.ToString()))
            {
                table.Rows.Add(Text(row, "subscription_id"), Text(row, "product_name"),
                    DateTime.Parse(Text(row, "date_purchased")), DateTime.Parse(Text(row, "expiration_date")));
            }
            return InDataSet(table);
        }

        public void IncrementDownloadedUpdates(long customerID, string updates, string allUpdates)
        {
            Customer customer = FindCustomer(customerID);
            if (customer != null)
            {
                customer.UpdatesDownloaded = allUpdates;
            }
        }

        public DataSet GetSupportedCreditCards()
        {
            return InDataSet(CatalogueTable("card"));
        }

        public DataSet GetSupportedCountries()
        {
            return InDataSet(CatalogueTable("country"));
        }

        public DataSet GetSupportedStates()
        {
            return InDataSet(CatalogueTable("state"));
        }

        #endregion

        #region Catalogue

        public DataSet GetProductListForCustomer(long customerID)
        {
            DataTable table = NewTable("PRODUCT_ID", "SKU", "product_name", "product_description", "product_type_id", "product_version",
                "currency_id", "DOWNLOAD_URL", "unit_price", "upgrade_price", "NETSUITE_ID");
            table.Columns["PRODUCT_ID"].DataType = typeof(long);
            table.Columns["product_type_id"].DataType = typeof(int);
            table.Columns["currency_id"].DataType = typeof(int);
            table.Columns["unit_price"].DataType = typeof(float);
            table.Columns["upgrade_price"].DataType = typeof(float);
            table.Columns["NETSUITE_ID"].DataType = typeof(long);
            foreach (DataRow row in ProductsFor(customerID))
            {
                string netsuiteId = Text(row, "netsuite_id");
                table.Rows.Add(long.Parse(Text(row, "product_id")), Text(row, "sku"), Text(row, "product_name"), Text(row, "product_description"),
                    int.Parse(Text(row, "product_type_id")), Text(row, "product_version"), int.Parse(Text(row, "currency_id")),
                    FileUrl(Text(row, "download_url")), Number(row, "unit_price"), Number(row, "upgrade_price"),
                    netsuiteId.Length == 0 ? (object)DBNull.Value : long.Parse(netsuiteId));
            }
            return InDataSet(table);
        }

        public Product GetProductDetailsByIdAndAccount(long productID, long accountID, long currencyID)
        {
            DataRow row = ProductsFor(accountID).FirstOrDefault(r =>
                Text(r, "product_id") == productID.ToString() && Text(r, "currency_id") == currencyID.ToString());
            if (row == null)
            {
                return null;
            }

            string netsuiteId = Text(row, "netsuite_id");
            return new Product
            {
                ProductID = productID,
                NetsuiteID = netsuiteId.Length == 0 ? 0 : long.Parse(netsuiteId),
                SKU = Text(row, "sku"),
                ProductTypeID = int.Parse(Text(row, "product_type_id")),
                Price = Number(row, "unit_price"),
                UpgradePrice = Number(row, "upgrade_price"),
                DownloadURL = FileUrl(Text(row, "download_url")),
                IsPhysicalShip = Text(row, "is_physical") == "1",
                Name = Text(row, "product_name"),
                Description = Text(row, "product_description")
            };
        }

        public DataSet GetCurrencies()
        {
            return InDataSet(CatalogueTable("currency"));
        }

        public DownloadableMapData[] GetMapSets(long parentID, long accountID)
        {
            // -1 asks for every map set; any other id for the children of that set.
            return Rows("mapset").Where(r => parentID == -1 || Text(r, "ParentID") == parentID.ToString()).Select(MapData).ToArray();
        }

        public DownloadableMapData GetBaseFile(string region, string email)
        {
            DataRow row = Rows("mapset").FirstOrDefault(r => SameText(Text(r, "base_region"), region));
            return row == null ? null : MapData(row);
        }

        public ProductDownloadDetails[] GetCompatibleLandmarks(string[] mapSetNames)
        {
            return Rows("landmark").Where(r => mapSetNames != null && mapSetNames.Any(n => SameText(n, Text(r, "map_set_name"))))
                .Select(r => DownloadDetails(r, Text(r, "product_name"))).ToArray();
        }

        public DataSet GetMarketingContent(string vendor, long customerID)
        {
            DataTable table = NewTable("content_id", "content_data", "content_text", "content_type", "image_url", "created_on", "modified_on");
            foreach (DataRow row in Rows("marketing").Where(r => SameText(Text(r, "vendor"), vendor)))
            {
                table.Rows.Add(Text(row, "content_id"), Text(row, "content_data"), Text(row, "content_text"), Text(row, "content_type"),
                    FileUrl(Text(row, "image_url")), Text(row, "created_on"), Text(row, "modified_on"));
            }
            return InDataSet(table);
        }

        #endregion

        #region Order and billing

        public bool SetTaxRates(long customerID, string city, string state, out int taxRateID, out float taxRate)
        {
            // A rate for the city wins over the rate for the whole state or country.
            DataRow rate = Rows("taxrate")
                .Where(r => SameText(Text(r, "region"), state) && (Text(r, "city").Length == 0 || SameText(Text(r, "city"), city)))
                .OrderByDescending(r => Text(r, "city").Length).FirstOrDefault();
            if (rate == null)
            {
                taxRateID = 0;
                taxRate = 0;
                return false;
            }

            taxRateID = int.Parse(Text(rate, "tax_rate_id"));
            taxRate = Number(rate, "rate");
            return Text(rate, "tax_shipping") == "1";
        }

        public string ValidateCreditCard(CreditCard card, out string returnCode)
        {
            bool approved;
            lock (_approvedCards)
            {
                approved = card.CardNumber != null && _approvedCards.Contains(card.CardNumber);
            }

            if (!approved)
            {
                returnCode = "RESULT=12&RESPMSG=Declined";
                return string.Empty;
            }

            string transaction = string.Format("V{0:D11}", ++_transactionCounter);
            _approvedTransactions.Add(transaction);
            returnCode = "RESULT=0&PNREF=" + transaction + "&RESPMSG=Approved";
            return transaction;
        }

        public CentinelSecureResponse CentinelLookup(CreditCard card)
        {
            return new CentinelSecureResponse
            {
                ErrorNumber = "0",
                CardEnrolled = "N",
                TransactionId = Guid.NewGuid().ToString("N"),
                OrderId = Guid.NewGuid().ToString("N"),
                Payload = string.Empty,
                AcsURL = string.Empty
            };
        }

        public WriteResponse SaveOrder(Order order)
        {
            if (FindCustomer(order.CustomerID) == null)
            {
                return Response(false, -1, "Unknown customer");
            }
            if (order.OrderDetails == null || order.OrderDetails.Length == 0)
            {
                return Response(false, -1, "The order has no items");
            }
            if (order.VerisignID == null || !_approvedTransactions.Contains(order.VerisignID))
            {
                return Response(false, -1, "Payment not authorized");
            }

            Order saved = Copy(order);
            saved.OrderID = _orders.Count == 0 ? 1 : _orders.Max(o => o.OrderID) + 1;
            saved.OrderSalt = Guid.NewGuid().ToString("N");
            _orders.Add(saved);

            // The order salt goes back in the error message.
            return Response(true, saved.OrderID, saved.OrderSalt);
        }

        public Order GetOrderDetailsBySalt(string orderSalt)
        {
            Order order = _orders.Find(o => o.OrderSalt == orderSalt);
            return order == null ? null : Copy(order);
        }

        public ProductDownloadDetails[] GetDownloadableContent(string orderSalt)
        {
            Order order = _orders.Find(o => o.OrderSalt == orderSalt);
            if (order == null)
            {
                return new ProductDownloadDetails[0];
            }

            return order.OrderDetails
                .Select(item => Rows("product").FirstOrDefault(r => Text(r, "product_id") == item.ProductID.ToString()))
                .Where(r => r != null && Text(r, "download_url").Length > 0)
                .Select(r => DownloadDetails(r, Text(r, "product_name"))).ToArray();
        }

        #endregion

        #region Updates

        public Update IsNewVersionAvailable(ProductType productType, string version)
        {
            DataRow newest = Rows("update").Where(r => Text(r, "product_type") == productType.ToString())
                .OrderByDescending(r => Text(r, "version"), VersionComparer.Instance).FirstOrDefault();
            if (newest == null || VersionComparer.Instance.Compare(Text(newest, "version"), version) <= 0)
            {
                return new Update { UpdateAvailable = false, UpdateID = -1 };
            }

            PatchUpdate patch = Patch(newest);
            return new Update
            {
                UpdateAvailable = true,
                UpdateID = patch.UpdateID,
                ServerVersionNumber = patch.ServerVersionNumber,
                ExtractLocation = patch.ExtractLocation,
                FileSize = patch.FileSize,
                HTTPDownloadURL = patch.HTTPDownloadURL,
                HTTPDownloadURL64Bit = patch.HTTPDownloadURL64Bit
            };
        }

        public ApplicationUpdate[] GetApplicationUpdatesByPlatform(long accountID, bool evcpy, string platform)
        {
            Customer customer = FindCustomer(accountID);
            if (customer == null)
            {
                return new ApplicationUpdate[0];
            }

            string[] downloaded = (customer.UpdatesDownloaded ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return Rows("contentupdate").Where(r => SameText(Text(r, "platform"), platform)).Select(r => new ApplicationUpdate
            {
                UpdateID = int.Parse(Text(r, "update_id")),
                ProductID = long.Parse(Text(r, "product_id")),
                ProductType = Text(r, "product_type"),
                ProductTypeID = int.Parse(Text(r, "product_type_id")),
                HTTPDownloadURL = FileUrl(Text(r, "url")),
                VersionXML = Text(r, "version_xml"),
                PreviouslyDownloaded = downloaded.Contains(Text(r, "update_id")) ? 1 : 0
            }).ToArray();
        }

        public PatchUpdate[] GetIncrementalUpdates(string productType, string version)
        {
            return Rows("update")
                .Where(r => Text(r, "product_type") == productType && VersionComparer.Instance.Compare(Text(r, "version"), version) > 0)
                .OrderBy(r => Text(r, "version"), VersionComparer.Instance).Select(Patch).ToArray();
        }

        public PatchUpdate[] GetAvailablePatches(UpdateableProduct[] products)
        {
            return (products ?? new UpdateableProduct[0]).SelectMany(p => GetIncrementalUpdates(p.Category, p.VersionNumber)).ToArray();
        }

        #endregion

        #region Support

        public void SubmitTechSupportEmail(string body, string email, byte[] zipFile, byte[] accountXml, byte[] footprint)
        {
            string name = "support-" + DateTime.Now.Ticks;
            Save(name + ".txt", System.Text.Encoding.UTF8.GetBytes(email + Environment.NewLine + body));
            Save(name + ".zip", zipFile);
            Save(name + "-account.xml", accountXml);
            Save(name + "-footprint.xml", footprint);
        }

        public void SubmitGPSTracks(byte[] zipFile, string fileName, string body)
        {
            string name = "tracks-" + DateTime.Now.Ticks;
            Save(name + ".txt", System.Text.Encoding.UTF8.GetBytes(body ?? string.Empty));
            Save(name + "-" + Path.GetFileName(fileName ?? "tracks.zip"), zipFile);
        }

        /// <summary>Keeps what the programs send to support in the inbox folder beside the stand-in.</summary>
        private void Save(string name, byte[] data)
        {
            if (data != null)
            {
                Directory.CreateDirectory(Path.Combine(_folder, "inbox"));
                File.WriteAllBytes(Path.Combine(_folder, "inbox", name), data);
            }
        }

        #endregion

        #region Helpers

        private IEnumerable<DataRow> ProductsFor(long customerID)
        {
            // Products with a customer type are offered only to customers of that type.
            Customer customer = FindCustomer(customerID);
            string customerType = customer == null ? string.Empty : customer.CustomerType ?? string.Empty;
            return Rows("product").Where(r => Text(r, "customer_type").Length == 0 || SameText(Text(r, "customer_type"), customerType));
        }

        private DownloadableMapData MapData(DataRow set)
        {
            string id = Text(set, "ID");
            return new DownloadableMapData
            {
                ID = long.Parse(id),
                ParentID = long.Parse(Text(set, "ParentID")),
                Name = Text(set, "Name"),
                Text = Text(set, "Text"),
                ReleaseDate = DateTime.Parse(Text(set, "ReleaseDate")),
                Versions = Rows("mapversion").Where(v => Text(v, "mapset_id") == id).Select(v => new DownloadableMapDataVersion
                {
                    ID = long.Parse(Text(v, "ID")),
                    Version = Text(v, "Version"),
                    SKU = Text(v, "SKU"),
                    ProductID = long.Parse(Text(v, "ProductID")),
                    Directory = Text(v, "Directory"),
                    URL = FileUrl(Text(v, "URL")),
                    FileSize = FileLength(Text(v, "URL")),
                    UnpackedSize = long.Parse(Text(v, "UnpackedSize")),
                    ReleaseDate = DateTime.Parse(Text(v, "ReleaseDate")),
                    Available = Text(v, "Available") == "1",
                    Prices = Rows("mapprice").Where(p => Text(p, "version") == Text(v, "Version")).Select(p => new MapDataPrice
                    {
                        CurrencyId = int.Parse(Text(p, "currency_id")),
                        Price = Number(p, "price"),
                        UpgradePrice = Number(p, "upgrade_price")
                    }).ToArray()
                }).ToArray()
            };
        }

        private ProductDownloadDetails DownloadDetails(DataRow row, string name)
        {
            return new ProductDownloadDetails
            {
                ProductID = long.Parse(Text(row, "product_id")),
                ProductName = name,
                ProductTypeID = int.Parse(Text(row, "product_type_id")),
                ProductDownloadURL = FileUrl(Text(row, "download_url")),
                ExtractDirectory = Text(row, "extract_directory"),
                CompressedSize = FileLength(Text(row, "download_url")),
                TotalSize = long.Parse(Text(row, "total_size"))
            };
        }

        private PatchUpdate Patch(DataRow row)
        {
            return new PatchUpdate
            {
                UpdateID = int.Parse(Text(row, "update_id")),
                ProductName = Text(row, "product_name"),
                ServerVersionNumber = Text(row, "version"),
                HTTPDownloadURL = FileUrl(Text(row, "url")),
                HTTPDownloadURL64Bit = FileUrl(Text(row, "url64")),
                FileSize = FileLength(Text(row, "url")).ToString(),
                ExtractLocation = Text(row, "extract_location"),
                UpdateTag = Text(row, "update_tag")
            };
        }

        /// <summary>Catalogue URLs are relative to the files address, unless absolute.</summary>
        private string FileUrl(string path)
        {
            if (path.Length == 0 || Uri.IsWellFormedUriString(path, UriKind.Absolute))
            {
                return path;
            }
            return new Uri(_filesUrl, path).ToString();
        }

        private long FileLength(string path)
        {
            FileInfo file = new FileInfo(Path.Combine(_folder, "files", path));
            return file.Exists ? file.Length : 0;
        }

        private Customer FindCustomer(long customerID)
        {
            return _customers.Find(c => c.CustomerID == customerID);
        }

        private IEnumerable<DataRow> Rows(string table)
        {
            return _catalogue.Tables.Contains(table) ? _catalogue.Tables[table].Rows.Cast<DataRow>() : Enumerable.Empty<DataRow>();
        }

        private DataTable CatalogueTable(string table)
        {
            return _catalogue.Tables.Contains(table) ? _catalogue.Tables[table].Copy() : new DataTable(table);
        }

        private static string Text(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && !row.IsNull(column) ? row[column].ToString() : string.Empty;
        }

        private static float Number(DataRow row, string column)
        {
            string text = Text(row, column);
            return text.Length == 0 ? 0 : float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static bool SameText(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static DataTable NewTable(params string[] columns)
        {
            DataTable table = new DataTable("Table");
            foreach (string column in columns)
            {
                table.Columns.Add(column);
            }
            return table;
        }

        private static DataSet InDataSet(DataTable table)
        {
            DataSet set = new DataSet("NewDataSet");
            set.Tables.Add(table);
            return set;
        }

        private static WriteResponse Response(bool success, long id, string message)
        {
            return new WriteResponse { Success = success, InternalID = id, ErrorMessage = message };
        }

        /// <summary>Deep copy, so that what the run keeps is not shared with a reply.</summary>
        private static T Copy<T>(T value)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.Serialize(stream, value);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }

        private class VersionComparer : IComparer<string>
        {
            public static readonly VersionComparer Instance = new VersionComparer();

            public int Compare(string x, string y)
            {
                Version a, b;
                if (Version.TryParse(x, out a) && Version.TryParse(y, out b))
                {
                    return a.CompareTo(b);
                }
                return string.CompareOrdinal(x, y);
            }
        }

        #endregion
    }
}
