/*
 * Turns an XML document in the 3.x-and-later layout into a list of solar project models. For each
 * Project, an optional EnergyManager element becomes a non-inverter device with optional derating
 * and relay settings, and each Inverter element becomes an inverter device. Most sub-sections are
 * handed to node readers: yields, identification, error messages and the project's own attributes.
 * The devices are then appended to the project that ProjectNodeReader returns. Progress goes out
 * through a static event shared by all callers, and it advances only per inverter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BusinessLogic.Services.ExportImport.NodeReader;
using contracts.datacontracts.models;


namespace BusinessLogic.Services.ExportImport
{
    /// <summary>
    /// Class provides the import functionality for the file format versions greater or equal than 3.x of the file format.
    /// </summary>
    public static class ImportService_v3x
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
            // With no subscriber attached, the progress value is dropped.
            if (ImportProgressHandler != null)
            {
                // Handlers run synchronously on the importing thread.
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
            // Running percentage over the whole document; the energy manager adds nothing to it.
            double completedPercentageGlobal = 0;
            List<SolarProjectModel> projectsModels = new List<SolarProjectModel>();

            // Project elements are matched at any depth in the document.
            foreach (XElement xProject in xmlDoc.Descendants("Project"))
            {
                // Each project's share of 100 is recounted on every pass, e.g. 2 projects give 50
                // each.
                double projectStepAmount = 100.0/xmlDoc.Descendants("Project").Count();

                // Collects this project's devices, with the energy manager first when there is
                // one, then the inverters in document order.
                List<contracts.datacontracts.models.common.DeviceModel> inverterModels = new List<contracts.datacontracts.models.common.DeviceModel>();

                // Energy Manager Parameters
                var xEnergyManager = xProject.Descendants("EnergyManager").SingleOrDefault();
                // SingleOrDefault gives null when the project has no EnergyManager and throws when
                // it has more than one. The same holds for the Data, DeratingControl and
                // RelaisControl lookups below.
                if (xEnergyManager != null)
                {
                    // The energy manager settings are read from its Data child.
                    var xEnergyManagerData = xEnergyManager.Descendants("Data").SingleOrDefault();
                    // DeratingControl decides whether any energy manager settings are kept on the
                    // device.
                    var xDerating = xEnergyManagerData.Descendants("DeratingControl").SingleOrDefault();
                    // RelaisControl is looked up here but used only inside the derating branch.
                    var xRelaisControl = xEnergyManagerData.Descendants("RelaisControl").SingleOrDefault();

                    // S0PulsesPerkWh is parsed whether or not derating exists, but it only reaches
                    // the device together with derating data.
                    var energyManagerModel = new EnergyManagerDataModel()
                    {
                        S0PulsesPerkWh = ImportParser.TryParseIntAttributeValue(xEnergyManagerData, "S0PulsesPerkWh"),
                    };

                    // Without DeratingControl, neither derating nor relay data are filled in.
                    if (xDerating != null)
                    {
                        // The PID values are read from attributes of the PIDParameters child,
                        // under the names MinPeriode and MaxPeriode as written.
                        energyManagerModel.DeratingData = new EnergyManagerDeratingModel()
                        {
                            Mode = ImportParser.TryParseIntAttributeValue(xDerating, "Mode"),
                            NominalPower_W = ImportParser.TryParseIntAttributeValue(xDerating, "NominalPower"),
                            PowerLimit_W = ImportParser.TryParseIntAttributeValue(xDerating, "PowerLimit"),
                            DeratingValues = (from xValue in xDerating.Descendants("Value")
                                              select new contracts.datacontracts.models.common.EnergyManagerDeratingValueModel()
                                              {
                                                  // Each derating value is the element's text
                                                  // converted strictly as an XML integer, and the list
                                                  // keeps document order.
                                                  Value = System.Xml.XmlConvert.ToInt32(xValue.Value),
                                              }).ToList(),

                            ControlParamater_kp = ImportParser.TryParseIntAttributeValue(xDerating.Element("PIDParameters"), "kp"),
                            ControlParamater_ki = ImportParser.TryParseIntAttributeValue(xDerating.Element("PIDParameters"), "ki"),
                            ControlParamater_kd = ImportParser.TryParseIntAttributeValue(xDerating.Element("PIDParameters"), "kd"),
                            ControlParamater_MinPeriod = ImportParser.TryParseIntAttributeValue(xDerating.Element("PIDParameters"), "MinPeriode"),
                            ControlParamater_MaxPeriod = ImportParser.TryParseIntAttributeValue(xDerating.Element("PIDParameters"), "MaxPeriode"),
                            ControlParamater_LimitPermill = ImportParser.TryParseIntAttributeValue(xDerating.Element("PIDParameters"), "LimitPermill"),
                        };

                        // Relay control is read only with derating data, which the stored
                        // settings need; without DeratingControl the device keeps no settings.
                        if (xRelaisControl != null)
                        {
                            // Activation attributes fill the On fields and Deactivation attributes
                            // fill the Off fields.
                            energyManagerModel.RelaisControlData = new EnergyManagerRelaisControlModel()
                            {
                                Mode = ImportParser.TryParseIntAttributeValue(xRelaisControl, "Mode"),
                                BitPattern = ImportParser.TryParseIntAttributeValue(xRelaisControl, "Pattern"),
                                OnThresholdPowerW = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Activation"), "ThresholdPowerW"),
                                OnThresholdDeratingPermill = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Activation"), "ThresholdDeratingPermill"),
                                OnLatencySec = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Activation"), "LatencySec"),
                                OnHoldTimeSec = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Activation"), "HoldTimeSec"),
                                OffThresholdPowerW = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Deactivation"), "ThresholdPowerW"),
                                OffThresholdDeratingPermill = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Deactivation"), "ThresholdDeratingPermill"),
                                OffLatencySec = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Deactivation"), "LatencySec"),
                                OffHoldTimeSec = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Deactivation"), "HoldTimeSec"),
                            };
                        }
                    }

                    // The energy manager is added before any inverter, so it leads the device
                    // list. Its settings are attached only when DeratingControl was present;
                    // otherwise EnergyManagerData is null even though S0PulsesPerkWh was parsed.
                    // No error messages are read for it.
                    inverterModels.Add(new contracts.datacontracts.models.common.DeviceModel()
                    {
                        IsInverter = false,
                        IsVirtual = ImportParser.TryParseBoolAttributeValue(xEnergyManager, "IsVirtual"),
                        Name = ImportParser.TryParseStringAttributeValue(xEnergyManager, "Name"),
                        Address = (byte)ImportParser.TryParseIntAttributeValue(xEnergyManager, "Address"),
                        NominalPower = ImportParser.TryParseIntAttributeValue(xEnergyManager, "NominalPower"),
                        TraceColor = ImportParser.TryParseColorAttributeValue(xEnergyManager, "TraceColor").ToArgb(),
                        CountryCode = ImportParser.TryParseIntAttributeValue(xEnergyManager, "CountryCode"),
                        Yields = YieldNodeReader.Read(xEnergyManager),
                        Identification = IdentificationNodeReader.Read(xEnergyManager),
                        EnergyManagerData = xDerating != null ? energyManagerModel : null,
                    });
                }   

                // Inverter Parameters
                foreach (XElement xInverter in xProject.Descendants("Inverter"))
                {
                    // The project's share is split over its inverters, e.g. 50 over 4 gives 12.5
                    // per inverter.
                    double inverterStepAmount = projectStepAmount / xProject.Descendants("Inverter").Count();

                    // In this layout the trace colour is an attribute rather than a child element.
                    // IsVirtual is also read, which the older layout does not have.
                    inverterModels.Add(new contracts.datacontracts.models.common.DeviceModel()
                    {
                        IsInverter = true,
                        IsVirtual = ImportParser.TryParseBoolAttributeValue(xInverter, "IsVirtual"),
                        Name = ImportParser.TryParseStringAttributeValue(xInverter, "Name"),
                        Address = (byte)ImportParser.TryParseIntAttributeValue(xInverter, "Address"),
                        NominalPower = ImportParser.TryParseIntAttributeValue(xInverter, "NominalPower"),
                        TraceColor = ImportParser.TryParseColorAttributeValue(xInverter, "TraceColor").ToArgb(),
                        CountryCode = ImportParser.TryParseIntAttributeValue(xInverter, "CountryCode"),
                        ErrorMessages = ErrorMessageNodeReader.Read(xInverter),
                        Yields = YieldNodeReader.Read(xInverter),
                        Identification = IdentificationNodeReader.Read(xInverter),
                        EnergyManagerData = null, // Energy Manager data are not available for "Inverter" elements.
                        // Thus, model property is always initialized with null.
                    });   
             
                    // Progress is reported after each inverter is added.
                    completedPercentageGlobal += inverterStepAmount;
                    InvokeImportProgressHandler(completedPercentageGlobal);
                }


                // The project attributes are read by the node reader, and the collected devices
                // are attached to its result afterwards.
                var project = ProjectNodeReader.Read(xProject);
                // The devices, energy manager first, are appended to the Devices list of the
                // project that the reader returned.
                project.Devices.AddRange(inverterModels);

                // Projects keep the document order of their elements.
                projectsModels.Add(project);

            }

            return projectsModels;
        }
    }
}
