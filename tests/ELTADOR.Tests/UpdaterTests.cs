using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ELTADOR.Business;
using ELTADOR.Updater;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using Xunit;

namespace ELTADOR.Tests
{
    // The updater's jobs against a small SOAP answerer inside the test (HttpListener on 127.0.0.1).
    public class UpdaterTests : IDisposable
    {
        const string Ns = "http://www.vendor.example/";
        static readonly Assembly Exe = typeof(UpdateForm).Assembly;

        readonly string _dir = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N"));
        readonly HttpListener _listener = new HttpListener();
        readonly string _url;
        readonly List<string> _requests = new List<string>();
        readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
        string _updates = string.Empty;

        public UpdaterTests()
        {
            Directory.CreateDirectory(_dir);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(_url);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();

            // The updater's URL setting and its data folder point at this test's server and folder.
            object settings = Exe.GetType("ELTADOR.Updater.Properties.Settings").GetProperty("Default").GetValue(null, null);
            settings.GetType().GetProperty("Item", new[] { typeof(string) })
                .SetValue(settings, _url + "ELTADORWebStoreService.asmx", new object[] { "ELTADOR_Updater_ELTADORStore_ELTADORWebStoreService" });
            Exe.GetType("ELTADOR.Updater.Common").GetField("_desktopAppPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, _dir);
        }

        public void Dispose()
        {
            _listener.Close();
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); } catch (Exception) { return; }
                byte[] body;
                if (ctx.Request.HttpMethod == "POST")
                {
                    string request = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    string op = ctx.Request.Headers["SOAPAction"].Trim('"').Substring(Ns.Length);
                    lock (_requests) _requests.Add(request);
                    body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                        "<" + op + "Response xmlns=\"" + Ns + "\"><" + op + "Result>" + _updates + "</" + op + "Result></" + op + "Response></soap:Body></soap:Envelope>");
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                }
                else
                    body = _files[ctx.Request.Url.AbsolutePath];
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        string AddUpdate(string product, string version, string file, byte[] content, string extract)
        {
            string url = string.Empty;
            if (file != null)
            {
                _files["/files/" + file] = content;
                url = _url + "files/" + file;
            }
            _updates += "<Update><UpdateID>" + version.Replace(".", "") + "</UpdateID><ProductName>" + product + "</ProductName><ServerVersionNumber>" + version +
                "</ServerVersionNumber><HTTPDownloadURL>" + url + "</HTTPDownloadURL><HTTPDownloadURL64Bit>" + url + "</HTTPDownloadURL64Bit><FileSize>" +
                (content == null ? 0 : content.Length) + "</FileSize><ExtractLocation>" + extract + "</ExtractLocation><UpdateTag>" + product + version + "</UpdateTag></Update>";
            return url;
        }

