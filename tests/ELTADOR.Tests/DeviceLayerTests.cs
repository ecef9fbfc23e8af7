/*
 * Tests the device file manager, the memory target list, the desktop file manager and the content
 * packer. The device tests build a temporary tree with "Storage Card" and "Program Files" folders,
 * point RAPI.DeviceDirVariable at it, and then use backslash-rooted device paths that resolve
 * inside that tree. Each test class gets its own GUID-named temporary root and deletes it in
 * Dispose. The packer tests create real zip archives, then check extraction, progress callbacks,
 * and how content file names are split into attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using ELTADOR.Communication;
using ELTADOR.CoPilot.DataUtilities;
using ELTADOR.CoPilot.FileManager;
using ELTADOR.Interop;
using Xunit;

namespace ELTADOR.Tests
{
    /// <summary>
    /// The device is the folder that ELTADOR_DEVICE_DIR names; these tests set that variable,
    /// so they run one at a time.
    /// </summary>
    [CollectionDefinition("Device folder", DisableParallelization = true)]
    public class DeviceFolderCollection
    {
    }

    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets a fresh tree; the file sizes
    /// (Save: 100 and 50, Region: 7, 10 and 20) are what the later size and copy asserts add up.
    /// </summary>
    [Collection("Device folder")]
    public class DeviceFileManagerTests : IDisposable
    {
        private readonly string _device;
        private readonly string _desk;

        public DeviceFileManagerTests()
        {
            string root = Path.Combine(Path.GetTempPath(), "eltdev-" + Guid.NewGuid().ToString("N"));
            _device = Path.Combine(root, "device");
            _desk = Path.Combine(root, "desk");
            Directory.CreateDirectory(Path.Combine(_device, "Storage Card", "CoPilot", "Save"));
            Directory.CreateDirectory(Path.Combine(_device, "Storage Card", "CoPilot", "Region", "Map1"));
            Directory.CreateDirectory(Path.Combine(_device, "Storage Card", "CoPilot", "Region", "Map2"));
            Directory.CreateDirectory(Path.Combine(_device, "Program Files"));
            Directory.CreateDirectory(_desk);
            File.WriteAllBytes(Path.Combine(_device, "Storage Card", "CoPilot", "Save", "home.trp"), new byte[100]);
            File.WriteAllBytes(Path.Combine(_device, "Storage Card", "CoPilot", "Save", "work.trp"), new byte[50]);
            File.WriteAllBytes(Path.Combine(_device, "Storage Card", "CoPilot", "Region", "notes.txt"), new byte[7]);
            File.WriteAllBytes(Path.Combine(_device, "Storage Card", "CoPilot", "Region", "Map1", "a.dat"), new byte[10]);
            File.WriteAllBytes(Path.Combine(_device, "Storage Card", "CoPilot", "Region", "Map2", "b.dat"), new byte[20]);
            // The variable is set last, so any DeviceFileManager created in a test finds the
            // complete tree already in place.
            Environment.SetEnvironmentVariable(RAPI.DeviceDirVariable, _device);
        }

        public void Dispose()
        {
            // The variable is cleared before the delete, and the delete removes the whole root,
            // the desk folder included, because both folders share the same parent.
            Environment.SetEnvironmentVariable(RAPI.DeviceDirVariable, null);
            Directory.Delete(Path.GetDirectoryName(_device), true);
        }

        [Fact]
        public void ConnectedDeviceListsFilesAndDirectories()
        {
            using (DeviceFileManager dfm = new DeviceFileManager())
            {
                Assert.True(dfm.Connected);
                Assert.Equal(@"\Program Files", dfm.ProgramFilesDirectory);

                // Results are sorted by name before the comparison, because the order of the
                // listing is not part of what is being tested.
                var trips = dfm.FindAllFiles(@"\Storage Card\CoPilot\Save\*.trp").Select(f => f.FileName).OrderBy(n => n);
                Assert.Equal(new[] { "home.trp", "work.trp" }, trips);

                var maps = dfm.FindAllDirectories(@"\Storage Card\CoPilot\Region\*").Select(f => f.FileName).OrderBy(n => n);
                Assert.Equal(new[] { "Map1", "Map2" }, maps);
                Assert.True(dfm.DirExists(@"\Storage Card\CoPilot\Region\Map1"));
                Assert.True(dfm.FileExists(@"\Storage Card\CoPilot\Save\home.trp"));
            }
        }

        [Fact]
        public void CopiesToAndFromDeviceWithProgress()
        {
            string local = Path.Combine(_desk, "up.trp");
            // The 300000 bytes take the values i mod 256, so comparing the round-tripped copy also
            // catches chunks that were written out of order.
            File.WriteAllBytes(local, Enumerable.Range(0, 300000).Select(i => (byte)i).ToArray());

            using (DeviceFileManager dfm = new DeviceFileManager())
            {
                List<long> progress = new List<long>();
                dfm.DeviceProgress += (value, total, name) => progress.Add(value);

                long done = 0;
                // The ref counter collects the bytes copied; at least two progress reports, the
                // last one equal to the total, show that the file went across in more than one
                // chunk.
                dfm.CopyFileToDevice(null, new FileInfo(local), @"\Storage Card\CoPilot\Save\up.trp", 300000, ref done);
                Assert.Equal(300000, done);
                Assert.True(progress.Count > 1);
                Assert.Equal(300000, progress.Last());

                FileInfo back = new FileInfo(Path.Combine(_desk, "back.trp"));
                long from = 0;
                // For the copy back, the ref counter comes before the total, which is the reverse
                // of the argument order in CopyFileToDevice.
                dfm.CopyFileFromDevice(null, @"\Storage Card\CoPilot\Save\up.trp", back, ref from, 300000);
                Assert.Equal(300000, from);
                Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(back.FullName));

                long dirDone = 0;
                // 37 is the size of the whole Region folder (7 + 10 + 20); the 20-byte b.dat
                // arriving in Map2 shows that the subfolders were copied as well.
                dfm.CopyDirectory(null, @"\Storage Card\CoPilot\Region", new DirectoryInfo(Path.Combine(_desk, "Region")), true, ref dirDone, 37);
                Assert.Equal(37, dirDone);
                Assert.Equal(20, new FileInfo(Path.Combine(_desk, "Region", "Map2", "b.dat")).Length);
            }
        }

        [Fact]
        public void ReportsSizesAndContent()
        {
            using (DeviceFileManager dfm = new DeviceFileManager())
            {
                Assert.Equal(100, dfm.GetFileSize(@"\Storage Card\CoPilot\Save\home.trp"));
                Assert.Equal(100, dfm.GetFileContent(@"\Storage Card\CoPilot\Save\home.trp").Length);
                // The whole folder: notes.txt (7), Map1 (10) and Map2 (20).
                Assert.Equal(37, dfm.GetDirectorySize(@"\Storage Card\CoPilot\Region"));
            }
        }

        [Fact]
        public void MemoryOptionsListsDesktopAndDeviceTargets()
        {
            // MemoryOptions is a single shared instance, so what it sees depends on the device
            // folder set by this class's constructor.
            MemoryOptions mo = MemoryOptions.Instance;
            Assert.True(mo.DeviceConnected);

            mo.LoadItems(true, true, true);
            MemoryInfo[] targets = mo.GetAvailable();

            // The storage card comes from the temporary tree; device memory is identified by its
            // ToString text, and at least one desktop fixed drive must also be listed.
            Assert.Contains(targets, m => m.MemoryType == MemoryTypes.StorageCard && m.Name == "Storage Card");
            Assert.Contains(targets, m => m.MemoryType == MemoryTypes.DeviceSystemMemory && m.ToString() == "Device Memory");
            Assert.Contains(targets, m => m.MemoryType == MemoryTypes.FixedDrive);
            // Device memory sorts ahead of the desktop drives.
            Assert.Equal(MemoryTypes.DeviceSystemMemory, targets[0].MemoryType);

            MemoryInfo card = targets.First(m => m.MemoryType == MemoryTypes.StorageCard);
            // The card's free memory is looked up by name and type, and must come back greater
            // than zero.
            Assert.True(mo.GetAvailableMemory(card.Name, card.MemoryType) > 0);
        }

        [Fact]
        public void NoDeviceFolderMeansNotConnected()
        {
            // The variable is pointed at a folder that does not exist; Dispose clears it
            // afterwards in the usual way.
            Environment.SetEnvironmentVariable(RAPI.DeviceDirVariable, Path.Combine(_desk, "missing"));
            using (DeviceFileManager dfm = new DeviceFileManager())
            {
                // Without a device, the queries return false, an empty list or 0 instead of
                // throwing.
                Assert.False(dfm.Connected);
                Assert.Equal("Device not connected", dfm.ConnectionStatus);
                Assert.Empty(dfm.FindAllFiles(@"\Storage Card\CoPilot\Save\*.trp"));
                Assert.False(dfm.FileExists(@"\Storage Card\CoPilot\Save\home.trp"));
                Assert.Equal(0, dfm.GetFileSize(@"\Storage Card\CoPilot\Save\home.trp"));
            }
        }
    }

    /// <summary>
    /// This class never touches the device folder, so it does not join that collection; the root is
    /// created only by the test that needs it, which is why Dispose checks that it exists first.
    /// </summary>
    public class DesktopFileManagerTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "eltdesk-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_root))
            {
                Directory.Delete(_root, true);
            }
        }

        [Fact]
        public void CopiesMeasuresAndRemovesDirectories()
        {
            string src = Path.Combine(_root, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllBytes(Path.Combine(src, "a.dat"), new byte[1000]);
            File.WriteAllBytes(Path.Combine(src, "sub", "b.dat"), new byte[234]);
            // The source tree holds a read-only file, and the 1000 + 234 bytes give the 1234 that
            // the size and copy checks expect.
            File.SetAttributes(Path.Combine(src, "sub", "b.dat"), FileAttributes.ReadOnly);
            Assert.Equal(1234, DesktopFileManager.GetDirectorySize(src));

            string dest = Path.Combine(_root, "dest");
            long done = 0;
            DesktopFileManager.CopyDirectory(null, new DirectoryInfo(src), dest, ref done, 1234);
            Assert.Equal(1234, done);
            Assert.Equal(1234, DesktopFileManager.GetDirectorySize(new DirectoryInfo(dest)));

            BackgroundWorker bw = new BackgroundWorker { WorkerReportsProgress = true };
            long fileDone = 0;
            // The "new" folder does not exist yet, so CopyFile is expected to create the target's
            // folder itself.
            DesktopFileManager.CopyFile(bw, new FileInfo(Path.Combine(src, "a.dat")), Path.Combine(_root, "new", "a.dat"), ref fileDone, 1000);
            Assert.Equal(1000, new FileInfo(Path.Combine(_root, "new", "a.dat")).Length);

            DesktopFileManager.RemoveDirectory(dest);
            Assert.False(Directory.Exists(dest));
            // Measuring a directory that no longer exists returns 0 and does not throw.
            Assert.Equal(0, DesktopFileManager.GetDirectorySize(dest));
        }

        [Fact]
        public void CopyDirectoryOfMissingSourceThrows()
        {
            long done = 0;
            // A missing source folder is rejected with an ArgumentException before anything is
            // copied.
            Assert.Throws<ArgumentException>(() =>
                DesktopFileManager.CopyDirectory(null, new DirectoryInfo(Path.Combine(_root, "none")), Path.Combine(_root, "out"), ref done, 1));
        }
    }

    public class PackerTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "eltpack-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_root))
            {
                Directory.Delete(_root, true);
            }
        }

        [Fact]
        public void UnPackPDSExtractsTheArchiveWithProgress()
        {
            string content = Path.Combine(_root, "content");
            Directory.CreateDirectory(Path.Combine(content, "NA", "Test", "data"));
            File.WriteAllText(Path.Combine(content, "NA", "Test", "data", "grid.dat"), "grid");
            File.WriteAllText(Path.Combine(content, "NA", "Test", "places.dat"), "places");
            string archive = Path.Combine(_root, "map_eltador.NA-Test.q1_12.pds");
            ZipFile.CreateFromDirectory(content, archive);
            string target = Path.Combine(_root, "target");
            Directory.CreateDirectory(target);

            int steps = 0, stepped = 0;
            // SendSteps reports the total number of steps and StepIt adds to the count done; the
            // test expects the steps taken to add up exactly to the announced total.
            FPTRProgessCallback cb = (kind, val, msg) =>
            {
                switch ((Callback)(int)kind)
                {
                    case Callback.SendSteps: steps = (int)val; break;
                    case Callback.StepIt: stepped += (int)val; break;
                }
                return 0;
            };

            Assert.True(Packer.UnPackPDS(archive, target, cb));
            Assert.Equal("grid", File.ReadAllText(Path.Combine(target, "NA", "Test", "data", "grid.dat")));
            Assert.Equal("places", File.ReadAllText(Path.Combine(target, "NA", "Test", "places.dat")));
            Assert.True(steps > 0);
            Assert.Equal(steps, stepped);
            // Unpacking leaves the archive itself in place.
            Assert.True(File.Exists(archive));
        }

        [Fact]
        public void ExtractsAttributesFromDeviceContentNames()
        {
            // As the asserts trace it, the part before "_" is the type, the part after the last
            // "_" is the version, and the dotted middle gives provider, region and quarter year;
            // region comes out as "eu-west", without "-north".
            Dictionary<string, string> map = Packer.ExtractContentAttributes("map_eltador.eu-west-north.q1_12.pds");
            Assert.Equal("map", map["type"]);
            Assert.Equal("12", map["version"]);
            Assert.Equal("eltador", map["provider"]);
            Assert.Equal("eu-west", map["region"]);
            Assert.Equal("q1", map["quarteryear"]);

            Dictionary<string, string> voice = Packer.ExtractContentAttributes("VCS_en-GB.Daniel_3.zip");
            // The type is lower-cased ("VCS" becomes "vcs"), and voice names give culture and name
            // in place of provider and region.
            Assert.Equal("vcs", voice["type"]);
            Assert.Equal("en-GB", voice["culture"]);
            Assert.Equal("Daniel", voice["name"]);
            Assert.Equal("3", voice["version"]);

            Dictionary<string, string> plain = new Dictionary<string, string>();
            // A bare name with no separators gives an empty region and does not throw.
            Packer.ExtractContentAttributesFromName("Europe", plain);
            Assert.Equal(string.Empty, plain["region"]);

            // Removes everything up to the first "_" and from the last "_" on; a name with no "_"
            // comes back unchanged.
            Assert.Equal("eltador.na.q3", Packer.RemoveTypeAndVersion("map_eltador.na.q3_5"));
            Assert.Equal("Favorites", Packer.RemoveTypeAndVersion("Favorites"));
        }

        [Fact]
        public void ContentNameWithoutThreePartsIsRejected()
        {
            // A name with only two dotted parts throws exactly System.Exception, which is the only
            // type Assert.Throws accepts here.
            Assert.Throws<Exception>(() => Packer.ExtractContentAttributes("skn_night.zip"));
        }
    }
}
