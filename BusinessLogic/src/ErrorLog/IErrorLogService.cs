/*
 * Contract for error-log entries of selected devices: read them from the database or from the
 * devices, delete them from the database only or completely, and abort. Events report start,
 * progress and the finished state with the entries.
 */
using System;
using System.Collections.Generic;

using contracts.contracts.errorMessages;
using contracts.datacontracts.enums;

namespace BusinessLogic.Services.ErrorLog {
    public interface IErrorLogService {
        void ErrorLogReadEntriesFromDb(int projectId, IEnumerable<byte> addressesToProcess);
        void ErrorLogReadEntriesFromDevice(int projectId, IEnumerable<byte> addressesToProcess, bool isServiceSoftware);
        void ErrorLogDeleteEntriesInDB(int projectId, IEnumerable<byte> addressesToProcess);
        void ErrorLogDeleteEntriesCompletely(int projectId, IEnumerable<byte> addressesToProcess);
        void ErrorLogAbort();
        event Action<ErrorLogServiceAction> ErrorLogStarted;
        event Action<double, ErrorLogServiceAction, string> ErrorLogProgress;
        event Action<ErrorLogServiceState, IEnumerable<ErrorMessageViewModel>> ErrorLogFinished;
    }
}
