/*
 * Decodes a 4-bit pattern index into four relay flags and keeps whether the pattern is enabled.
 * Pattern and the flags are set only in the constructor, so an entry's pattern cannot change after
 * creation, while Enabled stays settable.
 */
using System.ComponentModel;

namespace contracts.contracts.energyManager
{
    public class EMRelaisControlEntry
    {
        //Indexes
        //0 = 0000
        //1 = 0001
        //2 = 0010
        //3 = 0011
        //4 = 0100
        //5 = 0101
        //6 = 0110
        //7 = 0111
        //8 = 1000
        //9 = 1001
        //10 = 1010
        //11 = 1011
        //12 = 1100
        //13 = 1101
        //14 = 1110
        //15 = 1111

        public bool Enabled { get; set; }

        [Browsable(false)]
        public int Pattern { get; private set; }

        public bool Relais1 { get; private set; }

        public bool Relais2 { get; private set; }

        public bool Relais3 { get; private set; }

        public bool Relais4 { get; private set; }


        public EMRelaisControlEntry(int index, bool enabled)
        {
            Enabled = enabled;
            Pattern = index;

            // Each relay takes one bit of the index, lowest bit first: index 5 (0101) sets Relais1
            // and Relais3. Bits above the fourth are ignored for the flags but stay in Pattern.
            Relais1 = ((index & 1) > 0);
            Relais2 = ((index & 2) > 0);
            Relais3 = ((index & 4) > 0);
            Relais4 = ((index & 8) > 0);
        }

        public override string ToString()
        {
            // Prints Relais1 first, so the digits run lowest bit first and read as the table above
            // reversed: index 5 prints "1010".
            return string.Format("RelaisValue:{0}{1}{2}{3}, Enabled:{4}", 
                Relais1 ? "1":"0", 
                Relais2 ? "1" : "0", 
                Relais3 ? "1" : "0", 
                Relais4 ? "1" : "0", 
                Enabled);
        }
    }
}
