/*
 * Runs Central's content pages end to end against the device folder that CentralFixture provides.
 * Each test selects the storage card through CoordinatorTransfer, reloads it, and reaches a page's
 * private lists and click handlers through the fixture's Field and Call helpers. Every step that
 * touches controls runs on the fixture's user-interface thread through OnUserInterface or Read,
 * and WaitFor polls for the background work to finish. Modal message dialogs are answered by the
 * Answering helper thread. Names come from Unique so runs do not collide, and each test removes
 * what it created.
 */
using System;
using System.IO;
using System.Linq;
using ELTADOR.Business;
using ELTADOR.CoPilot.Central;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Controls;
using ELTADOR.CoPilot.Central.Business.Content;
using System.Threading;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Forms;
using Xunit;
using static ELTADOR.Tests.CentralFixture;

namespace ELTADOR.Tests
{
    /// <summary>
    /// Central's content jobs (local and device pages, trips, GPS tracks, POI import, device status,
    /// backup) through the views as the builder joins them. Dialogs are passed by calling the code
    /// that follows them.
    /// </summary>
    [Collection("Device folder")]
    public class CentralContentJobTests : IClassFixture<CentralFixture>
    {
        /// <summary>
        /// One fixture instance, created by xUnit and shared by every test in the class.
        /// </summary>
        private readonly CentralFixture _central;

        public CentralContentJobTests(CentralFixture central)
        {
            _central = central;
        }

