/*
 * One derating value with a back reference to its derating settings; a new one starts at 1000,
 * which object initializers such as the default list override.
 */
using contracts.datacontracts.models;

namespace contracts.datacontracts.models.common
{
    public class EnergyManagerDeratingValueModel : Entity
    {
        public EnergyManagerDeratingModel EnergyManagerDerating { get; set; }

        public int Value { get; set; }

        public EnergyManagerDeratingValueModel()
        {
            Value = 1000;
        }

    }
}
