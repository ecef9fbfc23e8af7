/*
 * Tests KmlDocument parsing and writing through small XmlReader and XmlTextWriter helpers: a
 * folder with a point placemark and a line placemark is round-tripped with an added line style, an
 * empty document is written, malformed input is rejected, and bad coordinate tuples are skipped.
 */
using System.IO;
using System.Text;
using System.Xml;
using ELTADOR.CoPilot.Kml;
using Xunit;

namespace ELTADOR.Tests
{
    public class KmlTests
    {
        const string Source =
            "<kml><Document><name>Doc</name><Folder><name>Trip</name>" +
            "<Placemark><name>Stop</name><Point><coordinates>-0.1,51.5,0</coordinates></Point></Placemark>" +
            "<Placemark><name>Road</name><LineString><coordinates>1,2,0 3,4,0</coordinates></LineString></Placemark>" +
            "</Folder></Document></kml>";

        static KmlDocument Parse(string kml)
        {
            return new KmlDocument().ParseKml(XmlReader.Create(new StringReader(kml)));
        }

        /// <summary>
        /// The output has no kml root element, which is why the round trip below wraps it in one
        /// before parsing it again.
        /// </summary>
        static string Generate(KmlObject kml)
        {
            StringWriter text = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(text);
            kml.GenerateKml(writer);
            writer.Flush();
            return text.ToString();
        }

        [Fact]
        public void ParsedKmlIsWrittenBackWithPlacemarksPointsLinesAndStyles()
        {
            KmlDocument doc = Parse(Source);
            // Index 0 is the document's default folder (written with the name KMLDEFAULT), so the
            // parsed "Trip" folder is at index 1.
            KmlFolder folder = doc.Folders[1];
            Assert.Equal("Trip", folder.Name);
            Assert.Equal(2, folder.Placemarks.Count);
            double lat, lon;
            Assert.True(((KmlPoint)folder.Placemarks[0].Geometry).GetLocation(out lat, out lon));
            // Coordinates are read as longitude, latitude, altitude, so "-0.1,51.5,0" gives
            // latitude 51.5 and longitude -0.1.
            Assert.Equal(51.5, lat);
            Assert.Equal(-0.1, lon);
            KmlLineString line = Assert.IsType<KmlLineString>(folder.Placemarks[1].Geometry);
            Assert.Equal(2, line.Coordinates.CoordinatesCount);

            KmlStyle style = new KmlStyle();
            style.StyleTypes.Add(new KmlLineStyle(2.5));
            folder.Placemarks[1].Style = style;
            string kml = Generate(doc);

            KmlDocument again = Parse("<kml>" + kml + "</kml>");
            Assert.Equal(2, again.Folders[1].Placemarks.Count);
            Assert.Contains("<Placemark><name>Road</name><Style><LineStyle><width>2.5</width>", kml);
            // Each written tuple is followed by a space, the last one included.
            Assert.Contains("<coordinates>1,2,0 3,4,0 </coordinates>", kml);
        }

        [Fact]
        public void EmptyDefaultFolderAndPointlessPlacemarksAreLeftOut()
        {
            KmlDocument doc = new KmlDocument();
            // An empty default folder is left out entirely; the placemark with an empty point is
            // then dropped, but it still causes the folder to be written with its name.
            Assert.Equal("<Document />", Generate(doc));
            doc.Folders[0].Placemarks.Add(new KmlPlacemark(new KmlPoint(), null));
            Assert.Equal("<Document><Folder><name>KMLDEFAULT</name></Folder></Document>", Generate(doc));
        }

        [Fact]
        public void MalformedKmlRaisesKmlParsingException()
        {
            Assert.Throws<KmlParsingException>(() => Parse("<kml><Document><Placemark>"));
            // "1,2 3" has a tuple with a single value, and that is expected to throw instead of
            // being skipped.
            Assert.Throws<KmlParsingException>(() => new KmlCoordinates().ParseKml("1,2 3"));
        }

        [Fact]
        public void CoordinatesDropUnreadableTuples()
        {
            // Spaces, newlines and tabs all separate tuples; "x,y" is dropped, and the altitude is
            // optional, as "30,40" shows.
            KmlCoordinates coords = new KmlCoordinates().ParseKml(" 10,20,5\n\tx,y 30,40 ");
            Assert.Equal(new double[] { 20, 40 }, coords.Latitudes);
            Assert.Equal(new double[] { 10, 30 }, coords.Longitudes);
        }
    }
}
