/*
 * Builds .upd files from hand-made records and checks that UpdFileHandle accepts a file of whole
 * records and rejects one that ends in a cut-short record. It first pins down the Crc32 that the
 * records' checksums use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using BusinessLogic.Services.Bootloading;
using BusinessLogic.Services.Bootloading.UpdCrc;
using BusinessLogic.Services.Bootloading.UpdFile;
using contracts.datacontracts.models.common;
using Xunit;

namespace BusinessLogic.Tests
{
    public class BootloadingTests
    {
        /// <summary>One .upd record: length, text, CRC-32 (no final XOR) over both, little-endian.</summary>
        private static byte[] Upd(string text)
        {
            // The first two bytes hold the count of bytes that follow them, which is the text plus
            // the four CRC bytes, low byte first. The cast keeps only the low byte, so a text must
            // be at most 251 characters.
            var record = new List<byte> { (byte)(text.Length + 4), 0 };
            record.AddRange(Encoding.ASCII.GetBytes(text));
            var crc = new Crc32();
            crc.ComputeHash(record.ToArray(), 0, record.Count);
            record.AddRange(BitConverter.GetBytes(crc.CrcValue));
            return record.ToArray();
        }

        [Fact]
        public void UpdRecordsAreCheckedWithTheInvertedCrc32()
        {
            var crc = new Crc32();
            crc.ComputeHash(Encoding.ASCII.GetBytes("123456789"), 0, 9);
            // 0x340BC6D9 is the bitwise complement of the usual CRC-32 check value for
            // "123456789", which shows that this Crc32 leaves out the final XOR.
            Assert.Equal(0x340BC6D9u, crc.CrcValue);

            string file = Path.Combine(Env.NewFolder(), "a.upd");
            File.WriteAllBytes(file, Upd("SW=Main:VER=2.13:").Concat(Upd("data")).ToArray());
            var handle = new UpdFileHandle();
            Assert.Equal(UpdFileHandle.ErrorCode.Ok, handle.ReadUpdateFile(file));
            Assert.Equal(2, handle.Records.Count);
            // The trailing record claims 9 more bytes but only 1 follows, so the second read of
            // the same handle must fail.
            File.WriteAllBytes(file, Upd("SW=Main:").Concat(new byte[] { 9, 0, 1 }).ToArray());
            Assert.Equal(UpdFileHandle.ErrorCode.ErrFileHandling, handle.ReadUpdateFile(file));
        }
    }
}
