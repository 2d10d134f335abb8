/*
 * Stores one named, numbered hardware version with an Index for ordering, tied to its
 * identification record by IdentificationId and Identification.
 */
using contracts.datacontracts.models.common;
using System;

namespace contracts.datacontracts.models
{
    public class HardwareVersionModel : Entity
    {
        public String Name { get; set; }
        public int Number { get; set; }
        public int Index { get; set; }

        public int IdentificationId { get; set; }
        public IdentificationModel Identification { get; set; }
    }
}
