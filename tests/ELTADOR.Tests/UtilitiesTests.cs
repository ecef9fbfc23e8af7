/*
 * Pins the coordinate and path helpers in ELTADOR.Utilities. CoordUtil turns NMEA and degree text
 * into decimal degrees or millionths of a degree and back. FileSystemHelper trims, joins and
 * splits device and desktop paths.
 */
using ELTADOR.Utilities;
using Xunit;

namespace ELTADOR.Tests
{
    public class CoordUtilTests
    {
        [Fact]
        public void NmeaAndDegreesMinutesSecondsConvertToMillionthsAndBack()
        {
            double lat = 0, lon = 0;
            // NMEA is degrees then minutes: 48 + 7.038/60 = 48.1173.
            Assert.True(CoordUtil.ConvertNMEAToKML("4807.038", "N", ref lat));
            // 11 + 31/60 = 11.516667, negated for W.
            Assert.True(CoordUtil.ConvertNMEAToKML("01131.000", "W", ref lon));
            Assert.Equal(48.1173, lat, 6);
            Assert.Equal(-11.516667, lon, 6);

            int ilat = 0, ilon = 0;
            // 40 + 26/60 + 46.3/3600 = 40.446194, negated for S and scaled by a million to
            // -40446194.
            Assert.True(CoordUtil.ValidateAndConvertLatLon("40° 26' 46.3\" S", "79° 58' 56\" W", ref ilat, ref ilon));
            Assert.Equal(-40446194, ilat);
            Assert.Equal(-79982222, ilon);
            Assert.Equal(-40.446194, CoordUtil.ConvertDD(ilat), 6);
        }

        [Fact]
        public void LatLonTextFormsAndFailures()
        {
            int ilat = 0, ilon = 0;
            Assert.True(CoordUtil.ValidateAndConvertLatLon("12.5° N", "7.25° E", ref ilat, ref ilon));
            Assert.Equal(new[] { 12500000, 7250000 }, new[] { ilat, ilon });
            Assert.True(CoordUtil.ValidateAndConvertLatLon("-33.5", "40", ref ilat, ref ilon));
            Assert.Equal(new[] { -33500000, 40 }, new[] { ilat, ilon });
            // Text with no number is refused.
            Assert.False(CoordUtil.ValidateAndConvertLatLon("north", "1.0", ref ilat, ref ilon));
            double v = 0;
            // A bare "48" is refused as NMEA input.
            Assert.False(CoordUtil.ConvertNMEAToKML("48", "N", ref v));
        }
    }

    public class FileSystemHelperTests
    {
        [Fact]
        public void PathHelpersUsedForDeviceAndDesktopPaths()
        {
            // Surrounding spaces are trimmed and one backslash is added, but not a second one.
            Assert.Equal(@"\Storage Card\", FileSystemHelper.AddLastSlash(@" \Storage Card "));
            Assert.Equal(@"\Storage Card\", FileSystemHelper.AddLastSlash(@"\Storage Card\"));
            // The trailing "*" is dropped before the child path is joined.
            Assert.Equal(@"\My Documents\Maps", FileSystemHelper.GetNewPath(@"\My Documents*", @"\Maps"));
            Assert.Equal(string.Empty, FileSystemHelper.GetNewPath("", "Maps"));
            // The trailing separator and last folder are removed, and a name with no separator has
            // no parent.
            Assert.Equal(@"\My Documents", FileSystemHelper.GetParentDirectoryPath(@"\My Documents\Maps\"));
            Assert.Equal(string.Empty, FileSystemHelper.GetParentDirectoryPath("Maps"));
            // Forward slashes also split the name, and a null path gives null.
            Assert.Equal("US.pds", FileSystemHelper.GetName("/data/maps/US.pds"));
            Assert.Null(FileSystemHelper.GetName(null));
        }
    }
}
