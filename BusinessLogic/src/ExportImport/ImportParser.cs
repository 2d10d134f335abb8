/*
 * Turns XML attributes and elements from an import document into enums, numbers, colors, version
 * arrays, dates and value lists. The enum, number, color, version and string helpers wrap the
 * lookup in a try/catch and return a fixed default on failure. A missing attribute counts as a
 * failure, because reading Value on its null result throws inside the try. The date and day-curve
 * helpers instead rethrow a plain Exception with a fixed message, so one bad timestamp aborts the
 * whole curve. TryParseColorElementValues builds on TryParseIntAttributeValue, and
 * TryParseDayCurveV3 builds on TryParseDateTimeAttributeValue.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Data.SqlTypes;
using System.Drawing;
using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;

namespace BusinessLogic.Services.ExportImport
{
    public static class ImportParser
    {
        #region Methods (2) 

        /// <summary>
        /// Enum.Parse is case-sensitive here and accepts either a member name or a numeric string.
        /// A numeric string is accepted even when no member has that value, while null, empty or
        /// unknown names throw, which the calling helpers catch.
        /// </summary>
        public static T ParseTo<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value);
        }

        /// <summary>
        /// Converts a string value from an XML attribute element to YieldType enum.
        /// If parsing fails YieldType 0 (Produced) will be returned
        /// </summary>
        /// <param name="element">Element's attribute</param>
        /// <param name="attributeName">Name of attribute</param>
        /// <returns></returns>
        public static YieldType TryParseYieldType(XElement element, string attributeName)
        {
            try
            {
                // Because ParseTo accepts numbers, both "1" and a member name work, and an
                // undefined number such as "99" comes back as an unnamed YieldType value rather
                // than the fallback.
                return ParseTo<YieldType>(element.Attribute(attributeName).Value);
            }
            catch
            {
                return YieldType.Produced;
            }
        }

        public static ErrorMessageType TryParseErrorMessageType(XElement element, string attributeName)
        {
            try
            {
                // Only the exact name or the digit 1 maps to ErrorLogEntry. Every other value, a
                // missing attribute included, gives the enum's zero value through the literal 0.
                if (element.Attribute(attributeName).Value == "ErrorLogEntry" || element.Attribute(attributeName).Value == "1")
                    return ErrorMessageType.ErrorLogEntry;
                else
                    return 0;
            }
            catch
            {
                return 0;
            }
        }

        public static ErrorMessageClassification TryParseErrorMessageClassificationAttributeValue(XElement element, string attributeName)
        {
            try
            {
                // Both the numeric code and the case-sensitive name are accepted. Anything else,
                // such as "warning" in lower case, and a missing attribute both end as Error.
                switch (element.Attribute(attributeName).Value)
                {
                    case "0":
                    case "Hint":
                        return ErrorMessageClassification.Hint;
                    case "1":
                    case "Warning":
                        return ErrorMessageClassification.Warning;
                    case "2":
                    case "Error":
                        return ErrorMessageClassification.Error;
                    default:
                        return ErrorMessageClassification.Error;
                }
            }
            catch
            {
                return ErrorMessageClassification.Error;
            }
        }

        public static ErrorMessageState TryParseErrorMessageStateAttributeValue(XElement element, string attributeName)
        {
            try
            {
                // Codes 0 to 4 and the matching case-sensitive names are accepted. Unknown text
                // and a missing attribute fall to Invalid, the same result as an explicit "4".
                switch (element.Attribute(attributeName).Value)
                {
                    case "0":
                    case "New":
                        return ErrorMessageState.New;
                    case "1":
                    case "Active":
                        return ErrorMessageState.Active;
                    case "2":
                    case "Deleted":
                        return ErrorMessageState.Deleted;
                    case "3":
                    case "Passive":
                        return ErrorMessageState.Passive;
                    case "4":
                    case "Invalid":
                        return ErrorMessageState.Invalid;
                    default:
                        return ErrorMessageState.Invalid;
                }
            }
            catch
            {
                return ErrorMessageState.Invalid;
            }
        }

        /// <summary>
        /// Parses a string value to boolean
        /// </summary>
        /// <param name="element">Element that contains at least one attribute</param>
        /// <param name="attributeName">Name of the attribute</param>
        /// <returns></returns>
        public static bool TryParseBoolAttributeValue(XElement element, string attributeName)
        {
            try
            {
                // XmlConvert.ToBoolean accepts only "true", "false", "1" and "0", so "True" or
                // "yes" yields false, the same as a missing attribute.
                return XmlConvert.ToBoolean(element.Attribute(attributeName).Value);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Parses a string value to integer
        /// </summary>
        /// <param name="element">Element that contains at least one attribute</param>
        /// <param name="attributeName">Name of the attribute</param>
        /// <returns></returns>
        public static int TryParseIntAttributeValue(XElement element, string attributeName)
        {
            try
            {
                // XmlConvert.ToInt32 follows XML number rules, with no thousands separators or
                // decimals. So "1,000", "2.5" or a value past the Int32 range all give 0.
                return XmlConvert.ToInt32(element.Attribute(attributeName).Value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Parses a string value to double
        /// </summary>
        /// <param name="element">Element that contains at least one attribute</param>
        /// <param name="attributeName">Name of the attribute</param>
        /// <returns></returns>
        public static double TryParseDoubleAttributeValue(XElement element, string attributeName)
        {
            // This lookup sits outside the try, so a null element throws to the caller. A missing
            // attribute gives null here and then fails inside the try, which returns 0.0.
            var attribute = element.Attribute(attributeName);
            try
            {
                return XmlConvert.ToDouble(attribute.Value);
            }
            catch
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Parses a string value to color
        /// </summary>
        /// <param name="element">Element that contains at least one attribute</param>
        /// <param name="attributeName">Name of the attribute</param>
        /// <returns></returns>
        public static Color TryParseColorAttributeValue(XElement element, string attributeName)
        {
            try
            {
                var text = element.Attribute(attributeName).Value;
                var hex = text.Replace("#", "");
                uint i = UInt32.Parse(hex, System.Globalization.NumberStyles.AllowHexSpecifier);
                // The text without '#' is read as a packed ARGB hex number. "#FF00FF00" gives
                // opaque green, while six digits such as "#00FF00" leave the alpha byte 0. Non-hex
                // or over-long text throws and yields Color.Blue.
                return Color.FromArgb(Convert.ToInt32(hex, 16));
                
            }
            catch
            {
                return Color.Blue;
            }
        }

        public static Color TryParseColorElementValues(XElement element)
        {
            try
            {
                // Missing component attributes become 0 through TryParseIntAttributeValue, so an
                // element with only R, G and B is fully transparent. A component outside 0–255
                // makes Color.FromArgb throw, which yields Color.Blue.
                return Color.FromArgb(TryParseIntAttributeValue(element, "A"), TryParseIntAttributeValue(element, "R"), TryParseIntAttributeValue(element, "G"), TryParseIntAttributeValue(element, "B"));
            }
            catch
            {
                return Color.Blue;
            }
        }

        /// <summary>
        /// Parses a string value to version (Major.Minor.Fix)
        /// </summary>
        /// <param name="element">Element that contains at least one attribute</param>
        /// <param name="attributeName">Name of the attribute</param>
        /// <returns></returns>
        public static int[] TryParseVersionAttributeValue(XElement element, string attributeName)
        {
            try
            {
                var value = element.Attribute(attributeName).Value;
                var parts = value.Split('.');
                return parts.Select(i => XmlConvert.ToInt32(i)).ToArray();
            }
            catch
            {
                return new int[3];
            }
        }

        /// <summary>
        /// Parses a string value
        /// </summary>
        /// <param name="element">Element that contains at least one attribute</param>
        /// <param name="attributeName">Name of the attribute</param>
        /// <returns></returns>
        public static string TryParseStringAttributeValue(XElement element, string attributeName)
        {
            try
            {
                // A null element and a missing attribute both give the empty string, which cannot
                // be told apart from an attribute that is present but empty.
                return element.Attribute(attributeName).Value;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Parses a string value to DateTime
        /// </summary>
        /// <param name="element">Element that contains at least one attribute</param>
        /// <param name="attributeName">Name of the attribute</param>
        /// <returns></returns>
        public static DateTime TryParseDateTimeAttributeValue(XElement element, string attributeName)
        {
            try
            {
                var value = element.Attribute(attributeName).Value;
                var dt = XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Unspecified);                
                // Values outside the range SqlDateTime can hold are replaced by
                // SqlDateTime.MinValue, so a returned value lies within that range.
                if ((SqlDateTime)dt < SqlDateTime.MinValue || (SqlDateTime)dt > SqlDateTime.MaxValue)
                {
                    dt = SqlDateTime.MinValue.Value;
                }
                return dt;


            }
            catch
            {
                // Unlike the other TryParse helpers, this one does not absorb failures. A missing
                // attribute or malformed text reaches the caller as this message alone, without
                // the original exception.
                throw new Exception("DateTime xml parsing Error");
            }
        }

        public static System.Collections.Generic.List<YieldValueModel> TryParseDayCurveV3(XElement element)
        {
            try
            {
                var valueList = new System.Collections.Generic.List<YieldValueModel>();
                // Descendants finds Value elements at any depth, in document order, so values from
                // nested elements end up in one flat list.
                foreach (var dayCurveValue in element.Descendants("Value"))
                {
                    // Each Value element needs a numeric Value attribute and a TimeStamp
                    // attribute. NumberStyles.Any with the invariant culture reads "1,234.5" as
                    // 1234.5 and also accepts "1e3". Any bad entry discards the whole list through
                    // the exception below.
                    var value = dayCurveValue.Attribute("Value").Value;

                    var yield = new YieldValueModel()
                    {
                        TimeStamp = TryParseDateTimeAttributeValue(dayCurveValue, "TimeStamp"),
                        Value = double.Parse(value, NumberStyles.Any, CultureInfo.InvariantCulture),
                    };
                    valueList.Add(yield);
                }

                return valueList;
            }
            catch
            {
                throw new Exception("DayCurve xml parsing Error");
            }
        }

        public static System.Collections.Generic.List<double> TryParseDayCurve(XElement element)
        {
            try
            {
                var valueList = new System.Collections.Generic.List<double>();
                foreach (var dayCurveValue in element.Descendants("Value"))
                {
                    // Here the number is the element's own text, as in <Value>12.5</Value>, not an
                    // attribute, and no timestamp is kept. The result is a plain list in document
                    // order.
                    var value = dayCurveValue.Value;
                    valueList.Add(double.Parse(value, NumberStyles.Any, CultureInfo.InvariantCulture));
                }

                return valueList;
            }
            catch
            {
                throw new Exception("DayCurve xml parsing Error");
            }
        }

        #endregion Methods 
    }
}
