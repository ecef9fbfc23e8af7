using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ELTADOR.Business;
using ELTADOR.Updater;
using Microsoft.Win32;
using Xunit;

namespace ELTADOR.Tests
{
    // The updater's jobs against the store stand-in.
    [Collection("Store")]
    public class UpdaterTests : IDisposable
    {
        static readonly Assembly Exe = typeof(UpdateForm).Assembly;

        /// <summary>
        /// A unique folder per test instance; the N format gives the GUID as 32 hex digits without
        /// hyphens.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N"));

        public UpdaterTests()
        {
            Directory.CreateDirectory(_dir);

            // The updater's URL setting and its data folder point at the stand-in and this test's folder.
            SetStoreUrl(ELTADOR.CoPilot.Central.Business.Common.StoreService.Url);
            SetDataFolder(_dir);
        }

        static void SetStoreUrl(string url)
        {
            // The updater's settings class is reached by name; setting its indexer changes the
            // service URL in memory only.
            object settings = Exe.GetType("ELTADOR.Updater.Properties.Settings").GetProperty("Default").GetValue(null, null);
            settings.GetType().GetProperty("Item", new[] { typeof(string) })
                .SetValue(settings, url, new object[] { "ELTADOR_Updater_ELTADORStore_ELTADORWebStoreService" });
        }

        static void SetDataFolder(string folder)
        {
            // The data folder is a private static field, so writing it redirects every later
            // updater object in this process until the next test's constructor sets it again.
            Exe.GetType("ELTADOR.Updater.Common").GetField("_applicationDataDirectory", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, folder);
        }

