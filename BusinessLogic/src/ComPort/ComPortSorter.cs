/*
 * Orders port names numerically by the text after their first three characters, so COM2 comes
 * before COM10.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLogic.Services.ComPort
{
    public static class ComPortSorter
    {
        public static IEnumerable<string> Sort(IEnumerable<string> comPorts)
        {
            IEnumerable<string> result;
            try
            {
                // ToList runs the sort inside the try, so a single name that cannot be parsed,
                // such as "Network", makes the method return the input order unsorted.
                result = comPorts
                    .OrderBy(p => Convert.ToUInt32(p.Substring(3).Trim()))
                    .ToList();
            }
            catch 
            {
                result = comPorts.ToList();
            }

            return result;
        }
    }
}
