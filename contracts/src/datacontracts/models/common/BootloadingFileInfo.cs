/*
 * Holds a file's version and name, both as text.
 */
using System;

namespace contracts.datacontracts.models.common
{
    public class BootloadingFileInfo
    {
        public String Version { get; set; }
        public String Name { get; set; }
    }
}
