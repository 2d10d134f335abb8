/*
 * Bundles the settings of a derating control: a list of per-pattern derating entries, the control
 * parameters, and a nominal power and a power limit in watts.
 */
using contracts.datacontracts.enums;
using System.Collections.Generic;

namespace contracts.contracts.energyManager
{
    public class EMDeratingControl
    {
        public List<EMDeratingControlEntry> DeratingPatterns { get; set; }

        public EMDeratingControlParameters DeratingContronlParameters { get; set; }

        public int DeraringNominalPowerW { get; set; }

        public int DeratingPowerLimitW { get; set; }
    }
}
