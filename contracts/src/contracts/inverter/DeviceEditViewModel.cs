/*
 * Builds an editable view of a device from its stored model: basic fields, a trace color,
 * identification data and the country code. Identification is optional, and the country code is
 * kept only for inverters. ToString gives the label that ErrorMessageViewModel reuses for the
 * device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using contracts.datacontracts.models;
using contracts.contracts.identification;
using contracts.datacontracts.models.common;
using System.Drawing;

namespace contracts.contracts.inverter
{
    public class DeviceEditViewModel
    {


        // generic
        public int Id { get; set; }
        public bool IsInverter { get; private set; }
        public bool IsVirtual { get; private set; }
        public String Name { get; private set; }
        public byte Address { get; private set; }
        public int CountryCode { get; private set; }
        public Color Color { get; set; }

        // identification
        public String SerialNumber { get; private set; }
        public IEnumerable<SoftwareVersionViewModel> SoftwareVersions { get; private set; }
        public IEnumerable<HardwareversionViewModel> HardwareVersions { get; private set; }

        public DeviceEditViewModel(DeviceModel model)
        {
            Id = model.Id;
            IsInverter = model.IsInverter;
            IsVirtual = model.IsVirtual;
            Name = model.Name;
            Address = model.Address;
            // FromArgb takes alpha from the high byte, so a TraceColor of 0 gives transparent
            // black.
            Color = Color.FromArgb(model.TraceColor);

            // Without identification, SerialNumber and both version lists stay null.
            if (model.Identification != null)
            {
                SerialNumber = model.Identification.SerialNumber;
                // These queries are deferred: each enumeration re-reads the model's list in Index
                // order and creates new view objects.
                SoftwareVersions = from sw in model.Identification.SoftwareVersions orderby sw.Index select new SoftwareVersionViewModel(sw);
                HardwareVersions = from hw in model.Identification.HardwareVersions orderby hw.Index select new HardwareversionViewModel(hw);
            }

            // Non-inverter devices report country code 0, whatever the model holds.
            if (IsInverter)
            {
                CountryCode = model.CountryCode; 
            }
            else
            {
                CountryCode = 0;
            }
        }


        public override string ToString()
        {
            if (IsInverter)
                return String.Format("#{0} {1}", Address, Name);
            else 
                return String.Format("{0}", Name);
        }

    }
}
