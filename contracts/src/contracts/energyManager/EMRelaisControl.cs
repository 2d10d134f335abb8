/*
 * Pairs a list of relay pattern entries with one set of relay control parameters.
 */
using System.Collections.Generic;

namespace contracts.contracts.energyManager
{
    public class EMRelaisControl
    {
        public List<EMRelaisControlEntry> RelaisPatterns { get; set; }

        public EMRelaisControlParameters RelaisControlParameters { get; set; }
    }
}
