using System.Globalization;
using ELTADOR.Utilities;
using Xunit;

namespace ELTADOR.Tests
{
    public class ByteFormatterTests
    {
        [Fact]
        public void ByteCountsShowInTheLargestUnitTheyReach()
        {
            CultureInfo en = CultureInfo.InvariantCulture;
            Assert.Equal("0 bytes", ByteFormatter.ToString(en, 0));
            Assert.Equal("1023 bytes", ByteFormatter.ToString(en, 1023));
            Assert.Equal("1.5 KB", ByteFormatter.ToString(en, 1536));
            Assert.Equal("500 MB", ByteFormatter.ToString(en, 500L * 1024 * 1024));
            Assert.Equal("2.25 GB", ByteFormatter.ToString(en, 2304L * 1024 * 1024));
            Assert.Equal("1,5 KB", ByteFormatter.ToString(new CultureInfo("de-DE"), 1536));
        }
    }
}
