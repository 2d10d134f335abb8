/*
 * Feeds hand-built RS485 replies to RS485ValueConverter. It checks that GetValues returns only
 * numeric records and GetStrings only string records, each in reply order.
 */
using Jalvalio.RS485.ValueConverter;
using Xunit;

namespace Communication.Tests
{
    public class ValueConverterTests
    {
        [Fact]
        public void GetValues_DecodesSignedFloatAndIntegerRecords()
        {
            // byte 0 is skipped; then: POS_VOLTAGE 1.5, NEG_POWER 2.0, percent (stepped over), POS_UNIT_LESS_INT 0x0102 * 3
            byte[] reply = { 0x00, 0x05, 0x80, 0x00, 0x7F, 0x0C, 0x00, 0x00, 0x80, 0x0E, 0x10, 0x00, 0x80, 0x0F, 0x01, 0x02, 0x03 };

            double[] values = RS485ValueConverter.GetValues(reply);

            Assert.Equal(new double[] { 1.5, -2.0, 258 * 3 }, values);
        }

        [Fact]
        public void GetStrings_ReadsLengthPrefixedRecordsAndSkipsValues()
        {
            // GetStrings must step over the value record between the two strings so that "XY" is
            // still found.
            byte[] reply = { 0x00, 0x00, 0x00, 0x04, (byte)'A', (byte)'B', (byte)'C', (byte)'D', 0x05, 0x01, 0x00, 0x7F, 0x00, 0x00, 0x02, (byte)'X', (byte)'Y' };

            Assert.Equal(new[] { "ABCD", "XY" }, RS485ValueConverter.GetStrings(reply));
        }
    }
}
