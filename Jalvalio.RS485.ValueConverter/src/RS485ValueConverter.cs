/*
 * Splits a byte buffer of back-to-back records, each led by a type code byte, into its string
 * records or its numeric records. GetStrings and GetValues walk the buffer the same way: start at
 * index 1, ask GetByteCount how far the current record reaches, and stop once fewer than four
 * bytes remain. DetectFormula reads each record's code, and GetString or GetValue decode the
 * payload, returning null or NaN for records of the other kind so the walk drops them.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Jalvalio.RS485.ValueConverter
{
    public static class RS485ValueConverter
    {
        public static string[] GetStrings(byte[] data)
        {
            // Byte 0 is never read as a record.
            int offset = 1;

            var result = new List<string>();
            // A string record of length 0 counts as 3 bytes, below the minimum, so the walk ends
            // there and nothing after it is read.
            while (DataAvailable(data, offset))
            {
                if (GetString(data, offset) != null)
                {
                    result.Add(GetString(data, offset));
                }
                offset += GetByteCount(data, offset);
            }
            return result.ToArray();
        }

        public static double[] GetValues(byte[] data)
        {
            int offset = 1;

            var result = new List<double>();
            while (DataAvailable(data, offset))
            {
                // NaN marks strings, percent values and unknown codes, which are skipped; a float
                // record whose bits decode to NaN is skipped too.
                if (!Double.IsNaN(GetValue(data, offset)))
                {
                    result.Add(GetValue(data, offset));
                }
                offset += GetByteCount(data, offset);
            }
            return result.ToArray();
        }

        private static string GetString(byte[] data, int offset)
        {
            if (DetectFormula(data, offset) == Formula.STRING)
            {
                // The length is big-endian: bytes 0x01, 0x2C give 300.
                int length = (data[offset + 1] << 8) + data[offset + 2];
                // A length that runs past the buffer end yields null instead of an out-of-range
                // read; GetByteCount still advances by that length, which then ends the walk.
                if (length > data.Length - offset - 3)
                {
                    return null;
                }
                return Encoding.ASCII.GetString(data, offset + 3, length);
            }

            return null;
        }

        /// <summary>
        /// True for exactly the codes GetValue decodes through the float path.
        /// </summary>
        private static bool isFloatTypeFormula(Formula formula)
        {
            switch (formula)
            {
                case Formula.POS_UNIT_LESS_VALUE:
                case Formula.NEG_UNIT_LESS_VALUE:
                case Formula.POS_TEMPERATURE:
                case Formula.NEG_TEMPERATURE:
                case Formula.POS_VOLTAGE:
                case Formula.NEG_VOLTAGE:
                case Formula.POS_CURRENT:
                case Formula.NEG_CURRENT:
                case Formula.POS_ENERGY_YIELD:
                case Formula.NEG_ENERGY_YIELD:
                case Formula.POS_POWER:
                case Formula.NEG_POWER:
                case Formula.FREQUENCY:
                    return true;
                default:
                    return false;
            }
        }

        private static double GetValue(byte[] data, int offset)
        {
            // Packs the three payload bytes into single-precision bits: the third byte goes to the
            // exponent field (bits 23 to 30), the first to bits 15 to 22 and the second to bits 7
            // to 14. Bit 31 stays zero, so the decoded float is never negative. Bytes 0x80, 0x00,
            // 0x7F give 0x3FC00000, which is 1.5.
            uint valueData = ((uint)data[offset + 1] << 15 | (uint)data[offset + 2] << 7 | (uint)data[offset + 3] << 23);
            // The array is in little-endian order, so on a little-endian host BitConverter reads
            // back exactly valueData's bits.
            byte[] value = new byte[4] { (byte)valueData, (byte)(valueData >> 8), (byte)(valueData >> 16), (byte)(valueData >> 24) };

            switch (DetectFormula(data, offset))
            {
                case Formula.POS_UNIT_LESS_VALUE:
                case Formula.POS_TEMPERATURE:
                case Formula.POS_VOLTAGE:
                case Formula.POS_CURRENT:
                case Formula.POS_ENERGY_YIELD:
                case Formula.POS_POWER:
                case Formula.FREQUENCY:
                    return BitConverter.ToSingle(value, 0);

                case Formula.NEG_UNIT_LESS_VALUE:
                case Formula.NEG_TEMPERATURE:
                case Formula.NEG_VOLTAGE:
                case Formula.NEG_CURRENT:
                case Formula.NEG_ENERGY_YIELD:
                case Formula.NEG_POWER:
                    // The sign comes only from the code, since the packed sign bit is always zero;
                    // the example above becomes -1.5.
                    return -(double)BitConverter.ToSingle(value, 0);

                case Formula.NEG_UNIT_LESS_INT_VALUE:
                    // Integer form is a big-endian 16-bit value times the third byte, so bytes
                    // 0x01, 0x2C, 0x02 give -600.
                    return -((data[offset + 1] << 8) + data[offset + 2]) * data[offset + 3];

                case Formula.POS_UNIT_LESS_INT_VALUE:
                case Formula.THREE_BYTE_HEX:
                case Formula.SECONDS:
                case Formula.MILLISECONDS:
                    return ((data[offset + 1] << 8) + data[offset + 2]) * data[offset + 3];

                // Reached for STRING, VALUE_IN_PERCENT, INVALID and any code byte with no named
                // member.
                default:
                    return Double.NaN;
            }

        }

        private static int GetByteCount(byte[] data, int offset)
        {
            // Returning 0 makes DataAvailable false, which ends both walks at the buffer end,
            // including when offset has jumped past it.
            if (data.Length - offset < 4) return 0;

            switch (DetectFormula(data, offset))
            {
                case Formula.STRING:
                    return 3 + (data[offset + 1] << 8) + data[offset + 2];

                default:
                    return 4;
            }            
        }

        private static bool DataAvailable(byte[] data, int offset)
        {
            return GetByteCount(data, offset) >= 4;
        }

        private static Formula DetectFormula(byte[] data, int offset)
        {
            // Uses the same four-byte minimum as GetByteCount, so a short tail is never decoded.
            if (data.Length - offset < 4) return Formula.INVALID;

            return (Formula)data[offset];
        }


        #region Mitglieder

        /// <summary>
        /// Each value matches the code byte that leads a record; INVALID also marks a tail too
        /// short to decode.
        /// </summary>
        private enum Formula
        {
            STRING = 0x00,
            POS_UNIT_LESS_VALUE = 0x01,
            NEG_UNIT_LESS_VALUE = 0x02,
            POS_TEMPERATURE = 0x03,
            NEG_TEMPERATURE = 0x04,
            POS_VOLTAGE = 0x05,
            NEG_VOLTAGE = 0x06,
            POS_CURRENT = 0x07,
            NEG_CURRENT = 0x08,
            POS_ENERGY_YIELD = 0x09,
            NEG_ENERGY_YIELD = 0x0A,
            POS_POWER = 0x0B,
            NEG_POWER = 0x0C,
            FREQUENCY = 0x0D,
            VALUE_IN_PERCENT = 0x0E,
            POS_UNIT_LESS_INT_VALUE = 0x0F,
            NEG_UNIT_LESS_INT_VALUE = 0x10,
            THREE_BYTE_HEX = 0x11,
            SECONDS = 0x12,
            MILLISECONDS = 0x13,
            INVALID = 0xFF
        }

        #endregion
    }
}
