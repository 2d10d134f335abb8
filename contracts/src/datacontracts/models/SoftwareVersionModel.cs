/*
 * Stores one software version as a name, a timestamp and major, minor and build numbers, with an
 * Index for ordering and a link to its identification record.
 */
using contracts.datacontracts.models.common;
using System;

namespace contracts.datacontracts.models
{
    public class SoftwareVersionModel : Entity
    {
        public int Index { get; set; }
        public String Name { get; set; }
        public DateTime TimeStamp { get; set; }
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Build { get; set; }

        public int IdentificationId { get; set; }
        public IdentificationModel Identification { get; set; }
    }

}
