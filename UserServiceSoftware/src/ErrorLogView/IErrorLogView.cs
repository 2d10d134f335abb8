/*
 * The view asks for reading entries from the database or from devices, with an extra bool in the
 * device case. It also asks for two kinds of deletion, each by an int and a byte collection. Abort
 * uses EventHandler while the other events use Action. Started, Progress and Finished report back,
 * and Finished carries the state and the messages read.
 */
using System;
using System.Collections.Generic;
using contracts.contracts.errorMessages;
using contracts.datacontracts.enums;

namespace UserServiceSoftware.View.ErrorLogView
{
    public interface IErrorLogView
    {
        event EventHandler ErrorLogAbort;
        event Action<int, IEnumerable<byte>> ErrorLogReadEntriesFromDB;
        event Action<int, IEnumerable<byte>, bool> ErrorLogReadEntriesFromDevice;
        event Action<int, IEnumerable<byte>> ErrorLogDeleteEntriesInDB;
        event Action<int, IEnumerable<byte>> ErrorLogDeleteEntriesCompletely;

        void ErrorLogStarted(ErrorLogServiceAction action);
        void ErrorLogProgress(double progress, ErrorLogServiceAction action, string device);
        void ErrorLogFinished(ErrorLogServiceState state, IEnumerable<ErrorMessageViewModel> results);
    }
}
