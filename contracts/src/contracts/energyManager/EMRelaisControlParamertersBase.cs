/*
 * Holds one switching condition: a power threshold in watts, a delay time and a hold time in
 * seconds.
 */
namespace contracts.contracts.energyManager
{
    public class EMRelaisControlParamertersBase
    {
        public int ThresholdPowerW { get; set; }

        public int DelayTimeSec { get; set; }

        public int HoldTimeSec { get; set; }
    }
}
