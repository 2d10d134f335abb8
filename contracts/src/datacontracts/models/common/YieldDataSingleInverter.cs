using System;
using System.Collections.Generic;
using System.Linq;

namespace contracts.datacontracts.models.common
{
    /// <summary>
    /// One chart trace with its values, label, color and nominal power.
    /// </summary>
    public class YieldDataSingleInverter
    {
        public IEnumerable<YieldValueModel> Values { get; set; }
        public int NominalPower { get; set; }
        public String Name { get; set; }
        public System.Drawing.Color TraceColor { get; set; }

        /// <summary>
        /// Sum of all values of the trace (the total row of the yield table).
        /// </summary>
        public double TotalSum { get { return Values == null ? 0 : Values.Sum(v => v.Value); } }
    }
}
