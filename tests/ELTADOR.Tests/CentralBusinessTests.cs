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
        private static string _home;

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
                _home = Path.Combine(Path.GetTempPath(), "central-tests-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(_home);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _home);
            }
        }

        [Fact]
        public void LocalContentManagerListsContentFoldersAndDeletes()
        {
            string track = Path.Combine(CentralDataHelper.CentralGPSTracksDir, "drive.gps");
            File.WriteAllText(track, "track");
            File.WriteAllText(Path.Combine(CentralDataHelper.CentralGPSTracksDir, "notes.txt"), "x");
            File.WriteAllText(Path.Combine(CentralDataHelper.CentralTripRootDir, "home.trp"), "trip");

            LocalContentManager lcm = LocalContentManager.Instance;
            lcm.Populate();
            List<ContentData> tracks = lcm.GetContent("GPSTrack");
            Assert.Equal(new[] { "drive.gps" }, tracks.Select(c => c.Name).ToArray());
            Assert.Single(lcm.GetContent("Trip"));

            List<ContentDataEventArgs> ended = new List<ContentDataEventArgs>();
            lcm.LocalContentDeleteEnded += (s, e) => ended.Add(e);
            lcm.Delete(tracks.ToList(), "GPSTrack");
            Assert.False(File.Exists(track));
            Assert.Empty(lcm.GetContent("GPSTrack"));
            Assert.Single(ended);
        }
    }
}
