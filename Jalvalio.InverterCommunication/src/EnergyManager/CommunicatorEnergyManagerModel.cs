/*
 * Plain data holders for energy-manager settings and live readings. Sizes are in watts (W),
 * seconds (s) or per mille. Relay and ripple-control patterns are lists of entries. Each entry
 * turns a pattern number into four relay flags. CommunicatorEnergyManagerModel gathers the
 * derating and relay configuration into one object that a caller fills and reads. None of these
 * types does any validation or conversion beyond the bit split in the entry constructor.
 */
using System;
using System.Collections.Generic;
using Jalvalio.InverterCommunication;

namespace Jalvalio.InverterCommunication.EnergyManager
{
    public class EMMeasurements
    {
        public int PlantPowerW;
        public int S0PowerW;
        public int InjectedPowerW;
        public int ConsumedPowerW;
        public EMRelaisMode RelaisMode;
        public int RelaisActivationThresholdW;
        public int RelaisDectivationThresholdW;
        public bool RelaisState;
        public EMDeratingMode DeratingMode;
        public int DeratingPowerLimitW;
        /// <summary>
        /// Per-mille scale, so 1000 stands for the full value; unsigned 16-bit, so it cannot go
        /// negative.
        /// </summary>
        public UInt16 DeratingValuePermill;
        public Byte RippleCode;
        public Byte InverterCount;
    }

    public class EMDeratingControlParameters
    {
        public int Kp { get; set; }
        public int Ki { get; set; }
        public int Kd { get; set; }
        public int PeriodeMin_s { get; set; }
        public int PeriodeMax_s { get; set; }
        public int Limit_Permill { get; set; }
    }

    public class EMRelaisControlEntry
    {
        public EMRelaisControlEntry(int index, bool enabled)
        {
            Enabled = enabled;
            Pattern = index;
            // Bits 0 to 3 of index drive Relais1 to Relais4. For example, index 5 (binary 0101)
            // sets Relais1 and Relais3 and clears Relais2 and Relais4. Bits above 3 are kept in
            // Pattern but ignored here. Setting Pattern later does not recompute the relay flags,
            // which are only set in this constructor.
            Relais1 = (index & 0x01) > 0;
            Relais2 = (index & 0x02) > 0;
            Relais3 = (index & 0x04) > 0;
            Relais4 = (index & 0x08) > 0;
        }
        public bool Enabled { get; set; }
        public int Pattern { get; set; }
        public bool Relais1 { get; private set; }
        public bool Relais2 { get; private set; }
        public bool Relais3 { get; private set; }
        public bool Relais4 { get; private set; }
        public override string ToString()
        {
            return String.Format("RelaisValue:{0}{1}{2}{3}, Enabled:{4}", Relais1, Relais2,Relais3, Relais4, Enabled);
        }
    }

    public class EnergyManagerRippleControlEntry : EMRelaisControlEntry
    {
        public EnergyManagerRippleControlEntry(int index, int value)
            : base(index, (value >= 0)) 
        {
            Value = value;
        }

        public int Value { get; set; }

        public override string ToString()
        {
            return String.Format("Base:{0} Value:{1}", base.ToString(), Value);
        }
    }

    public class EMRelaisControlParamertersBase
    {
        public UInt32 ThresholdPower_W { get; set; }
        public int ThresholdDerating_Permille { get; set; }
        public UInt32 Latency_s { get; set; }
        public UInt32 HoldTime_s { get; set; }
    }
    
    public class EMRelaisControlParameters
    {
        /// <summary>
        /// Activation and Deactivation each carry their own thresholds and timings. Both start as
        /// null until a caller assigns them.
        /// </summary>
        public EMRelaisControlParamertersBase Activation { get; set; }
        public EMRelaisControlParamertersBase Deactivation { get; set; }
    }

    #region EnergyManager


    public class CommunicatorEnergyManagerModel
    {
        #region Energymanager
        public int DataSetVersion { get; set; }
        public int S0PulsesPerkWh { get; set; }

        public EMDeratingMode DeratingMode { get; set; }
        /// <summary>
        /// Derating patterns reuse the ripple-control entry, so each pattern carries a Value
        /// besides its relay bits.
        /// </summary>
        public List<EnergyManagerRippleControlEntry> DeratingPatterns { get; set; }
        public EMDeratingControlParameters DeratingContronlParameters { get; set; }
        public UInt32 DeraringNominalPowerW { get; set; }
        public UInt32 DeratingPowerLimitW { get; set; }

        public EMRelaisMode RelaisMode { get; set; }
        public List<EMRelaisControlEntry> RelaisPatterns { get; set; }
        public EMRelaisControlParameters RelaisControlParameters { get; set; }
        #endregion
    }

    #endregion
}
