using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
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
    /// Central's device jobs, run against a device folder (see DeviceLayerTests).
    /// </summary>
    [Collection("Device folder")]
    public class CentralDeviceTests : IDisposable
    {
        private const string Footprint =
@"<DEVICEINFO>
  <INSTALLPATH>/Storage Card/copilot</INSTALLPATH>
  <APPVERSION>9.1.0</APPVERSION>
  <DATAPATH>/Storage Card/copilot</DATAPATH>
  <PLATFORM>ppc</PLATFORM>
  <LICENSEINFO>
    <LICENSE>
      <PRODUCTKEY>KEY-1</PRODUCTKEY>
      <ACTIVE>1</ACTIVE>
      <DATAREGIONINFO>
        <DATAREGION>
          <MAPID>77</MAPID>
        </DATAREGION>
      </DATAREGIONINFO>
    </LICENSE>
    <LICENSE>
      <PRODUCTKEY>KEY-2</PRODUCTKEY>
      <ACTIVE>0</ACTIVE>
      <DATAREGIONINFO>
        <DATAREGION>
          <MAPID>78</MAPID>
        </DATAREGION>
      </DATAREGIONINFO>
    </LICENSE>
  </LICENSEINFO>
</DEVICEINFO>";

        private readonly string _root;
        private readonly string _device;
        private readonly string _copilot;

        static CentralDeviceTests()
        {
            CentralBusinessTests.UseTempAppData();
        }

        public CentralDeviceTests()
        {
            _root = Path.Combine(Path.GetTempPath(), "centraldev-" + Guid.NewGuid().ToString("N"));
            _device = Path.Combine(_root, "device");
            _copilot = Path.Combine(_device, "Storage Card", "copilot");
            Directory.CreateDirectory(Path.Combine(_copilot, "save"));
            Directory.CreateDirectory(Path.Combine(_copilot, "gpstracks"));
            Directory.CreateDirectory(Path.Combine(_device, "Program Files"));
            File.WriteAllText(Path.Combine(_copilot, "save", "DeviceInfo.xml"), Footprint);
            File.WriteAllBytes(Path.Combine(_copilot, "gpstracks", "run.gps"), new byte[12]);
            File.WriteAllBytes(Path.Combine(_copilot, "save", "home.trp"), new byte[5]);
            Environment.SetEnvironmentVariable(RAPI.DeviceDirVariable, _device);
            MemoryOptions.Instance.LoadItems(false, false, true);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(RAPI.DeviceDirVariable, null);
            Directory.Delete(_root, true);
        }

        private static DeviceContentManager CardManager()
        {
            return new DeviceContentManager("Storage Card", @"\Storage Card\copilot\", @"\Storage Card\copilot\",
                @"\Storage Card\copilot\", @"\Storage Card\copilot\save\", MemoryTypes.DevicePath);
        }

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
            reader.Clear();
            Assert.True(reader.Initialize());
            Assert.Equal("9.1.0", reader.AppVersion);
            Assert.Equal("ppc", reader.Platform);
            Assert.Equal(@"\Storage Card\copilot", reader.InstallPath);
            Assert.Equal("KEY-1", reader.GetActiveLicensesByMapID(77).Single().ProductKey);
            // A licence that is not activated licenses nothing.
            Assert.Empty(reader.GetActiveLicensesByMapID(78));
        }

        [Fact]
        public void DeviceContentManagerListsTheDeviceContent()
        {
            DeviceContentManager dcm = CardManager();
            ManualResetEvent done = new ManualResetEvent(false);
            dcm.PopulateCompleted += (s, e) => done.Set();
            dcm.Populate();
            Assert.True(done.WaitOne(20000));

            Assert.Equal(new[] { "run.gps" }, dcm.GPSTracksCollection.Select(c => c.Name).ToArray());
            Assert.Equal(new[] { "home.trp" }, dcm.TripsCollection.Select(c => c.Name).ToArray());
        }

        [Fact]
        public void CoordinatorTransferCopiesContentToTheDevice()
        {
            string local = Path.Combine(_root, "skin_night_1.0.pds");
            File.WriteAllBytes(local, new byte[300]);
            SelectMemory(MemoryTypes.MTP);

            List<ContentData> list = new List<ContentData> { new ThemeContentData(new FileInfo(local)) };
            AutoResetEvent are = new AutoResetEvent(false);
            CoordinatorTransfer.Instance.Transfer(list.AsReadOnly(), CardManager(), are);

            Assert.Equal(300, new FileInfo(Path.Combine(_copilot, "save", "skin_night_1.0.pds")).Length);
        }

        [Fact]
        public void CoordinatorTransferBacksUpAndRestoresTheDevice()
        {
            SelectMemory(MemoryTypes.MTP);
            BackgroundWorker bw = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            long done = 0;
            CoordinatorTransfer.Instance.BackupCoPilotDir(bw, @"\Storage Card\copilot\save", ref done, 100);
            string backup = Path.Combine(CentralDataHelper.CentralBackupPath, "Storage Card", "copilot", "save");
            Assert.True(File.Exists(Path.Combine(backup, "home.trp")));

            File.Delete(Path.Combine(_copilot, "save", "home.trp"));
            done = 0;
            CoordinatorTransfer.Instance.RestoreCoPilotDir(bw, backup, @"\Storage Card\copilot\save", ref done, 100);
            Assert.Equal(5, new FileInfo(Path.Combine(_copilot, "save", "home.trp")).Length);
        }
    }
}
