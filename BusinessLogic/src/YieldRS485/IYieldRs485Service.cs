/*
 * Contract for moving yield data between the project and selected inverters over RS485 in either
 * direction, and aborting the transfer. Events report start, progress with text and finish. A Func
 * event asks the user a yes-or-no question about setting the time.
 */
using System;
using System.Collections.Generic;

using contracts.datacontracts.enums;

namespace BusinessLogic.Services.YieldRS485 {
    public interface IYieldRs485Service {
        void YieldRs485ReceiveFromInverter(int projectId, IEnumerable<byte> addressesToProcess);
        void YieldRs485SendToInverter(int projectId, IEnumerable<byte> addressesToProcess);
        void YieldRs485TransmissionAbort();
        event Action<YieldServiceState> YieldRs485TransmissionStarted;
        event Action<double, string, YieldServiceState> YieldRs485TransmissionProcess;
        event Action<YieldServiceState> YieldRs485TransmissionFinished;
        event Func<string, bool> YieldRs485QuestionSetTime;
    }
}
