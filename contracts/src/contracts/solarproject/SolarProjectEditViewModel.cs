/*
 * Edits a solar project: the constructor copies the model's text fields into settable properties,
 * StoreBack writes them to a model, and two read-only values summarise the project's devices.
 * Device data is read here but never written back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using contracts.datacontracts.models;


namespace contracts.contracts.solarproject
{
    public class SolarProjectEditViewModel
    {
        public int Id { get; set; }
        public String Name { get; set; }
        public string Owner { get; set; }
        public string Pitch { get; set; }
        public string Alignment { get; set; }
        public string PanelType { get; set; }
        public string PanelCount { get; set; }
        public string TotalPower { get; set; }
        public string Street { get; set; }
        public string StreetNumber { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }

        public bool SemPresent { get; private set; }
        public IEnumerable<string> DeviceNames { get; private set; }

        /// <summary>
        /// The empty constructor leaves DeviceNames null and SemPresent false.
        /// </summary>
        public SolarProjectEditViewModel(){}
        public SolarProjectEditViewModel(SolarProjectModel model)
        {
            Id = model.Id;
            Name = model.Name;
            Owner = model.Owner;
            Pitch = model.Pitch;
            Alignment = model.Alignment;
            PanelType = model.PanelType;
            PanelCount = model.PanelCount;
            TotalPower = model.TotalPower;
            Street = model.Street;
            StreetNumber = model.StreetNumber;
            City = model.City;
            ZipCode = model.ZipCode;
            // Deferred query over model.Devices; every device is listed as "#address name",
            // inverter or not, unlike DeviceEditViewModel's label.
            DeviceNames = from i in model.Devices select String.Format("#{0} {1}", i.Address, i.Name);
            // True when at least one device is neither an inverter nor virtual; computed once, so
            // later device changes do not update it.
            SemPresent = model.Devices.Any(i => !i.IsInverter && !i.IsVirtual);
        }

        /// <summary>
        /// Copies only the editable fields, Id included; Devices and CalulatedTotalPower on the
        /// model are left as they are.
        /// </summary>
        public void StoreBack(SolarProjectModel model)
        {
            model.Id = Id;
            model.Name = Name;
            model.Owner = Owner;
            model.Pitch = Pitch;
            model.Alignment = Alignment;
            model.PanelType = PanelType;
            model.PanelCount = PanelCount;
            model.TotalPower = TotalPower;
            model.Street = Street;
            model.StreetNumber = StreetNumber;
            model.City = City;
            model.ZipCode = ZipCode;
        }

        public override string ToString()
        {
            // Owner "A" and Name "Roof" give "Roof (A)"; a null or empty owner gives just "Roof".
            if (String.IsNullOrEmpty(Owner))
                return String.Format("{0}", Name);
            else
                return String.Format("{0} ({1})", Name, Owner);
        }
    }
}
