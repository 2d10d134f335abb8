using System;
using System.Collections.Generic;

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
    }
}
