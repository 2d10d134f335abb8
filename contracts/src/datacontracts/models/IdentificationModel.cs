/*
 * Holds a device's serial number and its hardware and software version lists.
 */
using contracts.datacontracts.models.common;
using System;
using System.Collections.Generic;

namespace contracts.datacontracts.models
{
    public class IdentificationModel : Entity
    {
        public IdentificationModel()
        {
            // Starts with an empty serial number and empty lists rather than null, so the version
            // queries in DeviceEditViewModel can enumerate them directly.
            SerialNumber = String.Empty;
            HardwareVersions = new List<HardwareVersionModel>();
            SoftwareVersions = new List<SoftwareVersionModel>();
        }

        public String SerialNumber { get; set; }
        public DeviceModel Device { get; set; }
        public List<HardwareVersionModel> HardwareVersions { get; set; }
        public List<SoftwareVersionModel> SoftwareVersions { get; set; }
    }
}
