/*
 * Reads an update file into memory, splits it into length-prefixed records, checks each record's
 * trailing CRC-32, and reads NAME=value tags from the first record. ReadUpdateFile must succeed
 * before ReadTag, Records or CompleteContent give useful data. BootloadingService sends
 * CompleteContent to the device and shows the SW and VER tags. Both public lists are cleared and
 * refilled on each read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using BusinessLogic.Services.Bootloading.UpdCrc;

namespace BusinessLogic.Services.Bootloading.UpdFile {
    public class UpdFileHandle {
        public enum ErrorCode {
            Ok = 0,
            ErrChecksumFailed,
            ErrRecordsCountMismatch,
            ErrFileHandling
        }

        /// <summary>
        /// Returns Ok, ErrChecksumFailed, or ErrFileHandling for any exception, which includes a
        /// record that runs past the end of the file. ErrRecordsCountMismatch is not returned here.
        /// </summary>
        public ErrorCode ReadUpdateFile(string fileName) {
            FileStream fs = null;

            try {
                bool isChecksumOk = false;

                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                byte[] buffer = new byte[fs.Length];
                fs.Read(buffer, 0, (int)fs.Length);

                ReadRecords(buffer);

                // check records crc
                isChecksumOk = CheckRecords();

                fs.Close();
                fs.Dispose();

                if(isChecksumOk)
                    return ErrorCode.Ok;
                else
                    return ErrorCode.ErrChecksumFailed;
            } catch {
                if(fs != null)
                    fs.Close();

                return ErrorCode.ErrFileHandling;
            }
        }

        /// <summary>
        /// Turns the first record into text with one char per byte, finds "TAG=", and takes the
        /// text up to the next ':'. If there is no ':', it drops the last 4 chars, the record's CRC
        /// bytes. Then it removes "TAG=". Example: a first record ending "SW=ABC:VER=1.2" plus 4
        /// CRC bytes gives "ABC" for SW and "1.2" for VER. Returns null if there are no records or
        /// the tag is missing.
        /// </summary>
        public string ReadTag(string tag) {
            string returnString = null;

            if(Records.Count > 0) {
                string textBytes = Records[0].Aggregate("", (current, b) => current + Convert.ToChar(b));
                // An ordinal search for the tag followed by '=', so "SW" does not match "SWX=".
                var indexTag = textBytes.IndexOf(tag + "=", StringComparison.Ordinal);
                if(indexTag == -1)
                    return null;

                textBytes = textBytes.Substring(indexTag);
                var indexTagEnd = textBytes.IndexOf(":", StringComparison.Ordinal);
                if(indexTagEnd == -1) {
                    indexTagEnd = textBytes.Length - 4;    // NamenstagFelder mit ZeitTag und Crc entfernen
                }
                returnString = textBytes.Substring(0, indexTagEnd);
                returnString = returnString.Substring(tag.Length + 1);
            }
            return returnString;
        }

        /// <summary>
        /// Each record starts with a 2-byte little-endian length that counts the bytes after those
        /// two. The stored record keeps the header. Example: header 0x06 0x00 gives 6 + 2 = 8 bytes
        /// copied. A header or body that runs past the buffer throws, and the caller turns that
        /// into ErrFileHandling.
        /// </summary>
        private void ReadRecords(byte[] fileBuffer) {
            Records.Clear();
            CompleteContent.Clear();
            CompleteContent.AddRange(fileBuffer);
            try {
                var index = 0;
                while(index < fileBuffer.Length) {
                    if(index + 1 >= fileBuffer.Length) {
                        throw new Exception("Record header exceeds file length");
                    }
                    int length = 0;
                    length |= (fileBuffer[index]);

                    length |= (fileBuffer[index + 1] << 8);

                    length = length + 2;

                    if(length > fileBuffer.Length - index) {
                        throw new Exception("Record length exceeds file length");
                    }

                    byte[] record = new byte[length];

                    for(int i = 0; i < length; i++) {
                        record[i] = fileBuffer[index];
                        index++;
                    }
                    Records.Add(record);
                }
            } catch(Exception ex) {
                // The new exception carries the inner exception of the caught one, not the caught
                // one itself.
                throw new Exception("Error Reading UPDFileFilter File!", ex.InnerException);
            }
        }

        /// <summary>
        /// Returns false for a record shorter than 4 bytes or with a wrong CRC. The CRC covers
        /// every byte except the last 4, header included, and is compared with those last 4 bytes
        /// read little-endian. With no records it returns true.
        /// </summary>
        private bool CheckRecords() {
            foreach(var record in Records) {
                if(record.Length < 4) {
                    return false;
                }
                var crc = new Crc32();
                crc.Initialize();
                crc.ComputeHash(record, 0, record.Length - 4);

                uint crcTemp = record[record.Length - 4];
                crcTemp += (uint)record[record.Length - 3] << 8;
                crcTemp += (uint)record[record.Length - 2] << 16;
                crcTemp += (uint)record[record.Length - 1] << 24;

                if(crc.CrcValue != crcTemp) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each entry is one whole record: 2-byte length header, body, 4-byte CRC. CompleteContent
        /// is the raw file exactly as read.
        /// </summary>
        public List<byte[]> Records = new List<byte[]>();
        public List<byte> CompleteContent = new List<byte>();

    }
}
