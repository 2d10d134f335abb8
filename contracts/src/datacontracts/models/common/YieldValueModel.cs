/*
 * One value with its timestamp, the point type used by all the yield series here.
 */
using System;

namespace contracts.datacontracts.models.common
{
    public class YieldValueModel
    {
        public DateTime TimeStamp { get; set; }
        public double Value { get; set; }
    }
}
