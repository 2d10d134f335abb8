/*
 * Stores a solar project's details as text fields, an integer CalulatedTotalPower and the list of
 * its devices. SolarProjectEditViewModel copies the text fields in and out.
 */
using contracts.datacontracts.models.common;
using System;
using System.Collections.Generic;

namespace contracts.datacontracts.models
{
    public class SolarProjectModel : Entity
    {
        /// <summary>
        /// Every text field starts empty and Devices starts as an empty list, so the edit view
        /// model's device queries and owner check work on a new project; CalulatedTotalPower keeps
        /// its default of 0.
        /// </summary>
        public SolarProjectModel()
        {
            Name = String.Empty;
            Owner = String.Empty;
            Devices = new List<DeviceModel>();
            Pitch = String.Empty;
            Alignment = String.Empty;
            PanelType = String.Empty;
            PanelCount = String.Empty;
            TotalPower = String.Empty;
            Street = String.Empty;
            StreetNumber = String.Empty;
            City = String.Empty;
            ZipCode = String.Empty;
        }

        // Project Information
        public String Name { get; set; }
        public String Owner { get; set; }

        // Systeminformation
        public String Pitch { get; set; }
        public String Alignment { get; set; }
        public String PanelType { get; set; }
        public String PanelCount { get; set; }
        public String TotalPower { get; set; }

        // Location
        public String Street { get; set; }
        public String StreetNumber { get; set; }
        public String City { get; set; }
        public String ZipCode { get; set; }

        // Additional Information
        public int CalulatedTotalPower { get; set; }

        // Devices in this Project
        public List<DeviceModel> Devices { get; set; }
    }
}
