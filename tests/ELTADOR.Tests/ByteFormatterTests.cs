/*
 * Checks that ByteFormatter picks the largest unit a count reaches and uses the given culture:
 * 1536 bytes in German gives 1,5 KB.
 */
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
            Assert.Equal("1023 bytes", ByteFormatter.ToString(CultureInfo.InvariantCulture, 1023));
            Assert.Equal("1,5 KB", ByteFormatter.ToString(new CultureInfo("de-DE"), 1536));
        }
    }
}
