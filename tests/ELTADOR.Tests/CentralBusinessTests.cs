/*
 * Exercises Central's business layer against real files: listing and deleting local content,
 * keeping order totals in step with order lines, and saving, reloading and clearing the account
 * file. A static constructor sends the per-user configuration folder to a fresh temporary
 * directory before these tests read Central's data paths. The helper that does this is internal so
 * other test classes can call it too. The content test names its files with a GUID so it can pick
 * out its own entries from folders that other tests also use. The account test belongs to the
 * Store collection, so xUnit does not run it in parallel with the other tests in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Business.Content;
using Xunit;

namespace ELTADOR.Tests
{
    public class CentralBusinessTests
    {
        /// <summary>
        /// Root of the temporary folder. It stays null until the first call, so later calls leave
        /// the environment as it is.
        /// </summary>
        private static string _home;

        /// <summary>
        /// Runs once, before the first test of this class creates an instance, so the redirect is
        /// in place before the tests resolve any CentralDataHelper path.
        /// </summary>
        static CentralBusinessTests()
        {
            UseTempAppData();
        }

        /// <summary>
        /// Central keeps its data under the user's application data folder; this points that at a
        /// temp folder, before the first use.
        /// </summary>
        internal static void UseTempAppData()
        {
            if (_home == null)
            {
                // The "N" format gives 32 hex digits with no dashes, so each run gets a folder
                // name of its own.
                _home = Path.Combine(Path.GetTempPath(), "central-tests-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(_home);
                // On Unix, .NET resolves the application data folder from XDG_CONFIG_HOME, so this
                // must happen before Central first asks for that folder.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _home);
            }
        }

        [Fact]
        public void LocalContentManagerListsContentFoldersAndDeletes()
        {
            // Names of their own: Central's tests share the local content folders.
            string name = "drive" + Guid.NewGuid().ToString("N");
            string track = Path.Combine(CentralDataHelper.CentralGPSTracksDir, name + ".gps");
            File.WriteAllText(track, "track");
            // The .txt file sits in the tracks folder but is not a track. The equality check below
            // expects only the .gps file to be listed.
            File.WriteAllText(Path.Combine(CentralDataHelper.CentralGPSTracksDir, name + ".txt"), "x");
            File.WriteAllText(Path.Combine(CentralDataHelper.CentralTripRootDir, name + ".trp"), "trip");

            LocalContentManager lcm = LocalContentManager.Instance;
            // Populate rescans the content folders so the files just written are picked up.
            lcm.Populate();
            // The unique prefix filters out files that other tests leave in the same folders.
            List<ContentData> tracks = lcm.GetContent("GPSTrack").Where(c => c.Name.StartsWith(name)).ToList();
            Assert.Equal(new[] { name + ".gps" }, tracks.Select(c => c.Name).ToArray());
            Assert.Single(lcm.GetContent("Trip"), c => c.Name.StartsWith(name));

            List<ContentDataEventArgs> ended = new List<ContentDataEventArgs>();
            // The handler is attached before Delete so that the event raised for this deletion is
            // counted. One delete call is expected to raise exactly one event.
            lcm.LocalContentDeleteEnded += (s, e) => ended.Add(e);
            lcm.Delete(tracks, "GPSTrack");
            Assert.False(File.Exists(track));
            Assert.DoesNotContain(lcm.GetContent("GPSTrack"), c => c.Name.StartsWith(name));
            Assert.Single(ended);
        }
        [Fact]
        public void OrderTotalsFollowItsLines()
        {
            Order order = new Order();
            order.AddProduct(NewProduct("MAP-EU", 30.00f));
            order.AddProduct(NewProduct("VOICE-1", 4.50f));
            // A SKU already in the cart is not added again.
            order.AddProduct(NewProduct("MAP-EU", 30.00f));
            // The second MAP-EU adds nothing, so the total is 30.00 + 4.50 = 34.50.
            Assert.Equal(2, order.ProductCount);
            Assert.Equal(34.50f, order.GrandTotal);

            OrderItem voice = order[1];
            voice.Quantity = 3;
            // Quantity is set and then UpdateQuantity is called before the totals are read: 3 ×
            // 4.50 = 13.50, plus 30.00, gives 43.50.
            order.UpdateQuantity(voice);
            Assert.Equal(43.50f, order.Subtotal);
            Assert.Equal(0f, order.TaxAmount);
            Assert.Equal(43.50f, order.GrandTotal);

            // Removing the first line moves VOICE-1 to index 0, and 3 × 4.50 = 13.50 is left.
            order.RemoveOrderItem(order[0]);
            Assert.Equal(new[] { "VOICE-1" }, new[] { order[0].SKU });
            Assert.Equal(13.50f, order.GrandTotal);
        }

        /// <summary>
        /// Builds a product whose name repeats its SKU.
        /// </summary>
        private static Product NewProduct(string sku, float price)
        {
            Product p = new Product();
            p.SKU = sku;
            p.ProductName = sku;
            p.UnitPrice = price;
            return p;
        }
    }

    [Collection("Store")]
    public class CentralAccountTests
    {
        /// <summary>
        /// The fixture is requested only so the Store collection's shared setup exists for this
        /// test. Nothing in it is used here.
        /// </summary>
        public CentralAccountTests(StoreServiceFixture store)
        {
        }

        [Fact]
        public void AccountSavesAndReloadsItsEncryptedAccountFile()
        {
            // The account file lives in the parent of CentralDataDirPath, not inside it.
            string dataDir = Path.GetDirectoryName(CentralDataHelper.CentralDataDirPath);
            string file = Path.Combine(dataDir, "account.xml");

            Account account = new Account();
            Assert.True(account.LogOn("driver@example.com", "Drive2026"));
            Assert.True(File.Exists(file));
            // The e-mail must not appear as plain text in the file, and no decrypted copy may be
            // left beside it.
            Assert.DoesNotContain("driver@example.com", File.ReadAllText(file));
            Assert.False(File.Exists(Path.Combine(dataDir, "accountDecr.xml")));

            Account reloaded = new Account();
            Assert.True(reloaded.LoadFromAccountXML(false));
            Assert.Equal(account.AccountId, reloaded.AccountId);
            Assert.Equal("driver@example.com", reloaded.Email);
            Assert.Equal("Drive2026", reloaded.Password);

            // Logging off overwrites the file, so the next start finds no account.
            reloaded.LogOff();
            Account afterLogOff = new Account();
            afterLogOff.LoadFromAccountXML(false);
            // An account that loads nothing from the file reports an AccountId of -1.
            Assert.Equal(-1, afterLogOff.AccountId);
        }
    }
}
