/*
 * Holds a device's energy manager settings: the S0 pulses per kWh, defaulting to 1000, and links
 * to its device, derating data and relay control data, which stay null until assigned.
 */
using contracts.datacontracts.models.common;

namespace contracts.datacontracts.models
{
    public class EnergyManagerDataModel : Entity
    {
        public int S0PulsesPerkWh { get; set; }

        public DeviceModel Device { get; set; }

        public EnergyManagerDeratingModel DeratingData { get; set; }

        public EnergyManagerRelaisControlModel RelaisControlData { get; set; }

        public EnergyManagerDataModel()
        {
            S0PulsesPerkWh = 1000;
        }
    }
}
