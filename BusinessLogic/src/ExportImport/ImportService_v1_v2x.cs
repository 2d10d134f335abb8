/*
 * Turns an XML document in the 1.x–2.x layout into a list of solar project models, one per Project
 * element. Each Inverter element is mapped to a device model with identification, a single yield
 * record and error messages. Every value is read through ImportParser helpers except the day,
 * month and year values, which are converted directly. Progress goes out through a static event
 * shared by every caller, so subscribers stay attached across imports and get a running percentage
 * after each inverter. Energy manager data and street fields are not read from this layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using contracts.datacontracts.models;
using contracts.datacontracts.models.common;

namespace BusinessLogic.Services.ExportImport
{
    /// <summary>
    /// Class provides the import functionality for the file format versions 1.x to 2.x of the file format.
    /// </summary>
    public static class ImportService_v1_v2x
    {
        /// <summary>
        /// Occurs when [import progress handler].
        /// </summary>
        public static event Action<double> ImportProgressHandler;

        /// <summary>
        /// Invokes the import progress handler.
        /// </summary>
        private static void InvokeImportProgressHandler(double progress)
        {
            // With no subscriber attached, the progress value is simply dropped.
            if (ImportProgressHandler != null)
            {
                // Subscribers run synchronously on the importing thread, so a slow handler delays
                // the import.
                ImportProgressHandler(progress);
            }
        }

        /// <summary>
        /// Imports the XML database.
        /// </summary>
        /// <param name="xmlDoc">The XML document.</param>
        /// <returns>List of imported projects.</returns>
        public static List<SolarProjectModel> ImportXMLDatabase(XDocument xmlDoc)
        {
            // Cumulative percentage across the whole document; it goes up only when an inverter
            // finishes, so a project without inverters adds nothing.
            double completedPercentageGlobal = 0;
            List<SolarProjectModel> projectsModels = new List<SolarProjectModel>();

            // Descendants matches Project elements at any depth, not just direct children of the
            // root.
            foreach (XElement xProject in xmlDoc.Descendants("Project"))
            {
                // Each project gets an equal share of 100, e.g. 4 projects give 25 each. It is
                // recounted on every pass, and the count is at least 1 inside the loop, so there
                // is no division by zero.
                double projectStepAmount = 100.0 / xmlDoc.Descendants("Project").Count();
                
                List<DeviceModel> inverterModels = new List<DeviceModel>();

                // The inverter search also runs at any depth below the project element.
                foreach (XElement xInverter in xProject.Descendants("Inverter"))
                {
                    // The project share is split evenly over its inverters, e.g. 25 over 5
                    // inverters gives 5 per inverter, so finishing the project adds exactly its
                    // 25.
                    double inverterStepAmount = projectStepAmount / xProject.Descendants("Inverter").Count();

                    // Software and hardware version entries are gathered from anywhere below the
                    // inverter element and kept in document order.
                    var identificationModel = new IdentificationModel()
                    {
                        SerialNumber = ImportParser.TryParseStringAttributeValue(xInverter, "SerialNumber"),
                        SoftwareVersions = (
                            from xSWVersion in xInverter.Descendants("SWVersion")
                            select new SoftwareVersionModel()
                            {
                                // Each attribute is parsed on its own through the TryParse
                                // helpers, so one bad attribute does not stop the rest of the
                                // entry from being read.
                                Index = ImportParser.TryParseIntAttributeValue(xSWVersion, "Index"),
                                Name = ImportParser.TryParseStringAttributeValue(xSWVersion, "Name"),
                                Major = ImportParser.TryParseIntAttributeValue(xSWVersion, "Version_Major"),
                                Minor = ImportParser.TryParseIntAttributeValue(xSWVersion, "Version_Minor"),
                                Build = ImportParser.TryParseIntAttributeValue(xSWVersion, "Version_Build"),
                                TimeStamp = ImportParser.TryParseDateTimeAttributeValue(xSWVersion, "TimeStamp"),
                            }
                          ).ToList(),
                        HardwareVersions = (
                            from xHWversion in xInverter.Descendants("HWVersion")
                            select new HardwareVersionModel()
                            {
                                Index = ImportParser.TryParseIntAttributeValue(xHWversion, "Index"),
                                Name = ImportParser.TryParseStringAttributeValue(xHWversion, "Name"),
                                Number = ImportParser.TryParseIntAttributeValue(xHWversion, "Number"),
                            }
                          ).ToList(),
                    };

                    // This layout holds one yield record per inverter, built from TotalYield and
                    // the curve and value elements below the inverter.
                    var yieldModel = new YieldModel()
                    {
                        Total = ImportParser.TryParseIntAttributeValue(xInverter, "TotalYield"),
                        TimeStamp = System.Data.SqlTypes.SqlDateTime.MinValue.Value,
                        DayCurves = (
                            from xDayCurve in xInverter.Descendants("DayCurve")
                            select new DayCurveModel
                            {
                                // The curve values come from the whole DayCurve element through a
                                // helper, and the timestamp comes from its attribute.
                                Values = ImportParser.TryParseDayCurve(xDayCurve),
                                TimeStamp = ImportParser.TryParseDateTimeAttributeValue(xDayCurve, "TimeStamp"),
                            }
                                
                          ).ToList(),

                        DayValues = (
                            from xDayValue in xInverter.Descendants("DayValue")
                            select new DayValueModel()
                            {
                                TimeStamp = ImportParser.TryParseDateTimeAttributeValue(xDayValue, "TimeStamp"),
                                Value = System.Xml.XmlConvert.ToDouble(xDayValue.Attribute("Value").Value),
                            }

                          ).ToList(),

                        MonthValues = (
                            from xMonthValue in xInverter.Descendants("MonthValue")
                            select new MonthValueModel()
                            {
                                // Month values follow the same rules as day values: Value must
                                // exist and use XML number format.
                                TimeStamp = ImportParser.TryParseDateTimeAttributeValue(xMonthValue, "TimeStamp"),
                                Value = System.Xml.XmlConvert.ToDouble(xMonthValue.Attribute("Value").Value),
                            }

                          ).ToList(),

                        YearValues = (
                            from xYearValue in xInverter.Descendants("YearValue")
                            select new YearValueModel()
                            {
                                // Year values are read the same way as day and month values.
                                TimeStamp = ImportParser.TryParseDateTimeAttributeValue(xYearValue, "TimeStamp"),
                                Value = System.Xml.XmlConvert.ToDouble(xYearValue.Attribute("Value").Value),
                            }

                          ).ToList(),
                    };

                    // State, Type and Classification come back from the parser as enum-like
                    // results and are stored as their integer values; TimestampStart and
                    // TimestampEnd are read with a lowercase s in "stamp".
                    var errorModelList = (
                        (
                        from xErrorMessages in xInverter.Descendants("ErrorMessage")
                        select new ErrorMessageModel()
                        {
                            Count = ImportParser.TryParseIntAttributeValue(xErrorMessages, "Count"),
                            State = (int)ImportParser.TryParseErrorMessageStateAttributeValue(xErrorMessages, "State"),
                            TimeStampStart = ImportParser.TryParseDateTimeAttributeValue(xErrorMessages, "TimestampStart"),
                            TimeStampEnd = ImportParser.TryParseDateTimeAttributeValue(xErrorMessages, "TimestampEnd"),
                            Type = (int)ImportParser.TryParseErrorMessageType(xErrorMessages, "Type"),
                            Classification = (int)ImportParser.TryParseErrorMessageClassificationAttributeValue(xErrorMessages, "Classification"),
                            GeneralIndex = ImportParser.TryParseIntAttributeValue(xErrorMessages, "GeneralIndex"),
                            Text = ImportParser.TryParseStringAttributeValue(xErrorMessages, "Text"),
                        }
                        )).ToList();


                    // Every device built by this importer is an inverter.
                    inverterModels.Add(new DeviceModel()
                    {


                        IsInverter = true,
                        Name = ImportParser.TryParseStringAttributeValue(xInverter, "Name"),
                        Address = (byte) ImportParser.TryParseIntAttributeValue(xInverter, "Address"),
                        NominalPower = ImportParser.TryParseIntAttributeValue(xInverter, "NominalPower"),
                        TraceColor = ImportParser.TryParseColorElementValues(xInverter.Element("TraceColor")).ToArgb(),
                        CountryCode = ImportParser.TryParseIntAttributeValue(xInverter, "CountryCode"),
                        EnergyManagerData = null, // Energy Manager data do not exist in XML files with data structure format versions 1.x to 2.x.
                        // Thus,it is always initialized with null.
                        Identification = identificationModel,
                        Yields = new List<YieldModel> { yieldModel },
                        ErrorMessages =errorModelList,

                    });

                    // Progress is raised after the device is added, so the reported value counts
                    // finished inverters only.
                    completedPercentageGlobal += inverterStepAmount;
                    InvokeImportProgressHandler(completedPercentageGlobal);
                }

                // The project is built after all of its inverters, and those devices go in as its
                // Devices list.
                projectsModels.Add(new SolarProjectModel()
                {
                    Name = ImportParser.TryParseStringAttributeValue(xProject, "Name"),
                    Owner = ImportParser.TryParseStringAttributeValue(xProject, "Owner"),
                    PanelType = ImportParser.TryParseStringAttributeValue(xProject, "PanelType"),
                    PanelCount = ImportParser.TryParseStringAttributeValue(xProject, "PanelCount"),
                    Pitch = ImportParser.TryParseStringAttributeValue(xProject, "Pitch"),
                    Alignment = ImportParser.TryParseStringAttributeValue(xProject, "Alignement"),
                    TotalPower = ImportParser.TryParseStringAttributeValue(xProject, "TotalPower"),
                    CalulatedTotalPower = ImportParser.TryParseIntAttributeValue(xProject, "CalculatedTotalPower"),
                    City = ImportParser.TryParseStringAttributeValue(xProject, "City"),
                    ZipCode = ImportParser.TryParseStringAttributeValue(xProject, "ZIPCode"),
                    Street = String.Empty, // Section <Address> does not exist in XML files with data structure format versions 1.x to 2.x.
                    StreetNumber = String.Empty, // Thus, the following attributes are always initialized with String.Empty.

                    Devices = inverterModels,

                });

            }

            // The list keeps the document order of the Project elements.
            return projectsModels;
        }
    }
}
