using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ELTADOR.Net;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace ELTADOR.Tests
{
    public class FileDownloadManagerTests : IDisposable
    {
        readonly string _app = Path.Combine(Path.GetTempPath(), "eltador-net-" + Guid.NewGuid().ToString("N"));
        readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
        readonly List<string> _ranges = new List<string>();
        readonly HttpListener _listener = new HttpListener();
        readonly string _base;

        public FileDownloadManagerTests()
        {
            Directory.CreateDirectory(_app);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _base = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(_base);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        // Serves _files by name, honouring "Range: bytes=N-" with a 206 answer.
        void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); } catch { return; }
                byte[] data;
                string name = ctx.Request.Url.AbsolutePath.TrimStart('/');
                if (!_files.TryGetValue(name, out data))
                {
                    ctx.Response.StatusCode = 404;
                    ctx.Response.Close();
                    continue;
                }
                string range = ctx.Request.Headers["Range"];
                int from = 0;
                if (range != null)
                {
                    lock (_ranges) { _ranges.Add(range); }
                    from = int.Parse(range.Substring("bytes=".Length).TrimEnd('-'));
                    ctx.Response.StatusCode = 206;
                    ctx.Response.AddHeader("Content-Range", "bytes " + from + "-" + (data.Length - 1) + "/" + data.Length);
                }
                ctx.Response.AddHeader("Accept-Ranges", "bytes");
                ctx.Response.ContentLength64 = data.Length - from;
                ctx.Response.OutputStream.Write(data, from, data.Length - from);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
            try { Directory.Delete(_app, true); } catch { }
        }

        Download Item(string name, string target)
        {
            Download item = new Download(_base + name, target);
            item.FileSize = _files.ContainsKey(name) ? _files[name].Length.ToString() : "100";
            return item;
        }

        static BackgroundWorker Worker()
        {
            return new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        }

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
            return ms.ToArray();
        }

        [Fact]
        public void DoDownloadFetchesZipAndExtractsItUnderTheTargetDirectory()
        {
            _files["maps.zip"] = Zip("Maps/US.txt", "road data", "../outside.txt", "escaped");
            FileDownloadManager fdm = new FileDownloadManager(_app);
            List<string> messages = new List<string>();
            BackgroundWorker worker = Worker();
            worker.ProgressChanged += (s, e) => messages.Add((string)((object[])e.UserState)[0]);

            Download item = fdm.DoDownload(worker, new DoWorkEventArgs(Item("maps.zip", "Content")));

            Assert.True(item.DownloadSuccessful);
            Assert.True(item.ExtractSuccessful);
            Assert.True(File.Exists(Path.Combine(_app, "Download/maps.zip")));
            Assert.Equal("road data", File.ReadAllText(Path.Combine(_app, "Content/Maps/US.txt")));
            Assert.False(File.Exists(Path.Combine(_app, "outside.txt")));
            Assert.Contains("Downloading...", messages);
            Assert.Contains("Extracting...", messages);
        }

        [Fact]
        public void DownloadBatchResumesAPartialFileWithARangeRequest()
        {
            byte[] data = new byte[30000];
            new Random(1).NextBytes(data);
            _files["trip.dat"] = data;
            _files["other.dat"] = new byte[] { 1, 2, 3 };
            Directory.CreateDirectory(Path.Combine(_app, "Trips"));
            File.WriteAllBytes(Path.Combine(_app, "Trips/trip.dat"), data.Take(12000).ToArray());
            DownloadCollection list = new DownloadCollection();
            list.Add(Item("trip.dat", "Trips"));
            list.Add(Item("other.dat", "Trips"));

            DownloadCollection result = new FileDownloadManager(_app).DownloadBatch(Worker(), new DoWorkEventArgs(list));

            Assert.Equal(2, result.Count);
            Assert.True(result.TrueForAll(d => d.DownloadSuccessful));
            Assert.Equal(new[] { "bytes=12000-" }, _ranges);
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(_app, "Trips/trip.dat")));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(_app, "Trips/other.dat")));
        }

        [Fact]
        public void FailedDownloadEndsUnsuccessfulAndIsLogged()
        {
            string log = Path.Combine(_app, "download.log");
            FileDownloadManager fdm = new FileDownloadManager(_app, log);
            List<Download> ended = new List<Download>();
            fdm.DownloadEnded += (s, e) => ended.AddRange(e.DCollection);

            Download item = fdm.DoDownload(Worker(), new DoWorkEventArgs(Item("missing.zip", "Content")));

            Assert.False(item.DownloadSuccessful);
            Assert.False(item.ExtractSuccessful);
            Assert.Same(item, Assert.Single(ended));
            Assert.Contains("404", File.ReadAllText(log));
        }
    }
}
