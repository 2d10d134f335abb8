/*
 * Decodes a block of identification bytes into a main tracking record, internal component records,
 * software versions and hardware versions. TryParse walks the block one section at a time. Each
 * section starts with a one-byte count, and its offset is found by adding up the Lenght or Length
 * of every record already parsed. Those length properties must therefore match exactly the bytes
 * each Parse helper reads. The helpers read zero-terminated strings through GetStringLength and
 * GetArrayPart and single bytes through GetChar, which yields zero past the end, so a count read
 * past the data stops its loop from running.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvalio.Rs485.IdentificationConverter {
    public class Rs485IdetificationData {
        public ProductionTrackingData ProductionTrackingData { get; set; }

        public List<ProductionTrackingData> InternalComponentTrackingData { get; set; }

        public List<SoftwareVersion> SoftwareVersions { get; set; }

        public List<HardwareVersion> HardwareVersions { get; set; }

        public static Rs485IdetificationData TryParse(byte[] d) {
            Rs485IdetificationData res = new Rs485IdetificationData() { ProductionTrackingData = new ProductionTrackingData(),
                                                                        HardwareVersions = new List<HardwareVersion>(),
                                                                        InternalComponentTrackingData = new List<ProductionTrackingData>(),
                                                                        SoftwareVersions = new List<SoftwareVersion>() 
            };
            // Each byte becomes the char with the same code (0–255), so comparing with 0 finds the
            // string terminators.
            char[] chars = d.Select(i => (char) i).ToArray();

            int production = 0;
            int internalComponentsCountOffset = 0;
            int softwareVersionCountOffset = 0;
            int hardwareVersionCountOffset = 0;

            res.ProductionTrackingData = ParseProductionTrackingData(production, chars);
            // The count byte sits one past the record's Lenght, after the terminator that closes
            // the fixed fields. Example: module type "AB" with fixed fields gives Lenght 2+1+18 =
            // 21, so index 21 holds that terminator and the count is read at 22.
            internalComponentsCountOffset = production + res.ProductionTrackingData.Lenght + 1;

            // Spaces turn into zeros in the main record only, and the lengths stay the same, so
            // the offset just computed still holds.
            res.ProductionTrackingData.ArticelCode = res.ProductionTrackingData.ArticelCode.Replace(" ", "0");
            res.ProductionTrackingData.SerialNumber = res.ProductionTrackingData.SerialNumber.Replace(" ", "0");
            res.ProductionTrackingData.ProductionNumber = res.ProductionTrackingData.ProductionNumber.Replace(" ", "0");

            // GetChar yields 0 past the end, so truncated data gives no components instead of an
            // out-of-range read.
            int internalComponentCount = GetChar(internalComponentsCountOffset, chars);
            for (int i = 0; i < internalComponentCount; i++) {
                // Each record starts where the previous ones end (a record with fixed fields also
                // ends in a terminator), so records must be added in order for the sum to stay correct.
                int pos = res.InternalComponentTrackingData.Sum(td => td.Lenght + (td.SerialNumber.Length > 0 ? 1 : 0)) + internalComponentsCountOffset + 1;
                // Stops when the computed start lies beyond the data, leaving fewer records than
                // the count byte claims.
                if (pos >= chars.Length) { break; }
                res.InternalComponentTrackingData.Add(ParseProductionTrackingData(pos, chars));
            }

            // The software count follows the last component record, and its offset is worked out
            // with the same per-record sizes the loop used.
            softwareVersionCountOffset = internalComponentsCountOffset + 1 + res.InternalComponentTrackingData.Sum(i => i.Lenght + (i.SerialNumber.Length > 0 ? 1 : 0));

            int softwareVersionCount = GetChar(softwareVersionCountOffset, chars);
            for (int i = 0; i < softwareVersionCount; i++) {
                // Records lie back to back, and each SoftwareVersion.Lenght covers every byte
                // ParseSoftwareVersion reads for that record.
                int pos = softwareVersionCountOffset + 1 + res.SoftwareVersions.Sum(f => f.Lenght);
                if (pos >= chars.Length) { break; }
                res.SoftwareVersions.Add(ParseSoftwareVersion(pos, chars, i));
            }

            hardwareVersionCountOffset = softwareVersionCountOffset + 1 + res.SoftwareVersions.Sum(f => f.Lenght);

            int hardwareVersionCount = GetChar(hardwareVersionCountOffset, chars);
            for (int i = 0; i < hardwareVersionCount; i++) {
                // Each hardware record is a name, its terminator and one version byte, so each one
                // adds name length plus 2.
                int pos = hardwareVersionCountOffset + 1 + res.HardwareVersions.Sum(f => f.Length);
                if (pos >= chars.Length) { break; }
                res.HardwareVersions.Add(ParseHardwareVersion(pos, chars, i));
            }

            // The module-type prefix is renamed only now, so its longer text cannot move the offsets above.
            foreach (ProductionTrackingData td in res.InternalComponentTrackingData.Concat(new[] { res.ProductionTrackingData })) {
                td.Modultyp = td.Modultyp.Replace("STECAGRID", "JalvalioGrid");
            }

            return res;
        }

        /// <summary>
        /// Reads a zero-terminated module type. The next 18 chars become article code (6),
        /// production number (8) and serial number (4) only when a zero ends them; otherwise those
        /// fields stay empty.
        /// </summary>
        private static ProductionTrackingData ParseProductionTrackingData(int offset, char[] data) {
            ProductionTrackingData res = new ProductionTrackingData();
            if (data == null || data.Length <= 0) { return res; }
            int pos = GetStringLength(offset, data);
            // pos includes the terminator, so pos - 1 chars are the text; with no terminator pos
            // is -1, GetArrayPart clamps the count to 0 and the module type is empty.
            res.Modultyp = new String(GetArrayPart(offset, pos -1, data));
            // Scanning starts one char into the fixed fields, so pos1 is 18 exactly when 17
            // non-zero chars follow that first char and a zero ends them. Example: type at 0..1,
            // terminator at 2, fields at 3..20, zero at 21; counting from index 4, index 21 is
            // step 18.
            int pos1 = GetStringLength(offset + pos + 1, data);

            if (pos1 == 18) {
                res.ArticelCode = new String(GetArrayPart(offset + pos, 6, data));
                res.ProductionNumber = new String(GetArrayPart(offset + pos + 6, 8, data));
                res.SerialNumber = new String(GetArrayPart(offset + pos + 14, 4, data));
            }

            // Turns underscores into spaces; the text length stays the same, so the offset sums
            // that use Lenght are not affected.
            res.Modultyp = res.Modultyp.Replace("_", " ");

            return res;
        }

        private static SoftwareVersion ParseSoftwareVersion(int offset, char[] data, int index) {
            SoftwareVersion res = new SoftwareVersion();
            if (data == null || data.Length <= 0) { return res; }

            int pos = GetStringLength(offset, data);
            res.Name = new String(GetArrayPart(offset, pos - 1, data));
            // Two single bytes follow the name's terminator, then Build as two bytes with the high
            // byte first: 0x01, 0x02 gives 258.
            res.Major = (byte)GetChar(offset + pos, data);
            res.Minor = (byte)GetChar(offset + 1 + pos, data);
            res.Build = (short) (GetChar(offset + 2 + pos, data) << 8);
            res.Build |= (short)GetChar(offset + 3 + pos, data);
            res.Index = index;
            // Author, Computer and TimeString are each zero-terminated and come in that order;
            // each next offset adds the previous text length plus its terminator.
            int offsetOfAuthor = offset + 4 + pos;
            res.Author = new string(GetArrayPart(offsetOfAuthor, GetStringLength(offsetOfAuthor, data) - 1, data));
            int offsetOfComputer = offsetOfAuthor + res.Author.Length + 1;
            res.Computer = new string(GetArrayPart(offsetOfComputer, GetStringLength(offsetOfComputer, data) - 1, data));
            int offsetOfTimeString = offsetOfComputer + res.Computer.Length + 1;
            res.TimeString = new string(GetArrayPart(offsetOfTimeString, GetStringLength(offsetOfTimeString, data) -1, data));

            return res;
        }

        private static HardwareVersion ParseHardwareVersion(int offset, char[] data, int index) {
            HardwareVersion res = new HardwareVersion();
            if (data == null || data.Length <= 0) { return res; }

            int pos = GetStringLength(offset, data);
            // Here the pos chars copied include the terminator, which is then cut off; the version
            // byte sits right after it.
            res.Name = new String(GetArrayPart(offset, pos, data));
            if (res.Name.Length > 0) {
                res.Name = res.Name.Substring(0, res.Name.Length - 1);
            }
            res.Version = (byte) GetChar(offset + pos, data);
            res.Index = index;

            return res;
        }

        /// <summary>
        /// Returns the 1-based position of the first zero at or after startIndex, which is the text
        /// length plus one: "AB" followed by 0 gives 3. Returns -1 if no zero comes before the end.
        /// </summary>
        private static int GetStringLength(int startIndex, char[] data) {
            for (int i = startIndex, pos = 1; i < data.Length; i++, pos++) {
                if (data[i] == 0) { return pos; }
            }
            return -1;
        }

        /// <summary>
        /// Always returns exactly count chars, with a negative count becoming 0; slots for
        /// positions before 0 or past the end of source stay '\0', so the resulting string can end
        /// in zero chars.
        /// </summary>
        private static char[] GetArrayPart(int startIndex, int count, char[] source) {
            if (count < 0) { count = 0; }
            char[] res = new char[count];
            for (int i = startIndex, pos = 0; i < count + startIndex && i < source.Length; i++, pos++) {
                if (i < 0) { continue; }
                res[pos] = source[i];
            }
            return res;
        }

        /// <summary>
        /// An out-of-range index yields 0 instead of throwing; the count and version reads near the
        /// end of short data depend on this.
        /// </summary>
        private static char GetChar(int index, char[] data) {
            return (index >= 0 && index < data.Length) ? data[index] : (char)0;
        }

    }
}
