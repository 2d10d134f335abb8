/*
 * Holds one hardware entry; Length counts its name, the name's terminator and one version byte.
 */
using System;

namespace Jalvalio.Rs485.IdentificationConverter {
    public class HardwareVersion {
        public string Name { get; set; }
        public byte Version { get; set; }
        public int Index { get; set; }

        public int Length {
            get {
                return ((Name == null ? 0 : (Name.Length + 1)) + 1);
            }
        }
    }
}
