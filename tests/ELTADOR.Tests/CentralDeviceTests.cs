/*
 * Builds a throwaway device folder in the temp directory for each test: a storage card with a
 * CoPilot footprint, a GPS track and trips. It points RAPI's device-folder environment variable at
 * that folder and reloads the memory list. It then drives Central's shared singletons against it:
 * the footprint reader, content listing, content transfer, POI import and GPS-to-KML conversion.
 * The constructor must write the files before setting the variable and loading memory. Dispose
 * clears the variable and then deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using ELTADOR.Communication;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.CoPilot.FileManager;
using Xunit;

namespace ELTADOR.Tests
{
    /// <summary>
    /// Central's device jobs, run against a device folder (see DeviceLayerTests). They drive the
    /// transfer and memory singletons that Central's views listen to, so their collection runs
    /// before Central is built (see CollectionOrder).
    /// </summary>
    [Collection("Central device")]
    public class CentralDeviceTests : IDisposable
    {
        /// <summary>
        /// Per-test root, unique by GUID and deleted with everything under it in Dispose.
        /// </summary>
        private readonly string _root;
        private readonly string _device;
        /// <summary>
        /// The CoPilot folder on the storage card, where footprint, tracks, trips and skins are
        /// placed.
        /// </summary>
        private readonly string _copilot;

        /// <summary>
        /// Runs once, before any instance is built, so the app-data redirection is in place before
        /// the first test touches the singletons.
        /// </summary>
        static CentralDeviceTests()
        {
            CentralBusinessTests.UseTempAppData();
        }

        public CentralDeviceTests()
        {
            // The "N" format gives 32 hex digits without hyphens, so no two tests or runs share a
            // folder.
            _root = Path.Combine(Path.GetTempPath(), "centraldev-" + Guid.NewGuid().ToString("N"));
            _device = Path.Combine(_root, "device");
            _copilot = Path.Combine(_device, "Storage Card", "copilot");
            Directory.CreateDirectory(Path.Combine(_copilot, "save"));
            Directory.CreateDirectory(Path.Combine(_copilot, "gpstracks"));
            Directory.CreateDirectory(Path.Combine(_device, "Program Files"));
            File.WriteAllText(Path.Combine(_copilot, "save", "DeviceInfo.xml"), CentralFixture.Footprint);
            File.WriteAllBytes(Path.Combine(_copilot, "gpstracks", "run.gps"), new byte[12]);
            File.WriteAllBytes(Path.Combine(_copilot, "save", "home.trp"), new byte[5]);
            // A map's save folder, <region>\<map>\save; the listing test expects this work.trp and
            // not the card's own save\home.trp in its trips list.
            Directory.CreateDirectory(Path.Combine(_copilot, "EU", "Europe", "save"));
            File.WriteAllBytes(Path.Combine(_copilot, "EU", "Europe", "save", "work.trp"), new byte[7]);
            // Set only after every file exists, and before LoadItems, so the memory list is loaded
            // with the device folder in place.
            Environment.SetEnvironmentVariable(RAPI.DeviceDirVariable, _device);
            MemoryOptions.Instance.LoadItems(false, false, true);
        }

        public void Dispose()
        {
            // Cleared before deleting so nothing read later points at a removed folder.
            Environment.SetEnvironmentVariable(RAPI.DeviceDirVariable, null);
            Directory.Delete(_root, true);
        }

        /// <summary>
        /// A manager for the storage card in which every content path is the copilot folder and the
        /// last path is its save folder.
        /// </summary>
        private static DeviceContentManager CardManager()
        {
            return new DeviceContentManager("Storage Card", @"\Storage Card\copilot\", @"\Storage Card\copilot\",
                @"\Storage Card\copilot\", @"\Storage Card\copilot\save\", MemoryTypes.DevicePath);
        }

        /// <summary>
        /// Selects the first memory of the given type in the current list; FindIndex yields -1 when
        /// none matches, which the assertion rejects.
        /// </summary>
        private static void SelectMemory(MemoryTypes type)
        {
            MemoryInfo[] all = MemoryOptions.Instance.GetAvailable();
            CoordinatorTransfer.Instance.SelectedIndex = Array.FindIndex(all, m => m.MemoryType == type);
            Assert.NotEqual(-1, CoordinatorTransfer.Instance.SelectedIndex);
        }

        [Fact]
        public void FootprintReaderReadsTheDeviceFootprintAndItsLicences()
        {
            FootprintReader reader = FootprintReader.Instance;
            // The reader is process-wide, so it is cleared first and Initialize reads this test's
            // footprint.
            reader.Clear();
            try
            {
                Assert.True(reader.Initialize());
                Assert.Equal("9.1.0", reader.AppVersion);
                Assert.Equal("ppc", reader.Platform);
                Assert.Equal(@"\Storage Card\copilot", reader.InstallPath);
                // Map 77 belongs to the active licence KEY-1 in the fixture footprint.
                Assert.Equal("KEY-1", reader.GetActiveLicensesByMapID(77).Single().ProductKey);
                // A licence that is not activated licenses nothing.
                Assert.Empty(reader.GetActiveLicensesByMapID(78));
            }
            finally
            {
                // The reader is shared by the whole process; leave it as it was found.
                reader.Clear();
            }
        }

        [Fact]
        public void DeviceContentManagerListsTheDeviceContent()
        {
            // Two themes kept as folders under ADDON\skins.
            foreach (string theme in new[] { "Dawn", "Dusk" })
            {
                Directory.CreateDirectory(Path.Combine(_copilot, "ADDON", "skins", theme));
                File.WriteAllBytes(Path.Combine(_copilot, "ADDON", "skins", theme, "skin.dat"), new byte[theme == "Dawn" ? 3 : 5]);
            }
            DeviceContentManager dcm = CardManager();
            // Populate finishes on the PopulateCompleted event, so the test waits up to 20 seconds
            // for it.
            ManualResetEvent done = new ManualResetEvent(false);
            dcm.PopulateCompleted += (s, e) => done.Set();
            dcm.Populate();
            Assert.True(done.WaitOne(20000));

            // The single 12-byte run.gps under gpstracks.
            Assert.Equal(new[] { "run.gps" }, dcm.GPSTracksCollection.Select(c => c.Name).ToArray());
            Assert.Equal(new[] { "work.trp" }, dcm.TripsCollection.Select(c => c.Name).ToArray());
            // Each theme has its own folder and that folder's size, not the whole skins folder's.
            ContentData dawn = dcm.ThemeCollection.Single(c => c.Name == "Dawn");
            // Dawn's skin.dat is 3 bytes and Dusk's 5, so the whole skins folder would report 8.
            Assert.Equal(3, dawn.Size);
            // Separators are normalised because the path may come back with forward slashes.
            Assert.Equal(@"\Storage Card\copilot\ADDON\skins\Dawn", dawn.Path.Replace('/', '\\'));
        }

        [Fact]
        public void CoordinatorTransferCopiesContentToTheDeviceAndToADesktopDrive()
        {
            string local = Path.Combine(_root, "skin_night_1.0.pds");
            File.WriteAllBytes(local, new byte[300]);
            List<ContentData> list = new List<ContentData> { new ThemeContentData(new FileInfo(local)) };
            AutoResetEvent are = new AutoResetEvent(false);

            // With MTP memory selected, the transfer lands in the card manager's save folder.
            SelectMemory(MemoryTypes.MTP);
            CoordinatorTransfer.Instance.Transfer(list.AsReadOnly(), CardManager(), are);
            // 300 bytes, the full source length, so the whole file was copied.
            Assert.Equal(300, new FileInfo(Path.Combine(_copilot, "save", "skin_night_1.0.pds")).Length);

            string desk = Path.Combine(_root, "desk");
            // Reloads the memory list with other flags before choosing the Windows memory;
            // SelectMemory fails if that type is not listed.
            MemoryOptions.Instance.LoadItems(true, false, false);
            SelectMemory(MemoryTypes.Windows);
            CoordinatorTransfer.Instance.Transfer(list.AsReadOnly(), new DeviceContentManager(desk, MemoryTypes.Windows), are);
            // A desktop drive receives the file under CoPilot\save beneath its root.
            Assert.Equal(300, new FileInfo(Path.Combine(desk, "CoPilot", "save", "skin_night_1.0.pds")).Length);
        }

        [Fact]
        public void CustomPOIImportRefusesFilesOfOtherKinds()
        {
            string txt = Path.Combine(_root, "cafes.txt");
            File.WriteAllText(txt, "x");
            using (CustomPOIImport import = new CustomPOIImport())
            {
                ManualResetEvent ended = new ManualResetEvent(false);
                import.TransferEnded += (s, e) => ended.Set();
                import.ImportCustomPOIs(txt, @"\Storage Card\copilot\save");
                // The import reports through TransferEnded, so success and message are read only
                // after it fires.
                Assert.True(ended.WaitOne(20000));
                Assert.False(import.Success);
                Assert.Contains("missing/unrecognized data fields", import.ResultMessage);
            }
            // A refused file is not copied to the device's save folder.
            Assert.False(File.Exists(Path.Combine(_copilot, "save", "cafes.txt")));
        }

        [Fact]
        public void GPSTrackSharingWritesATrackAsKml()
        {
            // Clears any memory choice left by another test before converting.
            CoordinatorTransfer.Instance.SelectedIndex = -1;
            string track = Path.Combine(_root, "drive.gps");
            // Latitude ddmm.mmm 4807.038 is 48 + 7.038/60 = 48.1173, and longitude 01131.000 is 11
            // + 31/60 = 11.5166. The third fix, 4807.200, gives 48.12. The V record would give
            // 48.1183.
            File.WriteAllLines(track, new[]
            {
                "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W,A*6A",
                "$GPRMC,123520,V,4807.100,N,01131.100,E,022.4,084.4,230394,003.1,W,A*6A",
                "$GPRMC,123521,A,4807.200,N,01131.200,E,022.4,084.4,230394,003.1,W,A*6A"
            });
            string outDir = Path.Combine(_root, "kml");

            using (GPSTrackSharing sharing = new GPSTrackSharing())
            {
                KmlConversionEventArgs result = null;
                ManualResetEvent ended = new ManualResetEvent(false);
                sharing.ConversionEnded += (s, e) => { result = e; ended.Set(); };
                // Conversion ends on ConversionEnded, whose arguments carry the success flag
                // checked below.
                sharing.GPSTrackToKml(new List<ContentData> { new GPSTrackContentData(new FileInfo(track)) }.AsReadOnly(), outDir);
                Assert.True(ended.WaitOne(20000));
                Assert.True(result.Success);
            }
            // The output is named after the track file, drive.gps to drive.kml, in the given
            // folder.
            string kml = File.ReadAllText(Path.Combine(outDir, "drive.kml"));
            Assert.Contains("CoPilot GPS Track - drive", kml);
            Assert.Contains("11.5166", kml);
            Assert.Contains("48.12", kml);
            // The record without a fix (V) is left out.
            Assert.DoesNotContain("48.1183", kml);
        }
    }
}
