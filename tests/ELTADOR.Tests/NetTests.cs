/*
 * Tests FileDownloadManager against the HTTP file server of StoreServiceFixture, writing test
 * files into the "files" folder next to that program's assembly. Each test gets its own temporary
 * application folder. One test downloads a zip and extracts it, including an entry whose path
 * climbs out of its target folder. Another gives a batch a partial local file to complete, and a
 * third requests a missing file to check the failure result, the DownloadEnded event and the log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using ELTADOR.Net;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace ELTADOR.Tests
{
    // Downloads from the store stand-in's file server.
    [Collection("Store")]
    public class FileDownloadManagerTests : IDisposable
    {
        readonly string _app = Path.Combine(Path.GetTempPath(), "eltador-net-" + Guid.NewGuid().ToString("N"));
        readonly StoreServiceFixture _store;

        public FileDownloadManagerTests(StoreServiceFixture store)
        {
            _store = store;
            Directory.CreateDirectory(_app);
        }

        public void Dispose()
        {
            // Errors while deleting are ignored, so a file that is still locked cannot fail a test
            // that has already passed.
            try { Directory.Delete(_app, true); } catch { }
        }

        // A file in the folder the stand-in serves.
        static string Served(string name)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(ELTADOR.Stubs.StoreService.Program).Assembly.Location), "files", name);
        }

        Download Item(string name, string target)
        {
            // The URL is the server's base plus the relative name; FileSize is set to "100"
            // whatever the real size of the file.
            Download item = new Download(_store.FilesUrl + name, target);
            item.FileSize = "100";
            return item;
        }

        static BackgroundWorker Worker()
        {
            return new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        }

        /// <summary>
        /// Takes alternating entry names and ASCII texts; an odd number of arguments runs past the
        /// end of the array.
        /// </summary>
        static byte[] Zip(params string[] namesAndTexts)
        {
            MemoryStream ms = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(ms))
            {
                for (int i = 0; i < namesAndTexts.Length; i += 2)
                {
                    zip.PutNextEntry(new ZipEntry(namesAndTexts[i]));
                    byte[] text = Encoding.ASCII.GetBytes(namesAndTexts[i + 1]);
                    zip.Write(text, 0, text.Length);
                }
            }
            // ToArray is called after the using block, once disposing the zip stream has finished
            // writing the archive.
            return ms.ToArray();
        }

        [Fact]
        public void DoDownloadFetchesZipAndExtractsItUnderTheTargetDirectory()
        {
            string name = "net-" + Guid.NewGuid().ToString("N") + ".zip";
            // The unique name keeps runs from colliding in the served folder; the "../outside.txt"
            // entry would land directly in _app if it were extracted as named.
            File.WriteAllBytes(Served(name), Zip("Maps/US.txt", "road data", "../outside.txt", "escaped"));
            FileDownloadManager fdm = new FileDownloadManager(_app);
            List<string> messages = new List<string>();
            BackgroundWorker worker = Worker();
            // UserState is an object array whose first element is the status message.
            worker.ProgressChanged += (s, e) => messages.Add((string)((object[])e.UserState)[0]);

            Download item;
            try
            {
                item = fdm.DoDownload(worker, new DoWorkEventArgs(Item(name, "Content")));
            }
            finally
            {
                // The served file is removed even if the download throws.
                File.Delete(Served(name));
            }

            Assert.True(item.DownloadSuccessful);
            Assert.True(item.ExtractSuccessful);
            // The downloaded archive is kept under the Download folder, and its entries are
            // extracted under the item's target folder.
            Assert.True(File.Exists(Path.Combine(_app, "Download", name)));
            Assert.Equal("road data", File.ReadAllText(Path.Combine(_app, "Content/Maps/US.txt")));
            Assert.False(File.Exists(Path.Combine(_app, "outside.txt")));
            Assert.Contains("Downloading...", messages);
            Assert.Contains("Extracting...", messages);
        }

        [Fact]
        public void DownloadBatchFetchesAPartialFileAgainWhenTheServerTakesNoRanges()
        {
            byte[] banner = File.ReadAllBytes(Served("images/banner.png"));
            Directory.CreateDirectory(Path.Combine(_app, "Images"));
            // A local file holding the first 100 bytes of the banner acts as an earlier partial
            // download; the whole file must be there when the batch finishes.
            File.WriteAllBytes(Path.Combine(_app, "Images/banner.png"), banner.Take(100).ToArray());
            DownloadCollection list = new DownloadCollection();
            list.Add(Item("images/banner.png", "Images"));
            list.Add(Item("maps/ELTADOR.NA.2012.04.zip", "Maps"));

            DownloadCollection result = new FileDownloadManager(_app).DownloadBatch(Worker(), new DoWorkEventArgs(list));

            Assert.Equal(2, result.Count);
            Assert.True(result.TrueForAll(d => d.DownloadSuccessful));
            Assert.Equal(banner, File.ReadAllBytes(Path.Combine(_app, "Images/banner.png")));
        }

        [Fact]
        public void FailedDownloadEndsUnsuccessfulAndIsLogged()
        {
            string log = Path.Combine(_app, "download.log");
            // This overload also takes a log file path, which the failure is written to.
            FileDownloadManager fdm = new FileDownloadManager(_app, log);
            List<Download> ended = new List<Download>();
            fdm.DownloadEnded += (s, e) => ended.AddRange(e.DCollection);

            Download item = fdm.DoDownload(Worker(), new DoWorkEventArgs(Item("missing.zip", "Content")));

            Assert.False(item.DownloadSuccessful);
            Assert.False(item.ExtractSuccessful);
            Assert.Same(item, Assert.Single(ended));
            // The missing file gets a 404 from the server, and that status code must show up in
            // the log.
            Assert.Contains("404", File.ReadAllText(log));
        }
    }
}