        private static string Unique(string prefix)
        {
            // A new GUID cut to its first 8 hex digits: "Ohio" becomes "Ohio" followed by 8 hex
            // characters. This keeps the names of different tests and runs apart.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Answers every message dialog that opens with the given button, as the user would, until
        /// disposed; disposing waits until no message dialog is left open.
        /// </summary>
        private IDisposable Answer(DialogResult answer)
        {
            return new Answering(_central, answer);
        }

        /// <summary>
        /// A background thread that checks every 200 ms, on the user-interface thread, for visible
        /// DialogForm windows and sets the chosen DialogResult on each one. Setting DialogResult
        /// closes a modal form.
        /// </summary>
        private sealed class Answering : IDisposable
        {
            private readonly CentralFixture _central;
            private readonly Thread _thread;
            /// <summary>
            /// Marked volatile so the polling loop sees the stop flag when the test thread sets it.
            /// </summary>
            private volatile bool _stop;

            public Answering(CentralFixture central, DialogResult answer)
            {
                _central = central;
                _thread = new Thread(() =>
                {
                    while (!_stop)
                    {
                        Thread.Sleep(200);
                        _central.OnUserInterface(() =>
                        {
                            // ToArray takes a copy first, because closing a dialog changes
                            // Application.OpenForms while it is being walked.
                            foreach (Form dialog in Application.OpenForms.OfType<DialogForm>().Where(f => f.Visible).ToArray())
                            {
                                dialog.DialogResult = answer;
                            }
                        });
                    }
                });
                // A background thread does not keep the test process alive if the loop is still
                // running.
                _thread.IsBackground = true;
                _thread.Start();
            }

            public void Dispose()
            {
                // Waits until no dialog is visible before stopping the thread. Stopping first
                // could leave a late dialog unanswered and block the user-interface thread.
                Assert.True(CentralFixture.WaitFor(() => !_central.Read(() => Application.OpenForms.OfType<DialogForm>().Any(f => f.Visible)), 20));
                _stop = true;
                // Join returns after at most one more sleep-and-answer round.
                _thread.Join();
            }
        }

        /// <summary>Ticks the row of the named item; false when the list does not show it.</summary>
        private static bool Tick(ContentListControl list, string name)
        {
            // If several rows have the same name, only the first one is ticked.
            ContentItemControl row = list.Items.Cast<ContentItemControl>().FirstOrDefault(i => i.Item.Name == name);
            if (row != null)
            {
                row.Checked = true;
            }
            return row != null;
        }

        private static bool Shows(ContentListControl list, string name)
        {
            return list.Items.Cast<ContentItemControl>().Any(i => i.Item.Name == name);
        }

        /// <summary>Chooses the storage card in the memory list and reads it.</summary>
        private DeviceContentManager SelectCard()
        {
            CoordinatorContent content = CoordinatorContent.Instance;
            // FindIndex returns -1 when no device has that name, and the assert stops the test
            // there.
            int card = Array.FindIndex(content.AvailableDevices, d => d.Name == "Storage Card");
            Assert.NotEqual(-1, card);
            // Setting the transfer coordinator's SelectedIndex is what changes
            // CoordinatorContent.SelectedDevice, which is read right after.
            CoordinatorTransfer.Instance.SelectedIndex = card;
            return content.SelectedDevice;
        }

        private void Reload(DeviceContentManager device)
        {
            bool populated = false;
            // The handler is attached before the reload starts so a fast completion is not missed.
            // The finally block detaches it so later reloads do not touch this flag.
            EventHandler done = (s, e) => populated = true;
            device.PopulateCompleted += done;
            try
            {
                _central.OnUserInterface(CoordinatorContent.Instance.ReloadCopilotContent);
                Assert.True(CentralFixture.WaitFor(() => populated, 20));
            }
            finally
            {
                device.PopulateCompleted -= done;
            }
            // The views take the lists on the user-interface thread.
            _central.OnUserInterface(() => { });
        }

        /// <summary>
        /// Sends the named local item of a content page to the card, then deletes it from the card
        /// and from the computer through the page's buttons.
        /// </summary>
        private void SendAndDelete(ProductType type, string key, string name, string local, string onCard)
        {
            // Steps in order: read the card, reload the local lists, show the page, tick the item
            // and send it, wait for the transfer queue to empty, delete the item from the card,
            // then delete it from the computer.
            DeviceContentManager device = SelectCard();
            Reload(device);
            ContentControlBase page = (ContentControlBase)CoordinatorContent.Instance.GetContentControl(key);
            ContentListControl localList = Field<ContentListControl>(page, "contentListLocal");
            ContentListControl deviceList = Field<ContentListControl>(page, "contentListDevice");
            object warning = Settings()["ShowTransferWarning"];
            // The transfer warning is switched off so the send does not stop on a dialog. The
            // finally block restores the old value even if an assert fails.
            Settings()["ShowTransferWarning"] = false;
            try
            {
                _central.OnUserInterface(() =>
                {
                    // The local lists are reloaded first so the item just created is listed when
                    // the navigator opens the page for this content type.
                    CoordinatorContent.Instance.ReloadCentralContent();
                    Builder.Instance.Navigator.OnViewLocalContent(type);
                });
                // A separate call, so the navigation has been handled before the row is ticked.
                _central.OnUserInterface(() =>
                {
                    Assert.True(Tick(localList, name));
                    Call(page, "btnAddToDeviceLocal_Click", page, EventArgs.Empty);
                });
                // Depending on the content type, the copy on the card is either a folder (a map)
                // or a single file (a voice or theme).
                Assert.True(CentralFixture.WaitFor(() => File.Exists(onCard) || Directory.Exists(onCard), 30), onCard);
                // The finished transfer puts the item in the device list.
                Assert.True(CentralFixture.WaitFor(() => Builder.Instance.QueueCoordinator.Queue.Count == 0, 30));
                _central.OnUserInterface(() =>
                {
                    Assert.True(Tick(deviceList, name));
                    Call(page, "btnDeleteDevice_Click", page, EventArgs.Empty);
                    Assert.False(Shows(deviceList, name));
                });
                // Deleting from the card happens inside the click handler, so the file or folder
                // is already gone here.
                Assert.False(File.Exists(onCard) || Directory.Exists(onCard));

                _central.OnUserInterface(() =>
                {
                    Assert.True(Tick(localList, name));
                    Call(page, "btnDeleteLocal_Click", page, EventArgs.Empty);
                    Assert.False(Shows(localList, name));
                });
                Assert.False(File.Exists(local) || Directory.Exists(local));
            }
            finally
            {
                Settings()["ShowTransferWarning"] = warning;
            }
        }

        /// <summary>
        /// Builds a path under the card's copilot folder. Card("NA", name) gives
        /// &lt;Device&gt;/Storage Card/copilot/NA/&lt;name&gt;.
        /// </summary>
        private string Card(params string[] parts)
        {
            return Path.Combine(new[] { _central.Device, "Storage Card", "copilot" }.Concat(parts).ToArray());
        }

        [Fact]
        public void MapPageSendsAMapToTheCardAndDeletesIt()
        {
            string name = Unique("Ohio");
            // A map is a folder under a region folder. The page lists it by folder name, and it
            // lands at copilot/NA/<name> on the card.
            string local = Path.Combine(CentralDataHelper.CentralMapDirPath, "NA", name);
            Directory.CreateDirectory(local);
            File.WriteAllBytes(Path.Combine(local, "map.mdt"), new byte[9]);
            SendAndDelete(ProductType.Map, "MapData", name, local, Card("NA", name));
        }

        [Fact]
        public void VoicePageSendsAVoiceToTheCardAndDeletesIt()
        {
            string name = Unique("Ava");
            string folder = Path.Combine(CentralDataHelper.CentralSpeechDir, "en-US", name);
            Directory.CreateDirectory(folder);
            // A voice is a .pds file inside a folder named for its language and voice. On the card
            // it goes straight under copilot.
            string local = Path.Combine(folder, name + ".pds");
            File.WriteAllBytes(local, new byte[6]);
            SendAndDelete(ProductType.Voice, "Voice", name, local, Card(name + ".pds"));
        }

        [Fact]
        public void ThemePageSendsAThemeToTheCardAndDeletesIt()
        {
            string name = Unique("night");
            // The theme file is named skn_<name>_1.pds and listed as <name>. On the card it goes
            // under copilot/save.
            string file = "skn_" + name + "_1.pds";
            string local = Path.Combine(CentralDataHelper.CentralSkinDir, file);
            File.WriteAllBytes(local, new byte[4]);
            SendAndDelete(ProductType.Theme, "Skin", name, local, Card("save", file));
        }

        [Fact]
        public void TripsPageImportsKmlAsATripOnTheCardExportsAndDeletesIt()
        {
            DeviceContentManager device = SelectCard();
            Reload(device);
            string name = Unique("outing");
            string work = Path.Combine(Path.GetTempPath(), name);
            Directory.CreateDirectory(work);
            string kml = Path.Combine(work, name + ".kml");
            // Minimal KML with one folder holding one placemark named Museum. The export step
            // below looks for that name.
            File.WriteAllText(kml, "<kml><Document><name>Outing</name><Folder><name>Stops</name>" +
                "<Placemark><name>Museum</name><Point><coordinates>-0.1275,51.5072,0</coordinates></Point></Placemark>" +
                "</Folder></Document></kml>");
            TripsControl page = (TripsControl)CoordinatorContent.Instance.GetContentControl("Trip");
            ContentListControl trips = Field<ContentListControl>(page, "contentListMyTrips");
            TripSharing sharing = Builder.Instance.TripSharing;
            // Collects every ConversionEnded event. The count marks which step finished: 1 for the
            // import, 2 for the export, 3 for the broken import.
            System.Collections.Generic.List<KmlConversionEventArgs> ended = new System.Collections.Generic.List<KmlConversionEventArgs>();
            EventHandler<KmlConversionEventArgs> seen = (s, e) => ended.Add(e);
            sharing.ConversionEnded += seen;
            try
            {
                // What the import button does once the file is chosen.
                _central.OnUserInterface(() => sharing.KMLToTrip(kml,
                    ELTADOR.Utilities.FileSystemHelper.AddLastSlash(CentralDataHelper.CentralTripRootDir), device.ActiveSaveDir));
                // The message and error text are passed as the assert message so a failed import
                // shows why.
                Assert.True(CentralFixture.WaitFor(() => ended.Count == 1, 20), "import");
                Assert.True(ended[0].Success, ended[0].Message + ended[0].Error);
                // The trip goes to a folder the device's trip list reads, so it stays listed when
                // the device is read again.
                string trip = Path.Combine(_central.TripFolder, name + ".trp");
                Assert.True(File.Exists(trip));
                Assert.True(CentralFixture.WaitFor(() => _central.Read(() => Shows(trips, name + ".trp")), 10));
                // Reading the device again must keep the trip listed.
                Reload(device);
                Assert.True(_central.Read(() => Shows(trips, name + ".trp")));

                // The export button writes the ticked trips as KML into the chosen folder.
                string export = Path.Combine(work, "export");
                _central.OnUserInterface(() =>
                {
                    Assert.True(Tick(trips, name + ".trp"));
                    // SelectedItems holds the ticked rows, which become the list of trips to
                    // export.
                    sharing.TripToKML(trips.SelectedItems.ToContentDataList(), export);
                });
                Assert.True(CentralFixture.WaitFor(() => ended.Count == 2, 20), "export");
                Assert.True(ended[1].Success, ended[1].Message + ended[1].Error);
                // The export folder must hold exactly one .kml file, and it must carry the
                // placemark name over.
                Assert.Contains("Museum", File.ReadAllText(Directory.GetFiles(export, "*.kml").Single()));

                _central.OnUserInterface(() =>
                {
                    // The trip is still ticked from the export step, so the delete button acts on
                    // it.
                    Call(page, "btnDeleteTrip_Click", page, EventArgs.Empty);
                    Assert.False(Shows(trips, name + ".trp"));
                });
                Assert.False(File.Exists(trip));

                // A file that does not parse as KML ends the import as failed.
                File.WriteAllText(kml, "<kml><Document>");
                _central.OnUserInterface(() => sharing.KMLToTrip(kml,
                    ELTADOR.Utilities.FileSystemHelper.AddLastSlash(CentralDataHelper.CentralTripRootDir), device.ActiveSaveDir));
                Assert.True(CentralFixture.WaitFor(() => ended.Count == 3, 20), "broken import");
                Assert.False(ended[2].Success);
            }
            finally
            {
                sharing.ConversionEnded -= seen;
            }
        }

        [Fact]
        public void GPSTracksPageExportsUploadsAndDeletesATrack()
        {
            string name = Unique("drive") + ".gps";
            // The track is written into the card's gpstracks folder before the device is read, so
            // the reload lists it.
            string track = Card("gpstracks", name);
            Directory.CreateDirectory(Path.GetDirectoryName(track));
            // Two NMEA $GPRMC sentences, the record format a track file is read as.
            File.WriteAllLines(track, new[]
            {
                "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W,A*6A",
                "$GPRMC,123521,A,4807.200,N,01131.200,E,022.4,084.4,230394,003.1,W,A*6A"
            });
            DeviceContentManager device = SelectCard();
            Reload(device);
            GPSTracksControl page = (GPSTracksControl)CoordinatorContent.Instance.GetContentControl("GPSTrack");
            ContentListControl tracks = Field<ContentListControl>(page, "contentListGPSTracks");
            GPSTrackSharing sharing = Builder.Instance.GPSTrackSharing;
            bool converted = false;
            // Keeps the Success value of the most recent conversion.
            EventHandler<KmlConversionEventArgs> seen = (s, e) => converted = e.Success;
            sharing.ConversionEnded += seen;
            AccountManager account = Builder.Instance.AccountCoordinator;
            bool uploaded = false;
            // The upload reports its outcome as the Result of a RunWorkerCompletedEventArgs, and
            // true counts as uploaded.
            EventHandler sent = (s, e) => uploaded = (bool)((System.ComponentModel.RunWorkerCompletedEventArgs)e).Result;
            // The upload builds its own store proxy from a business setting; Central's config points
            // it at the stand-in, the test host's at this run's stand-in.
            System.Configuration.ApplicationSettingsBase business = (System.Configuration.ApplicationSettingsBase)typeof(Common).Assembly
                .GetType("ELTADOR.CoPilot.Central.Business.Properties.Settings").GetProperty("Default").GetValue(null);
            // Set before the send button is clicked, because the upload reads this setting when it
            // runs.
            business["eltador_copilot_central_business_ELTADORStore_ELTADORWebStoreService"] = Common.StoreService.Url;
            Builder.Instance.TrackUploader.UploadEnded += sent;
            try
            {
                string export = Path.Combine(Path.GetTempPath(), Unique("tracks"));
                _central.OnUserInterface(() =>
                {
                    Assert.True(Tick(tracks, name));
                    // What the export button does once the folder is chosen.
                    sharing.GPSTrackToKml(tracks.SelectedItems.ToContentDataList(), export);
                });
                Assert.True(CentralFixture.WaitFor(() => converted, 20), "export");
                Assert.Single(Directory.GetFiles(export, "*.kml"));

                // The log-on goes through AccountManager on the user-interface thread. The finally
                // block logs off again.
                _central.OnUserInterface(() => account.LogOn(null, new LogOnRequestEventArgs("driver@example.com", "Drive2026", false)));
                Assert.True(account.LoggedOn);
                _central.OnUserInterface(() => Call(page, "btnSendTracks_Click", page, EventArgs.Empty));
                Assert.True(CentralFixture.WaitFor(() => uploaded, 30), "upload");

                _central.OnUserInterface(() =>
                {
                    Assert.True(Tick(tracks, name));
                    Call(page, "btnDeleteGPS_Click", page, EventArgs.Empty);
                });
                Assert.False(File.Exists(track));
            }
            finally
            {
                sharing.ConversionEnded -= seen;
                Builder.Instance.TrackUploader.UploadEnded -= sent;
                // The upload keeps a copy of the track on the computer; other tests count those.
                LocalContentManager.Instance.GPSTraxCollection.RemoveAll(c => c.Name == name);
                // Removes the local copy of the track from disk, matching the collection entry
                // removed above.
                File.Delete(Path.Combine(CentralDataHelper.CentralGPSTracksDir, name));
                _central.OnUserInterface(() => account.LogOff(null, EventArgs.Empty));
            }
        }

        [Fact]
        public void POIImportCopiesACustomPOIFileAndItsIconToTheCard()
        {
            DeviceContentManager device = SelectCard();
            Reload(device);
            string name = Unique("cafes") + ".csv";
            string csv = Path.Combine(Path.GetTempPath(), name);
            // A one-line CSV file, with a PNG of the same base name used as its icon.
            File.WriteAllText(csv, "-0.1275,51.5072,\"Cafe\"");
            string png = Path.ChangeExtension(csv, ".png");
            File.WriteAllBytes(png, new byte[40]);
            PoiDataControl page = (PoiDataControl)CoordinatorContent.Instance.GetContentControl("POISet");
            POIImportControl import = Field<POIImportControl>(page, "poiImportControl");
            // The page's inner importer is reached through a field so the test can wait on its
            // TransferEnded event.
            CustomPOIImport poi = Field<CustomPOIImport>(import, "_customPOIImport");
            bool ended = false;
            EventHandler seen = (s, e) => ended = true;
            poi.TransferEnded += seen;
            // OK closes the result message the page shows once the import ends.
            using (Answer(DialogResult.OK))
            {
                _central.OnUserInterface(() =>
                {
                    Field<TextBox>(import, "txtPOIFile").Text = csv;
                    Field<TextBox>(import, "txtImageFile").Text = png;
                    Call(import, "btnImport_Click", import, EventArgs.Empty);
                });
                Assert.True(CentralFixture.WaitFor(() => ended, 20));
                // The page shows the result in a message and clears the chosen file once it is read.
                TextBox file = Field<TextBox>(import, "txtPOIFile");
                Assert.True(CentralFixture.WaitFor(() => _central.Read(() => file.Text).Length == 0, 20));
            }
            poi.TransferEnded -= seen;
            // Success and ResultMessage are read after TransferEnded has fired and the dialog has
            // closed.
            Assert.True(poi.Success, poi.ResultMessage);
            // The CSV file and the icon keep their names in copilot/save and are deleted
            // afterwards so the card is left as it was.
            Assert.True(File.Exists(Card("save", name)));
            Assert.True(File.Exists(Card("save", Path.GetFileName(png))));
            File.Delete(Card("save", name));
            File.Delete(Card("save", Path.GetFileName(png)));
        }

        [Fact]
        public void DeviceStatusMemoryChoiceSelectsTheDeviceTheViewsShow()
        {
            DeviceStatusControl status = Builder.Instance.DeviceStatus;
            ComboBox memories = Field<ComboBox>(status, "cbxAvailableMemory");
            DeviceContentManager[] devices = CoordinatorContent.Instance.AvailableDevices;
            int card = Array.FindIndex(devices, d => d.Name == "Storage Card");
            // The first device that is not the card stands for the device's own memory.
            int other = Array.FindIndex(devices, d => d.Name != "Storage Card");
            Assert.True(card >= 0 && other >= 0);
            // The footprint on the card belongs to the card; the device memory keeps its own folders.
            Assert.Contains("Storage Card", devices[card].ActiveDataPath);
            Assert.DoesNotContain("Storage Card", devices[other].ActiveDataPath);
            try
            {
                // The other memory is chosen first and the card second, so the second choice is a
                // real change and the test ends on the card.
                foreach (int choice in new[] { other, card })
                {
                    // Choosing a memory the list already shows changes nothing, so start from none.
                    _central.OnUserInterface(() => { memories.SelectedIndex = -1; memories.SelectedIndex = choice; });
                    Assert.Equal(choice, CoordinatorTransfer.Instance.SelectedIndex);
                    Assert.Same(devices[choice], CoordinatorContent.Instance.SelectedDevice);
                }
                // The card's trips reach the trips page once the chosen device is read.
                DeviceContentManager device = CoordinatorContent.Instance.SelectedDevice;
                // TripsCollection stays null until the chosen device has been read.
                Assert.True(CentralFixture.WaitFor(() => device.TripsCollection != null, 20));
                TripsControl trips = (TripsControl)CoordinatorContent.Instance.GetContentControl("Trip");
                Assert.True(CentralFixture.WaitFor(() => _central.Read(() => Shows(Field<ContentListControl>(trips, "contentListMyTrips"), "work.trp")), 20));
            }
            finally
            {
                // Puts the card back as the selection for the tests that follow, even if an assert
                // failed.
                CoordinatorTransfer.Instance.SelectedIndex = card;
            }
        }

        [Fact]
        public void BackupPageBacksTheCardUpAndRestoresIt()
        {
            DeviceContentManager device = SelectCard();
            string name = Unique("keep") + ".trp";
            // The trip is written into the fixture's trip folder before the reload, so the backup
            // includes it.
            string trip = Path.Combine(_central.TripFolder, name);
            File.WriteAllBytes(trip, new byte[3]);
            Reload(device);
            BackupControl page = (BackupControl)CoordinatorContent.Instance.GetContentControl("Backup");
            int backups = 0, restores = 0;
            EventHandler backedUp = (s, e) => backups++, restored = (s, e) => restores++;
            page.BackupEnded += backedUp;
            page.RestoreEnded += restored;
            try
            {
                // Yes confirms the questions that the backup and restore buttons ask.
                using (Answer(DialogResult.Yes))
                {
                    _central.OnUserInterface(() =>
                    {
                        Field<RadioButton>(page, "radBackupAll").Checked = true;
                        Call(page, "btnBackup_Click", page, EventArgs.Empty);
                    });
                    Assert.True(CentralFixture.WaitFor(() => backups == 1, 60), "backup");
                    // The backup folder is searched through all subfolders for the trip's file
                    // name.
                    Assert.NotEmpty(Directory.GetFiles(CentralDataHelper.CentralBackupPath, name, SearchOption.AllDirectories));

                    // The trip is deleted before the restore, so finding it afterwards shows the
                    // restore brought it back.
                    File.Delete(trip);
                    _central.OnUserInterface(() =>
                    {
                        Field<RadioButton>(page, "radRestoreAll").Checked = true;
                        Call(page, "btnRestore_Click", page, EventArgs.Empty);
                    });
                    Assert.True(CentralFixture.WaitFor(() => restores == 1, 60), "restore");
                    Assert.True(File.Exists(trip));
                }
            }
            finally
            {
                page.BackupEnded -= backedUp;
                page.RestoreEnded -= restored;
                // Removes the trip whether or not the restore succeeded.
                File.Delete(trip);
            }
        }

        [Fact]
        public void POIPageListsALocalPOISetAndDeletesIt()
        {
            string name = Unique("Parks");
            string local = Path.Combine(CentralDataHelper.CentralPOISetDirPath, "NA", name);
            Directory.CreateDirectory(local);
            // A POI set is a folder under a region folder and is listed by the folder's name.
            File.WriteAllBytes(Path.Combine(local, "poi.nms"), new byte[5]);
            ContentControlBase page = (ContentControlBase)CoordinatorContent.Instance.GetContentControl("POISet");
            ContentListControl list = Field<ContentListControl>(page, "contentListLocal");
            // The local lists are reloaded in their own call before the next call reads the list.
            _central.OnUserInterface(CoordinatorContent.Instance.ReloadCentralContent);
            _central.OnUserInterface(() =>
            {
                Assert.True(Tick(list, name));
                Call(page, "btnDeleteLocal_Click", page, EventArgs.Empty);
                Assert.False(Shows(list, name));
            });
            // Deleting a local POI set removes its whole folder, not just the file inside it.
            Assert.False(Directory.Exists(local));
        }
    }
}
