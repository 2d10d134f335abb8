/*
 * Converts every ErrorMessage element below a device element, at any nesting depth, into an
 * ErrorMessageModel, reading each attribute through the ImportParser helpers. State, Type and
 * Classification come back as enum values and are cast to int for the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using contracts.datacontracts.models;

namespace BusinessLogic.Services.ExportImport.NodeReader
{
    public static class ErrorMessageNodeReader
    {
        /// <summary>
        /// Returns an empty list when the device has no ErrorMessage elements; ToList builds all
        /// models at once, so the result does not re-read the XML.
        /// </summary>
        public static List<ErrorMessageModel> Read(XElement xDevice)
        {
            // Count and GeneralIndex go through the int parser, the two timestamps through the
            // DateTime parser and Text through the string parser.
            return xDevice.Descendants("ErrorMessage")
                          .Select(xErrorMessage => new ErrorMessageModel()
                                                       {
                                                           Count = ImportParser.TryParseIntAttributeValue(xErrorMessage, "Count"),
                                                           State = (int)ImportParser.TryParseErrorMessageStateAttributeValue(xErrorMessage, "State"),
                                                           TimeStampStart = ImportParser.TryParseDateTimeAttributeValue(xErrorMessage, "TimestampStart"),
                                                           TimeStampEnd = ImportParser.TryParseDateTimeAttributeValue(xErrorMessage, "TimestampEnd"),
                                                           Type = (int)ImportParser.TryParseErrorMessageType(xErrorMessage, "Type"),
                                                           Classification = (int)ImportParser.TryParseErrorMessageClassificationAttributeValue(xErrorMessage, "Classification"),
                                                           GeneralIndex = ImportParser.TryParseIntAttributeValue(xErrorMessage, "GeneralIndex"),
                                                           Text = ImportParser.TryParseStringAttributeValue(xErrorMessage, "Text")
                                                       })
                          .ToList();
        }
    }
}
