/*
 * Computes a reflected CRC-32 over a byte range using a 256-entry table for polynomial 0xEDB88320.
 * UpdFileHandle uses it to check each record's stored checksum. The table for the default
 * polynomial is built once and kept in a static field. Every ComputeHash starts again from the
 * seed 0xFFFFFFFF, and the result goes to CrcValue with no final inversion.
 */
using System;

namespace BusinessLogic.Services.Bootloading.UpdCrc {
    public class Crc32 {
        private static uint _defaultPolynomial = 0xedb88320;
        private static uint _defaultSeed = 0xFFFFFFFF;
        private static uint _defaultInit = 0xFFFFFFFF;
        /// <summary>
        /// Filled on the first construction and reused by every later instance.
        /// </summary>
        private static uint[] defaultTable;

        private uint hash;
        private uint seed;
        private uint[] table;

        public Crc32() {
            table = InitializeTable(_defaultPolynomial);
            seed = _defaultSeed;
            CrcValue = _defaultInit;
            hash = CrcValue;
        }

        public uint CrcValue { get; private set; }

        /// <summary>
        /// Does not continue from an earlier result: each call starts from the seed.
        /// </summary>
        public void ComputeHash(byte[] array, int start, int size) {
            hash = CalculateHash(table, seed, array, start, size);
            CrcValue = hash;
        }

        /// <summary>
        /// Resets only CrcValue. The next ComputeHash starts from the seed anyway.
        /// </summary>
        public void Initialize() {
            CrcValue = _defaultInit;
        }

        private static uint[] InitializeTable(UInt32 polynomial) {
            if(polynomial == _defaultPolynomial && defaultTable != null) {
                return defaultTable;
            }

            var createTable = new uint[256];

            // Each entry is the byte value shifted right eight times, XORed with the polynomial
            // whenever the bit shifted out is 1.
            for(int i = 0; i < 256; i++) {
                uint entry = (uint)i;

                for(int j = 0; j < 8; j++) {
                    entry = (entry & 1) == 1 ? (entry >> 1) ^ polynomial
                        : (entry >> 1);
                }
                createTable[i] = entry;
            }

            if(polynomial == _defaultPolynomial) {
                defaultTable = createTable;
            }

            return createTable;
        }

        private static uint CalculateHash(uint[] table, uint seed, byte[] buffer, int start, int size) {
            uint crc = seed;

            // The loop stops at index size, so size works as an end index. With start 0, as
            // UpdFileHandle passes it, that equals the byte count.
            for(int i = start; i < size; i++) {
                // & binds tighter than ^, so the table index is buffer[i] ^ (crc & 0xff), the low
                // byte of the running CRC mixed with the next input byte.
                crc = (crc >> 8) ^ table[(buffer[i]) ^ crc & 0xff];
            }
            return crc;
        }
    }
}
