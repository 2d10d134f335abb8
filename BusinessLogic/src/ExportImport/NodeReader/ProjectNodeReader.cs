/*
 * Builds a SolarProjectModel from one project element by reading each field from an attribute
 * through ImportParser. Every field is read as a string except CalulatedTotalPower, which is
 * parsed as an int.
 */
using System.Xml.Linq;
using contracts.datacontracts.models;

namespace BusinessLogic.Services.ExportImport.NodeReader
{
    public static class ProjectNodeReader
    {
        /// <summary>
        /// The project is read from attributes only; devices are read by the other readers.
        /// </summary>
        public static SolarProjectModel Read(XElement xProject)
        {
            // Attribute names must match the exported spelling exactly. The CalculatedTotalPower
            // attribute fills CalulatedTotalPower, and ZIPCode fills ZipCode. What a missing or
            // malformed attribute yields is left to the ImportParser methods.
            return new SolarProjectModel()
                       {
                           Name = ImportParser.TryParseStringAttributeValue(xProject, "Name"),
                           Owner = ImportParser.TryParseStringAttributeValue(xProject, "Owner"),
                           PanelType = ImportParser.TryParseStringAttributeValue(xProject, "PanelType"),
                           PanelCount = ImportParser.TryParseStringAttributeValue(xProject, "PanelCount"),
                           Pitch = ImportParser.TryParseStringAttributeValue(xProject, "Pitch"),
                           Alignment = ImportParser.TryParseStringAttributeValue(xProject, "Alignment"),
                           TotalPower = ImportParser.TryParseStringAttributeValue(xProject, "TotalPower"),
                           CalulatedTotalPower = ImportParser.TryParseIntAttributeValue(xProject, "CalculatedTotalPower"),
                           City = ImportParser.TryParseStringAttributeValue(xProject, "City"),
                           ZipCode = ImportParser.TryParseStringAttributeValue(xProject, "ZIPCode"),
                           Street = ImportParser.TryParseStringAttributeValue(xProject, "Street"),
                           StreetNumber = ImportParser.TryParseStringAttributeValue(xProject, "StreetNumber")
                       };
        }
    }
}
