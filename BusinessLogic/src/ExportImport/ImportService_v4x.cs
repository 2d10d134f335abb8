/*
 * Converts an XML export into a list of solar project models, one per Project element found at any
 * depth. For each project it turns an optional EnergyManager element into a non-inverter device
 * and each Inverter element into an inverter device, using the tolerant ImportParser helpers and
 * the node readers for yields, identification and error messages. It then appends those devices to
 * the project model built by ProjectNodeReader. Progress accumulates in one local across all
 * projects and is pushed through the static event after each inverter.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using BusinessLogic.Services.ExportImport.NodeReader;
using contracts.datacontracts.enums;
using contracts.datacontracts.models;
using contracts.datacontracts.models.common;

namespace BusinessLogic.Services.ExportImport
{
    /// <summary>
    /// Builds project models from an XML export, raising progress from 0 toward 100 spread across
    /// projects and their inverters.
    /// </summary>
    public static class ImportService_v4x
    {
        #region EventHandlers (1) 

        /// <summary>
        /// Static event: subscribers stay attached across imports until they are removed.
        /// </summary>
        public static event Action<double> ImportProgressHandler = null;

        /// <summary>
        /// The null check lets imports run with no subscriber attached; raising the event directly
        /// with none would throw NullReferenceException.
        /// </summary>
        private static void InvokeImportProgressHandler(double progress)
        {
            if (ImportProgressHandler == null)
                return;

            // Subscribers run synchronously on the importing thread, so an exception thrown by a
            // handler propagates out of ImportXMLDatabase and aborts the import.
            ImportProgressHandler(progress);
        }

        #endregion EventHandlers 

        #region Methods (4) 

        /// <summary>
        /// An empty document or one without Project elements returns an empty list and raises no
        /// progress events. Projects come back in document order.
        /// </summary>
        public static List<SolarProjectModel> ImportXMLDatabase(XDocument xmlDoc)
        {
            // Progress is cumulative across projects rather than reset per project, e.g. 2
            // projects with 2 inverters each raise 25, 50, 75 and 100.
            double progress = 0;
            var solarProjects = new List<SolarProjectModel>();

            foreach (var xProject in xmlDoc.Descendants("Project"))
            {

                // Each project gets an equal share, e.g. 4 projects give 25 each.
                var projectprogress = 100d / xmlDoc.Descendants("Project").Count();

                // Devices are gathered here first because the project model only exists once
                // ProjectNodeReader runs after the device loops.
                var devices = new List<DeviceModel>();

                // SingleOrDefault throws if a project holds more than one EnergyManager element.
                var xEM = xProject.Descendants("EnergyManager").SingleOrDefault();
                if (xEM != null)
                {
                    // Unlike the energy manager element itself, Data is not null-checked; an
                    // EnergyManager element without Data throws here.
                    var xEMData = xEM.Descendants("Data").SingleOrDefault();
                    // A missing DeratingControl or RelaisControl gives null, which the later
                    // branches test; a second element of either name throws.
                    var xDeratingControl = xEMData.Descendants("DeratingControl").SingleOrDefault();
                    var xRelaisControl = xEMData.Descendants("RelaisControl").SingleOrDefault();

                    // S0PulsesPerkWh becomes 0 when the attribute is missing or not an integer.
                    var energyManagerData = new EnergyManagerDataModel()
                    {
                        S0PulsesPerkWh = ImportParser.TryParseIntAttributeValue(xEMData, "S0PulsesPerkWh")
                    };

                    // The settings, with their relay part, are kept only when DeratingControl
                    // exists; without it the device keeps no settings.
                    if (xDeratingControl != null)
                    {
                        // A missing PIDParameters element passes null to
                        // TryParseIntAttributeValue, whose try block catches the resulting
                        // NullReferenceException, so all six PID fields read 0. DeratingValues
                        // calls XmlConvert.ToInt32 directly, so a non-integer Value child throws
                        // and ends the whole import.
                        energyManagerData.DeratingData = new EnergyManagerDeratingModel()
                        {
                            Mode = ImportParser.TryParseIntAttributeValue(xDeratingControl, "Mode"),
                            NominalPower_W = ImportParser.TryParseIntAttributeValue(xDeratingControl, "NominalPower"),
                            PowerLimit_W = ImportParser.TryParseIntAttributeValue(xDeratingControl, "PowerLimit"),
                            DeratingValues = xDeratingControl.Descendants("Value").Select(xValue => new EnergyManagerDeratingValueModel() {Value = XmlConvert.ToInt32(xValue.Value)}).ToList(),
                            ControlParamater_kp = ImportParser.TryParseIntAttributeValue(xDeratingControl.Element("PIDParameters"), "kp"),
                            ControlParamater_ki = ImportParser.TryParseIntAttributeValue(xDeratingControl.Element("PIDParameters"), "ki"),
                            ControlParamater_kd = ImportParser.TryParseIntAttributeValue(xDeratingControl.Element("PIDParameters"), "kd"),
                            ControlParamater_MinPeriod = ImportParser.TryParseIntAttributeValue(xDeratingControl.Element("PIDParameters"), "MinPeriode"),
                            ControlParamater_MaxPeriod = ImportParser.TryParseIntAttributeValue(xDeratingControl.Element("PIDParameters"), "MaxPeriode"),
                            ControlParamater_LimitPermill = ImportParser.TryParseIntAttributeValue(xDeratingControl.Element("PIDParameters"), "LimitPermill"),
                        };

                        // Relay settings are read only inside the derating branch. A missing
                        // Activation or Deactivation child yields 0 for its four fields, following
                        // the same null path as PIDParameters.
                        if (xRelaisControl != null)
                        {
                            energyManagerData.RelaisControlData = new EnergyManagerRelaisControlModel()
                            {
                                Mode = ImportParser.TryParseIntAttributeValue(xRelaisControl, "Mode"),
                                BitPattern = ImportParser.TryParseIntAttributeValue(xRelaisControl, "Pattern"),
                                OnThresholdPowerW = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Activation"), "ThresholdPowerW"),
                                OnThresholdDeratingPermill = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Activation"), "ThresholdDeratingPermill"),
                                OnLatencySec = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Activation"), "DelayTimeSec"),
                                OnHoldTimeSec = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Activation"), "HoldTimeSec"),
                                OffThresholdPowerW = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Deactivation"), "ThresholdPowerW"),
                                OffThresholdDeratingPermill = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Deactivation"), "ThresholdDeratingPermill"),
                                OffLatencySec = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Deactivation"), "DelayTimeSec"),
                                OffHoldTimeSec = ImportParser.TryParseIntAttributeValue(xRelaisControl.Element("Deactivation"), "HoldTimeSec"),
                            };
                        }
                    }

                    // The energy manager device gets no ErrorMessages. A missing or unparsable
                    // TraceColor stores the ARGB value of Color.Blue. In an unchecked context the
                    // byte cast keeps the low 8 bits of Address, e.g. 300 becomes 44.
                    devices.Add(new DeviceModel()
                        {
                            IsInverter = false,
                            IsVirtual = ImportParser.TryParseBoolAttributeValue(xEM, "IsVirtual"),
                            Name = ImportParser.TryParseStringAttributeValue(xEM, "Name"),
                            Address = (byte)ImportParser.TryParseIntAttributeValue(xEM, "Address"),
                            NominalPower = ImportParser.TryParseIntAttributeValue(xEM, "NominalPower"),
                            TraceColor = ImportParser.TryParseColorAttributeValue(xEM, "TraceColor").ToArgb(),
                            CountryCode = ImportParser.TryParseIntAttributeValue(xEM, "CountryCode"),
                            Yields = YieldNodeReader.Read(xEM),
                            Identification = IdentificationNodeReader.Read(xEM),
                            EnergyManagerData = xDeratingControl != null ? energyManagerData : null,
                        }
                        );
                }

                // Descendants also matches Inverter elements nested deeper inside the project. The
                // same set is recounted to size each inverter's progress step.
                foreach (var xDevice in xProject.Descendants("Inverter"))
                {
                    // Each inverter gets its share of the project's share, e.g. 25 / 5 inverters =
                    // 5. A project without inverters adds nothing, so the total can end below 100.
                    progress += projectprogress / xProject.Descendants("Inverter").Count();

                    // Unlike the energy manager, each inverter reads its error messages. Missing
                    // attributes default through the ImportParser helpers: empty name, 0 numbers,
                    // false flags.
                    var device = new DeviceModel()
                    {
                        IsInverter = true,
                        IsVirtual = ImportParser.TryParseBoolAttributeValue(xDevice, "IsVirtual"),
                        Name = ImportParser.TryParseStringAttributeValue(xDevice, "Name"),
                        Address = (byte)ImportParser.TryParseIntAttributeValue(xDevice, "Address"),
                        NominalPower = ImportParser.TryParseIntAttributeValue(xDevice, "NominalPower"),
                        TraceColor = ImportParser.TryParseColorAttributeValue(xDevice, "TraceColor").ToArgb(),
                        CountryCode = ImportParser.TryParseIntAttributeValue(xDevice, "CountryCode"),
                        ErrorMessages = ErrorMessageNodeReader.Read(xDevice),
                        Yields = YieldNodeReader.Read(xDevice),
                        Identification = IdentificationNodeReader.Read(xDevice),
                        EnergyManagerData = null,
                    };
                    devices.Add(device);

                    // The event fires after the device is added, so each reported value covers
                    // only completed inverters.
                    InvokeImportProgressHandler(progress);
                }

                // Devices are added after the project node is read, so energy manager and
                // inverters end up appended to whatever devices ProjectNodeReader put in.
                var solarProject = ProjectNodeReader.Read(xProject);
                // ProjectNodeReader.Read must return a model whose Devices list is already
                // created; AddRange keeps energy manager before inverters.
                solarProject.Devices.AddRange(devices);
                solarProjects.Add(solarProject);

            }
            // No final 100 is raised, so listeners see less than 100 at the end when any project
            // has no inverters.
            return solarProjects;
        }

        #endregion Methods 
    }
}
