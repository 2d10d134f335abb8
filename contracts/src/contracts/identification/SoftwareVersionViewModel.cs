/*
 * Copies a software version record into read-only display fields and formats it as the name plus a
 * dotted version number.
 */
using System;
using contracts.datacontracts.models;

namespace contracts.contracts.identification
{
    public class SoftwareVersionViewModel
    {
        public int Index { get; private set; }
        public String Name { get; private set; }
        public DateTime TimeStamp { get; private set; }
        public int Major { get; private set; }
        public int Minor { get; private set; }
        public int Build { get; private set; }

        public SoftwareVersionViewModel(SoftwareVersionModel model)
        {
            Index = model.Index;
            Name = model.Name;
            TimeStamp = model.TimeStamp;
            Major = model.Major;
            Minor = model.Minor;
            Build = model.Build;
        }

        public override string ToString()
        {
            // For example Name "Firmware", Major 2, Minor 1 and Build 7 give "Firmware v2.1.7";
            // Index and TimeStamp are not shown.
            return String.Format("{0} v{1}.{2}.{3}", Name, Major, Minor, Build);
        }
    }
}
