/*
 * Drives Central's screens on the fixture's user-interface thread through Builder's shared
 * instances, reaching private fields and handlers by name with the fixture's Field and Call
 * helpers. Builder's forms and coordinators and the fixture live for the whole collection, so each
 * test that changes shared state puts it back, in a finally block or at its end. That state
 * includes the ShowGettingStarted setting, the internet connection's permission and its form
 * handler. The program update test finds the updater that Central starts by reading process
 * command lines under /proc. The content query test hands the update manager's completion callback
 * event arguments built by reflection.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELTADOR.Business;
using ELTADOR.CoPilot.Central;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.CoPilot.Central.Controls;
using ELTADOR.CoPilot.Central.Forms;
using Xunit;
using static ELTADOR.Tests.CentralFixture;
using ApplicationUpdate = ELTADOR.CoPilot.Central.Business.ELTADORStore.ApplicationUpdate;
using UpdatesCompletedEventArgs = ELTADOR.CoPilot.Central.Business.ELTADORStore.GetApplicationUpdatesByPlatformCompletedEventArgs;

namespace ELTADOR.Tests
{
    /// <summary>
    /// Central's start, content and program updates, the queue, About, Getting started and help,
    /// driven through the handlers of its screens as Builder joins them.
    /// </summary>
    [Collection("Device folder")]
    public class CentralUpdateJobTests : IClassFixture<CentralFixture>
    {
        /// <summary>
        /// One fixture instance is shared by every test in the class and passed in by xUnit through
        /// the constructor.
        /// </summary>
        private readonly CentralFixture _central;

        public CentralUpdateJobTests(CentralFixture central)
        {
            _central = central;
        }

        [Fact]
        public void SplashThenMainWindowShowsTheViewsAndPagesTallerThanTheSpaceScroll()
        {
            Builder b = Builder.Instance;
            // Kept so the finally block can restore the setting that the next line turns off.
            object showGettingStarted = Settings()["ShowGettingStarted"];
            _central.OnUserInterface(() =>
            {
                Settings()["ShowGettingStarted"] = false;
                SplashForm splash = b.FormSplash;
                splash.Show();
                b.FormMain.Show();
            });
            try
            {
                // Waits, up to a limit of 5, until the splash's dots label has text, read on the
                // interface thread; the splash has then started its animation.
                Assert.True(CentralFixture.WaitFor(() => _central.Read(() => Field<Label>(b.FormSplash, "lblDots").Text.Length > 0), 5));
                _central.OnUserInterface(() =>
                {
                    MainForm form = b.FormMain;
                    Assert.True(form.Visible);
                    // The navigator and the queue are placed straight on the main form, with the
                    // queue docked along its bottom edge.
                    Assert.Same(form, b.Navigator.Parent);
                    Assert.Same(form, b.Queue.Parent);
                    Assert.Equal(DockStyle.Bottom, b.Queue.Dock);

                    // The map page is taller than what the header and the queue leave: its lower
                    // part is reached by scrolling the page panel.
                    b.Navigator.OnViewLocalContent(ProductType.MapData);
                    Control page = form.CurrentView;
                    Panel content = (Panel)page.Parent;
                    Assert.True(page.Height > content.ClientSize.Height);
                    // A display rectangle at least as tall as the page means the panel's scrolling
                    // covers the whole page.
                    Assert.True(content.DisplayRectangle.Height >= page.Height);

                    // The next page is shown from its top and takes the focus from the page it
                    // replaces, so a key press no longer reaches that page's buttons.
                    content.AutoScrollPosition = new System.Drawing.Point(0, page.Height);
                    // WinForms reports AutoScrollPosition with negative coordinates once scrolled,
                    // so the test checks only that it moved off zero.
                    Assert.NotEqual(0, content.AutoScrollPosition.Y);
                    page.Focus();
                    Assert.True(page.ContainsFocus);
                    b.Navigator.OnViewLocalContent(ProductType.Voice);
                    Assert.Equal(0, content.AutoScrollPosition.Y);
                    Assert.False(page.ContainsFocus);
                    Assert.True(form.CurrentView.ContainsFocus);
                    b.FormSplash.Close();
                });
            }
            finally
            {
                // The main form is hidden rather than closed, because it is Builder's shared
                // instance and later tests use it again.
                _central.OnUserInterface(() => { b.FormMain.Hide(); Settings()["ShowGettingStarted"] = showGettingStarted; });
            }
        }

        [Fact]
        public void ProgramUpdateCheckStartsTheUpdaterWithCentralItsVersionAndThisProcess()
        {
            // The updater ships beside Central; the test host runs from elsewhere.
            string updater = Path.Combine(Path.GetDirectoryName(typeof(Builder).Assembly.Location), "eltador.updater.exe");
            // Points the download coordinator's private updater utility at the executable beside
            // Central's assembly.
            Field<UpdaterUtility>(Builder.Instance.DownloadCoordinator, "_updaterUtility").Path = updater;
            // Marks the connection as online so the check is not held back by the connection
            // state.
            InternetConnection.Instance.ConnectedToInternet();
            // IDs of updaters already running, so the new process can be told apart from them.
            int[] before = Updaters().Select(p => p.Id).ToArray();

            _central.OnUserInterface(() => Call(Builder.Instance.FormMain, "mnuCheckUpdates_Click", Builder.Instance.FormMain, EventArgs.Empty));

            Process started = null;
            // The lambda assigns the new process as it tests for it; the wait gives up after a
            // limit of 20 and fails the assertion.
            Assert.True(CentralFixture.WaitFor(() => (started = Updaters().FirstOrDefault(p => !before.Contains(p.Id))) != null, 20));
            try
            {
                // /proc/<pid>/cmdline holds the arguments separated by NUL characters; reading it
                // ties the test to Linux.
                string[] args = File.ReadAllText("/proc/" + started.Id + "/cmdline").Split('\0');
                // Drops the runtime launcher and its options up to the updater's path, leaving
                // Central's arguments, e.g. "Central", a version and the process ID.
                args = args.SkipWhile(a => !a.EndsWith("eltador.updater.exe")).Skip(1).ToArray();
                Assert.Equal("Central", args[0]);
                // Version.Parse throws on text that is not a version, which fails the test.
                Version.Parse(args[1]);
                Assert.Equal(Process.GetCurrentProcess().Id.ToString(), args[2]);
            }
            finally
            {
                // The updater is killed so it does not outlive the test.
                started.Kill();
                started.WaitForExit(5000);
            }
        }

        [Fact]
        public void QueueShowsProgressAndCancelEmptiesIt()
        {
            Builder b = Builder.Instance;
            CoordinatorQueue queue = b.QueueCoordinator;
            // Waits for work queued by earlier tests to drain before items are enqueued by hand.
            Assert.True(CentralFixture.WaitFor(() => queue.Queue.Count == 0, 20));
            _central.OnUserInterface(() =>
            {
                QueueControl control = b.Queue;
                control.ConsumeTransferStarted(this, EventArgs.Empty);
                control.ReportProgress(this, new ProgressEventArgs("Transferring", "a.trp", 99));
                // For a reported 99 the step label is expected to read "100%".
                Assert.Equal("100%", Field<Label>(control, "lblStep").Text);
                Assert.Equal("Transferring", Field<Label>(control, "lblProcess").Text);
                control.ConsumeProcessEnded(this, EventArgs.Empty);

                // Items waiting in the queue: the idle worker is not woken, so they stay.
                string trip = Path.Combine(_central.TripFolder, "work.trp");
                foreach (string name in new[] { "wait1", "wait2" })
                {
                    // Two trip records, both on the same file with size 7.
                    ContentData data = ContentDirector.Instance.BuildContent(name + ".trp", trip, 7, ProductType.TripData);
                    // QueuedContent is reached by name and created by reflection, then enqueued
                    // directly on the coordinator's queue.
                    queue.Queue.Enqueue((IQueuedProcess)Activator.CreateInstance(typeof(Builder).Assembly.GetType("ELTADOR.CoPilot.Central.QueuedContent"), data));
                }
                // Populate refreshes the count label from the queue as it stands.
                control.Populate();
                // The button is enabled first, so the click can be seen to disable it again.
                control.EnableCancelButton(true);
                Assert.Equal("2", Field<Label>(control, "lblCount").Text);

                Call(control, "btnCancel_Click", control, EventArgs.Empty);
                Assert.Equal(0, queue.Queue.Count);
                Assert.Equal("0", Field<Label>(control, "lblCount").Text);
                Assert.False(Field<Button>(control, "btnCancel").Enabled);
            });
        }

        [Fact]
        public void ContentUpdateQueryLeavesOutPreviousDownloadsAndAlwaysEnds()
        {
            Builder b = Builder.Instance;
            // The coordinator's private updates manager, whose completion handler, platform name
            // helper and query method are called by name.
            object manager = Field<object>(b.DownloadCoordinator, "_updatesInfo");
            int ends = 0;
            StoreDownloadCollection ended = null;
            // Counts every end of a query and keeps the last collection, so each path below can be
            // checked by the rising count.
            EventHandler<UpdateCollectionEventArgs> end = (s, e) => { ends++; ended = e.UpdatesCollection; };
            InternetConnection connection = InternetConnection.Instance;
            connection.ConnectedToInternet();
            // A no-op handler, standing in for the main form's handler that opens a modal form.
            EventHandler<InternetRequestEventArgs> ask = (s, e) => { };
            // The request opens a modal form: left out here.
            connection.DisplayInternetForm -= b.FormMain.ConsumeDisplayInternetForm;
            connection.DisplayInternetForm += ask;
            b.DownloadCoordinator.UpdatesQueryEnded += end;
            try
            {
                // The store's answer as its completion hands it over; update 2 was downloaded before.
                Call(manager, "_getUpdatesCompleted", null, Completed(null, Update(1, ""), Update(2, "", 1)));
                // Update 2 carries PreviouslyDownloaded 1 and is left out, so only update 1 is
                // reported.
                Assert.Equal(new[] { 1 }, ended.Cast<StoreDownload>().Select(d => d.UpdateID));

                // A list that does not parse and a store that fails end the query too.
                Call(manager, "_getUpdatesCompleted", null, Completed(null, Update(3, "<StoreDownload>")));
                Call(manager, "_getUpdatesCompleted", null, Completed(new System.Net.WebException("store down")));
                // Three completions give three ends: the successful list, the unparsable one and
                // the web exception.
                Assert.Equal(3, ends);

                // A Symbian platform named in capitals still gets the store's platform code.
                Assert.StartsWith("s60-", (string)Call(manager, "_updatePlatformName", "Symbian S60"));

                // Offline, it ends at once.
                _central.OnUserInterface(() =>
                {
                    connection.AutoConnect = false;
                    // With auto-connect off, changing the permission leaves the connection offline
                    // for the query below.
                    connection.ChangeInternetPermission();
                    Call(manager, "GetAvailableContent", true, 1L, false);
                });
                // The fourth end is already counted when the interface call returns, so the
                // offline path ends without waiting.
                Assert.Equal(4, ends);
            }
            finally
            {
                // Restores the subscription, the main form's handler and an online connection for
                // the tests that follow.
                b.DownloadCoordinator.UpdatesQueryEnded -= end;
                connection.DisplayInternetForm -= ask;
                connection.DisplayInternetForm += b.FormMain.ConsumeDisplayInternetForm;
                connection.AutoConnect = true;
                connection.SetAccessPermitted(true);
            }
        }

        /// <summary>
        /// Builds a Voice update from the store; ProductID is the ID plus 1000, e.g. update 2 has
        /// product 1002.
        /// </summary>
        private static ApplicationUpdate Update(int id, string versionXml, int previouslyDownloaded = 0)
        {
            return new ApplicationUpdate { UpdateID = id, ProductID = 1000 + id, ProductTypeID = (int)ProductType.Voice, VersionXML = versionXml, PreviouslyDownloaded = previouslyDownloaded };
        }

        /// <summary>
        /// The generated completion arguments have a non-public constructor taking the results
        /// array, the error, the cancelled flag and the user state; the first result is the update
        /// array.
        /// </summary>
        private static object Completed(Exception error, params ApplicationUpdate[] updates)
        {
            return Activator.CreateInstance(typeof(UpdatesCompletedEventArgs), BindingFlags.Instance | BindingFlags.NonPublic,
                null, new object[] { new object[] { updates }, error, false, null }, null);
        }

        [Fact]
        public void AboutGettingStartedAndHelpShowTheirText()
        {
            // Kept to put the setting back after the Getting started form has written it.
            object showGettingStarted = Settings()["ShowGettingStarted"];
            _central.OnUserInterface(() =>
            {
                using (AboutForm about = new AboutForm())
                {
                    about.Show();
                    Assert.Equal("Copyright © ELTADOR", Field<Label>(about, "lblCopyright").Text);
                    // About is expected to show Central's assembly version as its full four-part
                    // string.
                    Assert.Equal(typeof(Builder).Assembly.GetName().Version.ToString(), Field<Label>(about, "lblVersion").Text);
                    Call(about, "btnOk_Click", about, EventArgs.Empty);
                }

                using (GettingStartedForm gettingStarted = new GettingStartedForm())
                {
                    gettingStarted.Show();
                    Field<CheckBox>(gettingStarted, "chxShow").Checked = false;
                    Call(gettingStarted, "btnClose_Click", gettingStarted, EventArgs.Empty);
                    // Unticking the box and closing writes false to the stored setting.
                    Assert.False((bool)Settings()["ShowGettingStarted"]);
                }
                Settings()["ShowGettingStarted"] = showGettingStarted;

                // The queue's help opens its topic in a dialog; a timer inside the dialog's loop
                // reads it and closes it.
                string shown = null;
                // A WinForms timer ticks on the interface thread, including inside the modal
                // dialog's message loop, so it can reach the dialog while the click below has not
                // returned.
                Timer close = new Timer();
                close.Interval = 100;
                close.Tick += delegate
                {
                    // The help dialog is found by its title ending in " - Queue".
                    Form help = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text.EndsWith(" - Queue"));
                    if (help != null)
                    {
                        close.Stop();
                        shown = help.Controls.OfType<TextBox>().Single().Text;
                        help.Close();
                    }
                };
                close.Start();
                // Returns only once the timer has closed the dialog.
                Call(Builder.Instance.Queue, "pbxHelp_Click", Builder.Instance.Queue, EventArgs.Empty);
                close.Dispose();
                // A null value means the timer never found the dialog open.
                Assert.NotNull(shown);
                // The window reads the help file beside the program that runs, here the test host;
                // Central's own help file holds the topic.
                Assert.Equal("The queue at the bottom of the window shows the downloads and transfers waiting to run, with the"
                    + " progress of the one running. Cancel stops it and empties the queue.",
                    MainForm.ReadHelpTopic(Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "Help", "CentralHelp.txt"), "Queue"));
            });
        }

        /// <summary>
        /// Lists processes whose command line names the updater; a process that exits or denies
        /// access while being read throws and is left out.
        /// </summary>
        private static Process[] Updaters()
        {
            return Process.GetProcesses().Where(p =>
            {
                try
                {
                    return File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("eltador.updater.exe");
                }
                catch (Exception)
                {
                    return false;
                }
            }).ToArray();
        }
    }
}
