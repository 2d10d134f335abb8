/*
 * Stores a device's yield record: a type, a timestamp, a total and four series of day curves and
 * of daily, monthly and yearly values.
 */
using contracts.datacontracts.models.common;
using System;
using System.Collections.Generic;

namespace contracts.datacontracts.models
{
    public class YieldModel : Entity
    {
        public YieldModel()
        {
            // A new yield starts with type 0, total 0, the earliest SqlCeDateTime and empty lists,
            // so values can be added to the collections at once.
            Type = 0;
            Total = 0;
            TimeStamp = SqlCeDateTime.MinValue;

            DayCurves = new List<DayCurveModel>();
            DayValues = new List<DayValueModel>();
            MonthValues = new List<MonthValueModel>();
            YearValues = new List<YearValueModel>();
        }

        public int Type { get; set; }
        public DateTime TimeStamp { get; set; }
        public Double Total { get; set; }

        public int DeviceId { get; set; }
        public DeviceModel Device { get; set; }

        public List<DayCurveModel> DayCurves { get; set; }
        public List<DayValueModel> DayValues { get; set; }
        public List<MonthValueModel> MonthValues { get; set; }
        public List<YearValueModel> YearValues { get; set; }
    }
}
