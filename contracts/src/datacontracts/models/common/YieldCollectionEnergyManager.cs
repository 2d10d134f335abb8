using System.Collections.Generic;
using System.Linq;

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


        /// <summary>
        /// Totals of the series for the yield table.
        /// </summary>
        public double TotalSumConsumed { get { return Consumed == null ? 0 : Consumed.Sum(v => v.Value); } }
        public double TotalSumProduced { get { return Produced == null ? 0 : Produced.Sum(v => v.Value); } }
        public double TotalPercentOfTimeDigitalOutputEnabled { get { return RelaisState == null || !RelaisState.Any() ? 0 : 100.0 * RelaisState.Count(v => v.Value != 0) / RelaisState.Count(); } }
        public double MaxDeratingValue { get { return DeratingValue == null || !DeratingValue.Any() ? 0 : DeratingValue.Max(v => v.Value); } }
    }
}
