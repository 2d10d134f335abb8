/*
 * Holds relay control settings with defaults: a mode, a bit pattern, and separate on and off
 * conditions, each made of a power threshold, a derating threshold in per mille, a latency and a
 * hold time.
 */
using contracts.datacontracts.models.common;

namespace contracts.datacontracts.models
{
    public class EnergyManagerRelaisControlModel : Entity
    {        
        public EnergyManagerDataModel EnergieManagerData { get; set; }

        public int Mode { get; set; }

        public int BitPattern { get; set; }

        public int OnThresholdPowerW { get; set; }

        public int OnThresholdDeratingPermill { get; set; }

        public int OnLatencySec { get; set; }

        public int OnHoldTimeSec { get; set; }


        public int OffThresholdPowerW { get; set; }

        public int OffThresholdDeratingPermill { get; set; }

        public int OffLatencySec { get; set; }

        public int OffHoldTimeSec { get; set; }


        public EnergyManagerRelaisControlModel()
        {
            Mode = 0;


            // 3 sets the two lowest bits; decoded as EMRelaisControlEntry does, that would be
            // Relais1 and Relais2.
            BitPattern = 3;

            OnThresholdPowerW = 800;
            OnThresholdDeratingPermill = 0;
            OnLatencySec = 1;
            OnHoldTimeSec = 10;

            // The default off threshold of 500 W sits 300 W below the on threshold of 800 W.
            OffThresholdPowerW = 500;
            OffThresholdDeratingPermill = 1000;
            OffLatencySec = 1;
            OffHoldTimeSec = 10;
        }



    }
}
