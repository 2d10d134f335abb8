/*
 * Copies a hardware version record into a display object whose text is "Name: Number".
 */
using contracts.datacontracts.models;
using System;

namespace contracts.contracts.identification
{
    public class HardwareversionViewModel
    {
        public int Index { get; set; }
        public String Name { get; set; }
        public int Number { get; set; }

        public HardwareversionViewModel(HardwareVersionModel model)
        {
            Index = model.Index;
            Name = model.Name;
            Number = model.Number;
        }

        public override string ToString()
        {
            // For example Name "Board" and Number 3 give "Board: 3"; Index is not part of the
            // text.
            return String.Format("{0}: {1}", Name, Number);
        }
    }
}
