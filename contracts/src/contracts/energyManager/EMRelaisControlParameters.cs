/*
 * Groups two threshold, delay and hold sets, one for activation and one for deactivation; both are
 * null until assigned.
 */
namespace contracts.contracts.energyManager
{
    public class EMRelaisControlParameters
    {
        public EMRelaisControlParamertersBase Activation { get; set; }

        public EMRelaisControlParamertersBase Deactivation { get; set; }

    }
}
