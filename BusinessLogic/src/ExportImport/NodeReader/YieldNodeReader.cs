using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using contracts.datacontracts.models;

namespace BusinessLogic.Services.ExportImport.NodeReader
{
    public static class YieldNodeReader
    {
        /// <summary>
        /// Returns an empty list when the device element holds no Yield element.
        /// </summary>
        public static List<YieldModel> Read(XElement xDevice)
        {
            // Descendants finds Yield elements at any depth, so nested elements of that name would
            // be read as well.
            var xYieldNodes = xDevice.Descendants("Yield");
            var yields = new List<YieldModel>();

            // ToList materialises the matched elements so that ForEach can walk them once.
            xYieldNodes.ToList().ForEach(xYield =>
            {
                // Each group is read with Descendants on the group name and then on the item name.
                // Items from several groups of the same name are therefore merged into one list,
                // and an absent group gives an empty list. For day curves, only the Value of each
                // entry returned by TryParseDayCurveV3 is kept, in the order returned.
                var yield = new YieldModel();
                // The yield type is stored as an int, the same form the CSV export compares
                // against (int)YieldType.Produced.
                yield.Type = (int)ImportParser.TryParseYieldType(xYield, "Type");
                yield.Total = ImportParser.TryParseDoubleAttributeValue(xYield, "Total");

                //read day curves
                yield.DayCurves = xYield.Descendants("DayCurves")
                                .Descendants("DayCurve")
                                .Select(xDayCurve => new DayCurveModel()
                                                         {
                                                             TimeStamp = ImportParser.TryParseDateTimeAttributeValue(xDayCurve, "TimeStamp"),
                                                             Values = ImportParser.TryParseDayCurveV3(xDayCurve).Select(i => i.Value).ToList()
                                                         })
                                .ToList();

                //read day values
                yield.DayValues = xYield.Descendants("DayValues")
                                    .Descendants("DayValue")
                                    .Select(xDayValue => new DayValueModel()
                                                             {
                                                                 TimeStamp = ImportParser.TryParseDateTimeAttributeValue(xDayValue, "TimeStamp"),
                                                                 Value = XmlConvert.ToDouble(xDayValue.Attribute("Value").Value)
                                                             })
                                    .ToList();

                //read month values
                yield.MonthValues = xYield.Descendants("MonthValues")
                                    .Descendants("MonthValue")
                                    .Select(xMonthValue => new MonthValueModel()
                                                               {
                                                                   TimeStamp = ImportParser.TryParseDateTimeAttributeValue(xMonthValue, "TimeStamp"),
                                                                   Value = XmlConvert.ToDouble(xMonthValue.Attribute("Value").Value)
                                                               })
                                    .ToList();

                //read year values
                yield.YearValues = xYield.Descendants("YearValues")
                                    .Descendants("YearValue")
                                    .Select(xYearValue => new YearValueModel()
                                                              {
                                                                  TimeStamp = ImportParser.TryParseDateTimeAttributeValue(xYearValue, "TimeStamp"),
                                                                  Value = XmlConvert.ToDouble(xYearValue.Attribute("Value").Value)
                                                              })
                                    .ToList();

                // A DayValue, MonthValue or YearValue element without a Value attribute gives a
                // null from Attribute, and reading its Value throws before this line. That
                // exception ends the whole read, so no list is returned.
                yields.Add(yield);
            });

            // The list holds one model per Yield element found, including any nested ones.
            return yields;
        }
    }
}
