/*
 * Builds an identification reply byte by byte and checks that TryParse splits it into a device
 * record, component records, software versions and hardware versions. Each group after the device
 * record starts with a count byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Jalvalio.Rs485.IdentificationConverter;
using Xunit;

namespace Communication.Tests
{
    public class IdentificationTests
    {
        [Fact]
        public void TryParse_ReadsDeviceComponentsSoftwareAndHardware()
        {
            var b = new List<byte>();
            Action<string> s = t => b.AddRange(Encoding.ASCII.GetBytes(t));
            // In C# "\0" is only the null character, so digits right after it, such as "123", stay
            // text. Spaces in the fixed fields come back as '0' and the underscore comes back as a
            // space.
            s("GRID_3000\0123 56ABCDEFGH9 01\0");           // device record, spaces in fixed fields
            b.Add(2); s("PS\0654321HGFEDCBA1234\0DSP\0");   // component with fixed fields, then name only
            // This is version 1.2 with build bytes 0x01, 0x02, read high byte first as 258. The
            // timestamp is day.month.year, so 01.02.2020 means 1 February.
            b.Add(1); s("FW\0"); b.AddRange(new byte[] { 1, 2, 0x01, 0x02 }); s("me\0pc\001.02.2020_03:04:05\0");
            b.Add(1); s("HW\0"); b.Add(7);

            var d = Rs485IdetificationData.TryParse(b.ToArray());

            var p = d.ProductionTrackingData;
            Assert.Equal(new[] { "GRID 3000", "123056", "ABCDEFGH", "9001" }, new[] { p.Modultyp, p.ArticelCode, p.ProductionNumber, p.SerialNumber });
            Assert.Equal(new[] { "PS:654321:HGFEDCBA:1234", "DSP:::" }, d.InternalComponentTrackingData.Select(c => string.Join(":", c.Modultyp, c.ArticelCode, c.ProductionNumber, c.SerialNumber)));
            var sw = d.SoftwareVersions.Single();
            Assert.Equal("FW 1.2.258 01.02.2020_03:04:05", sw.ToString());
            Assert.Equal(new DateTime(2020, 2, 1, 3, 4, 5), sw.TimeStamp);
            Assert.Equal("HW", d.HardwareVersions.Single().Name);
            Assert.Equal(7, d.HardwareVersions.Single().Version);
        }
    }
}
