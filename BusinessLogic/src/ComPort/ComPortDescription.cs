/*
 * Turns a port name into a readable device description and caches it per name in a static list
 * that lives as long as the process. GetFor answers from the cache. On the first request for a
 * name it calls GetPortDescription, which scans the Windows Plug and Play entities through WMI for
 * a caption that contains the port name in parentheses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace BusinessLogic.Services.ComPort
{
    public static class ComPortDescription
    {
        private static List<LookupEntry> lookup;

        private struct LookupEntry
        {
            public string Name;
            public string Description;
        }

        public static string GetFor(string comPort)
        {
            if (lookup == null)
            {
                lookup = new List<LookupEntry>();
            }

            // Empty descriptions from failed lookups are cached too, so each port is looked up
            // only once.
            if (lookup.Any(i => i.Name == comPort))
            {
                return lookup.Single(i => i.Name == comPort).Description;
            }
            else
            {
                lookup.Add(new LookupEntry { Name = comPort, Description = GetPortDescription(comPort) });
                return lookup.Last().Description;
            }
        }

        private static string GetPortDescription(string portName)
        {
            // The pseudo-port "Network" gets fixed text without a WMI query.
            if (portName == "Network")
                return "All local networks";

            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPEntity"))
                {
                    ManagementObjectCollection managementObjects = searcher.Get();

                    foreach (ManagementObject managementObject in managementObjects)
                    {
                        // Entries whose caption cannot be read throw here and are skipped.
                        try
                        {
                            // Example: port COM3 with caption "USB Serial Device (COM3)" yields
                            // "USB Serial Device".
                            string search = "(" + portName + ")";
                            if (managementObject["Caption"].ToString().Contains(search))
                            {
                                return managementObject["Caption"].ToString().Replace(search, string.Empty).Trim();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
                return string.Empty;
            }

            return string.Empty;
        }
    }
}