        public void Dispose()
        {
            // An IOException, e.g. from a file still open, leaves the folder in place rather than
            // failing the test.
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        static object Private(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Pump(Func<bool> done)
        {
            // Pump returns quietly after 30 seconds; the callers' assertions then report the
            // timeout.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                // DoEvents dispatches pending messages, so handlers marshalled to this thread run
                // between the checks.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Central starts the updater with "Central <version> <pid>"; Program hands the command line's list to the form.
        static StoreDownload[] StartFromCentral(string version, out bool found)
        {
            // The true argument lets Activator use a non-public constructor.
            object cmd = Activator.CreateInstance(Exe.GetType("ELTADOR.Updater.CommandLine"), true);
            found = (bool)cmd.GetType().GetMethod("CheckForUpdates").Invoke(cmd, new object[] { new[] { "Central", version, "4242" } });
            return (StoreDownload[])cmd.GetType().GetProperty("UpdateList").GetValue(cmd, null);
        }

        [Fact]
        public void StartedFromCentralListsTheUpdatesTickedAndTicksInterimVersions()
        {
            bool found;
            StoreDownload[] list = StartFromCentral("1.0.0.0", out found);
            Assert.True(found);

            using (UpdateForm form = new UpdateForm())
            {
                form.UpdateList = list;
                form.Show();
                Application.DoEvents();
                CheckedListBox box = (CheckedListBox)Private(form, "chkUpdates");
                Assert.Equal(new[] { "Central 1.5.0.0", "Central 1.6.0.0" }, new[] { box.Items[0].ToString(), box.Items[1].ToString() });
                // Both updates are ticked when the list is loaded.
                Assert.Equal(2, box.CheckedItems.Count);

                box.SetItemChecked(1, false);
                box.SetItemChecked(0, false);
                box.SetItemChecked(1, true);
                Assert.True(box.GetItemChecked(0));
            }
        }

        [Fact]
        public void StartedFromCentralFindsNoUpdateWithoutANewerOneOfTheSameMajorVersion()
        {
            // The store offers 1.5.0.0 and 1.6.0.0.
            bool found;
            StartFromCentral("0.9.0.0", out found);
            Assert.False(found);
        }

        [Fact]
        public void TickedUpdatesAreDownloadedAndUnpackedWithProgress()
        {
            bool found;
            StoreDownload[] list = StartFromCentral("1.0.0.0", out found);

            Updater.Updater updater = new Updater.Updater();
            int progress = -1;
            bool completed = false;
            // Keeps the highest percentage reported, so the end result does not depend on the
            // order the events arrive in.
            updater.DownloadProgressChanged += (s, e) => progress = Math.Max(progress, e.ProgressPercentage);
            updater.DownloadCompleted += (s, e) => completed = true;
            // The script is written to the current folder; it is deleted only if this test created
            // it.
            bool hadScript = File.Exists("patch.bat");
            try
            {
                // The first listed update, 1.5.0.0.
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
            Assert.True(File.Exists(Path.Combine(_dir, "Download", "central-1.5.0.0.zip")));
            // The zip is kept under Download and its contents unpacked into the Central folder.
            Assert.Equal("Central 1.5.0.0 (store stand-in data)", File.ReadAllText(Path.Combine(_dir, "Central", "readme.txt")).Trim());

            // A data folder that cannot hold the download ends it as failed.
            string blocked = Path.Combine(_dir, "blocked");
            // A file at this path keeps the updater from creating folders under it.
            File.WriteAllText(blocked, "");
            SetDataFolder(blocked);
            Updater.Updater failing = new Updater.Updater();
            EventArgs result = null;
            failing.DownloadCompleted += (s, e) => result = e;
            failing.DownloadUpdates(new[] { new ApplicationUpdate(list[0]) });
            Pump(() => result != null);
            // The completion arguments must be AsyncCompletedEventArgs with an error set.
            Assert.NotNull(Assert.IsAssignableFrom<AsyncCompletedEventArgs>(result).Error);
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
                    key.SetValue("DisplayVersion", (1 + i) + ".0.0.0");
                    key.SetValue("InstallLocation", _dir);
                }
            try
            {
                using (UpdateForm form = new UpdateForm())
                {
                    form.Show();
                    CheckedListBox box = (CheckedListBox)Private(form, "chkUpdates");
                    // The list fills asynchronously, so the loop pumps until it has any item.
                    Pump(() => box.Items.Count > 0);
                    Assert.Equal("Central 1.5.0.0", box.Items[0].ToString());
                }

                // With the store out of reach the query ends with nothing found.
                SetStoreUrl("http://127.0.0.1:1/ELTADORWebStoreService.asmx");
                using (UpdateForm form = new UpdateForm())
                {
                    form.Show();
                    Label message = (Label)Private(form, "lblMessage");
                    Pump(() => message.Text.Length > 0);
                    Assert.Equal("No updates found.", message.Text);
                }
            }
            finally
            {
                // Removes the keys even when an assertion fails, so later runs do not find them.
                foreach (string key in keys)
                    Registry.LocalMachine.DeleteSubKeyTree(uninstall + key);
            }
        }

        [Fact]
        public void StartedWithWrongArgumentsFromCentralsFolderWritesTheUsageToTheUserDataFolder()
        {
            // Central's folder holds "CoPilot" in its name; there the updater keeps its files in the
            // user's application data folder (XDG_CONFIG_HOME under Mono).
            string folder = Path.Combine(_dir, "CoPilot Central");
            // Links the updater's folder under a name holding "CoPilot", using the Unix ln
            // command.
            Process.Start("ln", "-s \"" + Path.GetDirectoryName(new Uri(Exe.CodeBase).LocalPath) + "\" \"" + folder + "\"").WaitForExit();
            // "Unknown" is not a caller the updater accepts, so it writes its usage.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "eltador.updater.exe") + "\" Unknown 1.0.0.0");
            info.WorkingDirectory = _dir;
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = _dir;
            string error;
            using (Process process = Process.Start(info))
            {
                // Standard error is read to the end before waiting, so a full pipe cannot keep the
                // process from exiting.
                error = process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
            }
            string log = Path.Combine(_dir, "ELTADOR", "ELTADOR Updater", "updater.log");
            // The captured error output becomes the failure message when no log was written.
            Assert.True(File.Exists(log), error);
            Assert.Contains("usage:", File.ReadAllText(log));
        }
    }
}
