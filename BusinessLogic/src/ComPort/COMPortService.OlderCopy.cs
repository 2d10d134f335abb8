/*
 * Passes port listing, selection and availability checks to the static ComPortSelection. The
 * selected SerialPort is turned into a CommunicationPortModel of port name and baud rate.
 */
using System.Collections.Generic;
using System.IO.Ports;
using contracts.contracts.communicationPort;

namespace BusinessLogic.Services.ComPort {
    public class COMPortService : ICOMPortService {
        public IEnumerable<CommunicationPortModel> ComPortGetList() {
            return ComPortSelection.GetComPorts();
        }

        public CommunicationPortModel ComPortGetSelected() {
            SerialPort selected = ComPortSelection.Selected;
            // Reads the shared selected port, so the port chosen through ComPortSelect is the one
            // the other services open.
            return new CommunicationPortModel(selected.PortName, selected.BaudRate);
        }

        public bool ComPortAvailable() {
            return ComPortSelection.CheckAvailability();
        }

        public void ComPortSelect(string comPort) {
            ComPortSelection.Select(comPort);
        }
    }
}
