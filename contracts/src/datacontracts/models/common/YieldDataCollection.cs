/*
 * Bundles the yield data for one view: energy manager series, per-inverter and plant series,
 * notation, project name, power scale, data set count and a time range. Nothing is initialized, so
 * references are null until set.
 */
using contracts.datacontracts.enums;
using System;
using System.Collections.Generic;

namespace contracts.datacontracts.models.common
{
    public class YieldDataCollection
    {
        public YieldCollectionEnergyManager EnergyManagerData { get; set; }
        public List<YieldDataSingleInverter> InvertersData { get; set; }
        public YieldDataSingleInverter PlantData { get; set; }

        public YieldNotation Notation { get; set; }
        public String ProjectName { get; set; }
        public int PowerScale { get; set; }
        public int DataSetCount { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }
}
