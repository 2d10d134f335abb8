/*
 * One dated monthly value, tied to its yield record through YieldId and Yield.
 */
using contracts.datacontracts.models.common;
using System;

namespace contracts.datacontracts.models
{
    public class MonthValueModel : Entity
    {
        public DateTime TimeStamp { get; set; }
        public Double Value { get; set; }

        public int YieldId { get; set; }
        public YieldModel Yield { get; set; }
    }
}
