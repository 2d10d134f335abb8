/*
 * Contract for listing serial ports, reading and changing the selected port, and checking that it
 * is available.
 */
using System.Collections.Generic;

using contracts.contracts.communicationPort;

namespace BusinessLogic.Services.ComPort {
    public interface ICOMPortService {
        IEnumerable<CommunicationPortModel> ComPortGetList();
        CommunicationPortModel ComPortGetSelected();
        bool ComPortAvailable();
        void ComPortSelect(string comPort);
    }
}
