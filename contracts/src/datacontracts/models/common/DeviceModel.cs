/*
 * Stores a device with its name, power, address, trace color, project link, yields,
 * identification, error messages, country code and energy manager data. New devices default to
 * being inverters with nominal power 10000, no identification, empty yield and error lists, and
 * country code 65535.
 */
using contracts.datacontracts.models;
using System;
using System.Collections.Generic;

namespace contracts.datacontracts.models.common
{
    public class DeviceModel : Entity
    {
        public DeviceModel()
        {
            IsInverter = true;
            Name = String.Empty;
            NominalPower = 10000;
            Address = 0;

            ErrorMessages = new List<ErrorMessageModel>();
            Identification = null;
            Yields = new List<YieldModel>();

            CountryCode = 65535;
        }

        public String Name { get; set; }
        public int NominalPower { get; set; }
        public byte Address { get; set; }
        /// <summary>
        /// Not set in the constructor, so it stays 0, which Color.FromArgb turns into transparent
        /// black in DeviceEditViewModel.
        /// </summary>
        public int TraceColor { get; set; }

        public int SolarProjectId { get; set; }
        public SolarProjectModel SolarProject { get; set; }

        public List<YieldModel> Yields { get; set; }
        public IdentificationModel Identification { get; set; }
        public List<ErrorMessageModel> ErrorMessages { get; set; }

        public bool IsInverter { get; set; }
        public int CountryCode { get; set; }

        public EnergyManagerDataModel EnergyManagerData { get; set; } //for smart energy networkc master 

        public bool IsVirtual { get; set; }
    }
}
