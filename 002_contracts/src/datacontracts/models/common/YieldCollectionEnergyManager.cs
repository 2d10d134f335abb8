using System.Collections.Generic;

namespace contracts.datacontracts.models.common
{
    /// <summary>
    /// Time series of the smart energy network master used for charting.
    /// </summary>
    public class YieldCollectionEnergyManager
    {   
        /// <summary>
        /// Has true a result of a measurement, false if no result is available, lines should be drawn break.
        /// </summary>
        public bool DataPresent { get; set; }


        /// <summary>
        /// Power produced by all inverters in the smart energy network.
        /// </summary>
        public IEnumerable<YieldValueModel> Produced { get; set; }


        /// <summary>
        /// Power consumed by all inverters in the smart energy network.
        /// </summary>
        public IEnumerable<YieldValueModel> Consumed { get; set; }


        /// <summary>
        /// State of relais by smart energy network master.
        /// </summary>
        public IEnumerable<YieldValueModel> RelaisState { get; set; }


        /// <summary>
        /// Derating value send by smart energy network master.
        /// </summary>
        public IEnumerable<YieldValueModel> DeratingValue { get; set; }
    }
}
