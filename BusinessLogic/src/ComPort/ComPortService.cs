/*
 * Exposes the port selection to callers as CommunicationPortModel objects, pairing each port name
 * with its cached description. The list is sorted numerically before mapping, and the selection is
 * read and written through ComPortSelection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using contracts;
using contracts.contracts.communicationPort;

namespace BusinessLogic.Services.ComPort
{
    public class ComPortService : ICOMPortService
    {
        public IEnumerable<CommunicationPortModel> ComPortGetList()
        {
            var ports = ComPortSelection.List;

            // Select is deferred, so each enumeration of the result builds new models; after the
            // first lookup, descriptions come from the cache.
            return ComPortSorter.Sort(ports).Select(i => new CommunicationPortModel { ConnectionString = i, ConnectionDescription = ComPortDescription.GetFor(i) });
        }

        public CommunicationPortModel ComPortGetSelected()
        {
            try
            {
                return new CommunicationPortModel { ConnectionString = ComPortSelection.Selected , ConnectionDescription = ComPortDescription.GetFor(ComPortSelection.Selected) };
            }
            catch (Exception)
            {
                // Any exception while building the selected model yields null.
                return null;
            }
          
        }

        public void ComPortSelect(string connectionString)
        {
            ComPortSelection.Select(connectionString);
        }

        public bool ComPortAvailable()
        {
            return ComPortSelection.ComPortAvailable();
        }
    }
}