        static byte[] Zip(string name, string text)
        {
            MemoryStream ms = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(ms))
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                zip.PutNextEntry(new ZipEntry(name) { Size = data.Length });
                zip.Write(data, 0, data.Length);
            }
            return ms.ToArray();
        }

        static object Private(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Central starts the updater with "Central <version> <pid>"; Program hands the command line's list to the form.
        static StoreDownload[] StartFromCentral(string version, out bool found)
        {
            object cmd = Activator.CreateInstance(Exe.GetType("ELTADOR.Updater.CommandLine"), true);
            found = (bool)cmd.GetType().GetMethod("CheckForUpdates").Invoke(cmd, new object[] { new[] { "Central", version, "4242" } });
            return (StoreDownload[])cmd.GetType().GetProperty("UpdateList").GetValue(cmd, null);
        }

        [Fact]
        public void StartedFromCentralListsTheUpdatesTickedAndTicksInterimVersions()
        {
            AddUpdate("Central", "1.1.0.0", null, null, "");
            AddUpdate("Central", "1.2.0.0", null, null, "");
            AddUpdate("Central", "2.0.0.0", null, null, "");

            bool found;
            StoreDownload[] list = StartFromCentral("1.0.0.0", out found);
            Assert.True(found);
            Assert.Contains("<productType>CentralApplicationUpdate</productType><version>1.0.0.0</version>", _requests[0]);

            using (UpdateForm form = new UpdateForm())
            {
                form.UpdateList = list;
                form.Show();
                Application.DoEvents();
                CheckedListBox box = (CheckedListBox)Private(form, "chkUpdates");
                Assert.Equal(new[] { "Central 1.1.0.0", "Central 1.2.0.0", "Central 2.0.0.0" }, new[] { box.Items[0].ToString(), box.Items[1].ToString(), box.Items[2].ToString() });
                Assert.Equal(3, box.CheckedItems.Count);

                for (int i = 2; i >= 0; i--)
                    box.SetItemChecked(i, false);
                box.SetItemChecked(1, true);
                Assert.Equal(new[] { true, true, false }, new[] { box.GetItemChecked(0), box.GetItemChecked(1), box.GetItemChecked(2) });
            }
        }

        [Fact]
        public void StartedFromCentralFindsNoUpdateWithoutANewerOneOfTheSameMajorVersion()
        {
            AddUpdate("Central", "1.2.0.0", null, null, "");
            AddUpdate("Central", "2.0.0.0", null, null, "");

            bool found;
            StartFromCentral("1.3.0.0", out found);
            Assert.False(found);
        }

        [Fact]
        public void TickedUpdatesAreDownloadedAndUnpackedWithProgress()
        {
            byte[] zip = Zip("readme.txt", "new central");
            AddUpdate("Central", "1.1.0.0", "central_1.1.zip", zip, "\\Download\\Central");
            bool found;
            StoreDownload[] list = StartFromCentral("1.0.0.0", out found);

            Updater.Updater updater = new Updater.Updater();
            int progress = -1;
            bool completed = false;
            updater.DownloadProgressChanged += (s, e) => progress = Math.Max(progress, e.ProgressPercentage);
            updater.DownloadCompleted += (s, e) => completed = true;
            bool hadScript = File.Exists("patch.bat");
            try
            {
                updater.DownloadUpdates(new[] { new ApplicationUpdate(list[0]) });
                Pump(() => completed);
            }
            finally
            {
                if (!hadScript)
                    File.Delete("patch.bat");
            }

            Assert.True(completed);
            Assert.Equal(100, progress);
            Assert.Equal(zip, File.ReadAllBytes(Path.Combine(_dir, "Download", "central_1.1.zip")));
            Assert.Equal("new central", File.ReadAllText(Path.Combine(_dir, "Download", "Central", "readme.txt")));
        }

        [Fact]
        public void StartedWithoutArgumentsListsUpdatesForTheProductsInstalledInTheRegistry()
        {
            const string uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
            string tag = "updatertest" + Guid.NewGuid().ToString("N"); // Mono keeps registry key names in lower case
            string[] keys = { tag + "Central", tag + "Rail", tag + "Other" };
            string[] names = { "CoPilot Central", "PC*MILER|Rail 24", "Other Product" };
            for (int i = 0; i < keys.Length; i++)
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(uninstall + keys[i]))
                {
                    key.SetValue("DisplayName", names[i]);
                    key.SetValue("DisplayVersion", (9 + i) + ".0.0.0");
                    key.SetValue("InstallLocation", _dir);
                }
            AddUpdate("Central", "9.1.0.0", null, null, "");
            try
            {
                using (UpdateForm form = new UpdateForm())
                {
                    form.Show();
                    CheckedListBox box = (CheckedListBox)Private(form, "chkUpdates");
                    Pump(() => box.Items.Count > 0);
                    Assert.Equal("Central 9.1.0.0", box.Items[0].ToString());
                }
            }
            finally
            {
                foreach (string key in keys)
                    Registry.LocalMachine.DeleteSubKeyTree(uninstall + key);
            }

            string request = _requests[0];
            Assert.Contains("<Category>CentralApplicationUpdate</Category><VersionNumber>9.0.0.0</VersionNumber>", request);
            Assert.Contains("<Category>PCMilerRailApplicationUpdate</Category><VersionNumber>10.0.0.0</VersionNumber>", request);
            Assert.DoesNotContain("11.0.0.0", request);
        }

        [Fact]
        public void StartedWithWrongArgumentsWritesTheUsageToUpdaterLog()
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + new Uri(Exe.CodeBase).LocalPath + "\" Unknown 1.0.0.0");
            info.WorkingDirectory = _dir;
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            string error;
            using (Process process = Process.Start(info))
            {
                error = process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
            }
            Assert.True(File.Exists(Path.Combine(_dir, "updater.log")), error);
            Assert.Contains("usage:", File.ReadAllText(Path.Combine(_dir, "updater.log")));
        }
    }
}
