/*
 * Contract for scanning a project's bus for inverters with a colour palette, and aborting the
 * scan. Two Func<bool> events ask the user yes-or-no questions during the scan.
 */
using System;
using System.Drawing;

using contracts.datacontracts.models.common;

namespace BusinessLogic.Services.InvertersFind {
    public interface IInvertersFindService {
        void InvertersFind(int solarProjectId, Color[] colorPalette);
        void InvertersFindAbort();
        event Action InvertersFindStarted;
        event Action<string, double, InvertersFindProgressState> InvertersFindProgress;
        event Func<bool> Question_UsedRealDeviceData;
        event Action<InvertersFindFinishedState> InvertersFindFinished;
        event Action<InverterFindServiceError> InvertersFindError;
        event Func<bool> InvertersFindQuestionDeleteMissingInverters;
    }
}
