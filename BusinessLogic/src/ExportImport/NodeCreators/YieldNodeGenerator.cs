/*
 * Writes every yield record of one device as a Yield element under a Yields element. Each record
 * is loaded with its day curves, day values, month values and year values, and each becomes a
 * child list sorted by ascending TimeStamp. Day curves nest one level deeper: every curve holds
 * its ten-minute readings as Value elements, also sorted by time. When the device has no yield
 * records, the Yields element comes back with no children.
 */
using System.Linq;
using System.Xml.Linq;

using contracts.datacontracts.repositories;
using contracts.datacontracts.enums;

namespace BusinessLogic.Services.ExportImport.NodeCreators
{
    public static class YieldNodeGenerator
    {
        public static XElement Create( IRepositoryContext rep, int inverterId )
        {
            var xYields = new XElement( "Yields" );
            // The filter reaches the device through the Device navigation, and
            // DevicesNodeGenerator calls this for energy managers as well as inverters.
            var yieldModelCollection = rep.YieldRepository.FindIncludeMultiple( 
                                                                                y => y.Device.Id == inverterId,
                                                                                y => y.DayCurves,
                                                                                y => y.DayValues,
                                                                                y => y.MonthValues,
                                                                                y => y.YearValues);
            // The null check guards only a null collection; an empty collection simply adds no
            // Yield children.
            if( yieldModelCollection != null ) 
            {
                yieldModelCollection.ToList().ForEach( yield =>
                {
                    var xYield = new XElement( "Yield" );
                    // Type is cast to YieldType, so XAttribute writes the enum member name; a
                    // number with no matching member is written as its digits.
                    xYield.Add( new XAttribute( "Type", (YieldType)yield.Type ) );
                    xYield.Add( new XAttribute( "Total", yield.Total ) );

                    // Ten-minute values are cast to int before writing, while day, month and year
                    // values keep their own type.
                    xYield.Add( new XElement( "DayCurves", from dc in yield.DayCurves.OrderBy( dc => dc.TimeStamp)
                                                           select new XElement( "DayCurve",
                                                                    new XAttribute( "TimeStamp", dc.TimeStamp ),
                                                                    from t in dc.TenMinuteValues.OrderBy( t => t.TimeStamp )
                                                                    select new XElement( "Value",
                                                                            new XAttribute( "TimeStamp", t.TimeStamp ),
                                                                            new XAttribute( "Value", (int)t.Value ) ) ) ) );

                    // The day, month and year lists share one shape, with TimeStamp and Value
                    // attributes on each entry.
                    xYield.Add( new XElement( "DayValues", from dv in yield.DayValues.OrderBy( dv => dv.TimeStamp )
                                                           select new XElement( "DayValue", 
                                                                    new XAttribute( "TimeStamp", dv.TimeStamp ), 
                                                                    new XAttribute( "Value", dv.Value ) ) ) );

                    xYield.Add( new XElement( "MonthValues", from dv in yield.MonthValues.OrderBy( dv => dv.TimeStamp )
                                                             select new XElement( "MonthValue",
                                                                        new XAttribute( "TimeStamp", dv.TimeStamp ),
                                                                        new XAttribute( "Value", dv.Value ) ) ) );

                    xYield.Add( new XElement( "YearValues", from dv in yield.YearValues.OrderBy( dv => dv.TimeStamp )
                                                            select new XElement( "YearValue", 
                                                                     new XAttribute( "TimeStamp", dv.TimeStamp ),
                                                                     new XAttribute( "Value", dv.Value ) ) ) );

                    xYields.Add( xYield );

                } );
            }
            return xYields;
        }
    }
}
