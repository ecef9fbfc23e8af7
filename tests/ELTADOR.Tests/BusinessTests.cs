/*
 * Unit tests for the content-store business types. They fix how VersionType parses and compares
 * dotted versions, how a ProductType synonym names its content list, how StoreDownloadCollection
 * sorts and filters offers, and how Deserializer turns an updates DataTable into StoreDownload
 * objects. Offer builds the minimal downloads that the collection tests need. Each test makes its
 * own collection, so no state passes between tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ELTADOR.Business;
using ELTADOR.Net;
using Xunit;

namespace ELTADOR.Tests
{
    public class BusinessTests
    {
        [Fact]
        public void VersionTypeParsesDottedPartsAndIgnoresBadDeviceParts()
        {
            // Four dotted parts map in order to Major, Minor, Build and Revision.
            VersionType v = new VersionType("9.1.0.12");
            Assert.Equal(new[] { 9, 1, 0, 12 }, new[] { v.Major, v.Minor, v.Build, v.Revision });
            // Missing trailing parts become zero, so a two-part string prints as four parts.
            Assert.Equal("2011.2.0.0", new VersionType("2011.2").ToString());
            Assert.Equal("0.0.0.0", new VersionType("", true).ToString());
            Assert.Equal("3.0.0.0", new VersionType("3.x", true).ToString());
            Assert.Throws<FormatException>(() => new VersionType("3.x"));
        }

        [Fact]
        public void VersionTypeOrdersByMajorThenMinorBuildRevision()
        {
            Assert.True(new VersionType("1.9.9.9") < new VersionType("2.0"));
            // Parts compare as numbers, not as text, so 10 is above 9.
            Assert.True(new VersionType("2.0.0.10") > new VersionType("2.0.0.9"));
            Assert.True(new VersionType("2.1") > new VersionType("2.0.5"));
            Assert.False(new VersionType("2.0") < new VersionType("2.0.0.0"));
            Assert.False(new VersionType("2.0") > new VersionType("2.0.0.0"));
        }

        // DeviceContentManager.Add and LocalContentManager.Add look up their lists by
        // cd.ProductType.ToString(); the content classes set these synonyms.
        [Fact]
        public void SynonymsGiveTheContentListKey()
        {
            // GPSTrackData prints as GPSTrack, so both names share one value; the assertion fixes
            // which name ToString gives, which is the key the managers use.
            Assert.Equal("GPSTrack", ProductType.GPSTrackData.ToString());
        }

        /// <summary>
        /// Only name, version and type vary; the size is 1 and the download URL is built from the
        /// name.
        /// </summary>
        static StoreDownload Offer(string name, string version, ProductType type)
        {
            return new StoreDownload(version, 1, name, "http://127.0.0.1/" + name + ".zip", type, "\\", string.Empty);
        }

        [Fact]
        public void SortPutsUpdatesOfOneProductOldestFirst()
        {
            StoreDownloadCollection list = new StoreDownloadCollection();
            list.Add(Offer("Maps", "2.0", ProductType.MapData));
            list.Add(Offer("Central", "9.1.0.10", ProductType.Software));
            list.Add(Offer("central", "9.1.0.2", ProductType.Software));
            list.Add(Offer("Maps", "1.5", ProductType.MapData));

            list.Sort();

            List<string> order = new List<string>();
            foreach (StoreDownload d in list)
                order.Add(d.ProdName + " " + d.Version);
            Assert.Equal(new[] { "central 9.1.0.2", "Central 9.1.0.10", "Maps 1.5.0.0", "Maps 2.0.0.0" }, order);
        }

        [Fact]
        public void GetCollectionKeepsTheTypeAndOnlyNewerVersions()
        {
            StoreDownloadCollection list = new StoreDownloadCollection();
            list.Add(Offer("Old", "9.0", ProductType.Application));
            list.Add(Offer("Same", "9.1", ProductType.Application));
            list.Add(Offer("New", "9.2", ProductType.Software));
            list.Add(Offer("Map", "9.9", ProductType.MapData));

            // Asking for Software also returns the Application offer but not the MapData one,
            // which gives three.
            IList<Download> all = list.GetCollection(ProductType.Software);
            // With a version, only offers strictly newer than it are kept: 9.0 and the equal 9.1
            // drop out, which leaves 9.2.
            IList<Download> newer = list.GetCollection(ProductType.Software, new VersionType("9.1", true));

            Assert.Equal(3, all.Count);
            Assert.Equal("New", ((StoreDownload)Assert.Single(newer)).ProdName);
        }

        [Fact]
        public void XmlDeserializeBuildsDownloadsFromTheUpdatesTable()
        {
            // The table as CoPilotUpdateManager builds it from the store's updates.
            DataTable table = new DataTable();
            // Columns added by name hold strings, so the numbers and flags reach Deserializer as
            // text.
            foreach (string column in new[] { "update_id", "product_id", "product_category", "product_type_id", "http_download_url", "version_xml", "previously_downloaded", "update_tag" })
                table.Columns.Add(column);
            // The type column holds the number of TTS, which comes back as the Voice name, so the
            // two share a value. The version_xml supplies the name, description, size, target
            // folder and a two-part version.
            table.Rows.Add("42", "1001", "Voices", ((int)ProductType.TTS).ToString(), "http://127.0.0.1/voice.zip",
                "<StoreDownload><ProdName>British English</ProdName><ProdDescription>A voice</ProdDescription>" +
                "<FileSize>2048</FileSize><TargetDirectory>Voice</TargetDirectory>" +
                "<Version><Major>2</Major><Minor>1</Minor></Version></StoreDownload>", "True", null);
            // An empty version_xml still yields a download, with its type set and
            // PreviouslyDownloaded false for "0".
            table.Rows.Add("43", "1002", "Maps", ((int)ProductType.MapData).ToString(), "http://127.0.0.1/map.zip", "", "0", null);

            // The cast to the concrete collection makes the items come back typed as
            // StoreDownload.
            StoreDownloadCollection list = (StoreDownloadCollection)Deserializer.XmlDeserialize(table, false);

            Assert.Equal(2, list.Count);
            StoreDownload voice = list[0];
            Assert.Equal(ProductType.Voice, voice.ProductType);
            // update_id is parsed to an int, while product_id stays a string.
            Assert.Equal(42, voice.UpdateID);
            Assert.Equal("1001", voice.ProductId);
            Assert.Equal("British English", voice.ProdName);
            Assert.Equal("A voice", voice.ProdDescription);
            Assert.Equal(2048L, voice.Size);
            Assert.Equal("Voice", voice.TargetDirectory);
            // The two version parts from the XML are filled out to four.
            Assert.Equal("2.1.0.0", voice.Version.ToString());
            Assert.Equal("http://127.0.0.1/voice.zip", voice.HttpDownloadUrl);
            // previously_downloaded reads "True" as true here and "0" as false below.
            Assert.True(voice.PreviouslyDownloaded);
            Assert.Equal(ProductType.MapData, list[1].ProductType);
            Assert.False(list[1].PreviouslyDownloaded);
        }
    }
}
