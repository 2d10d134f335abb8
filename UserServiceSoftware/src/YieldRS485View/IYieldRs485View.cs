/*
 * Contract between an RS485 yield presenter and its view: the view raises download, upload and
 * abort events, and receives transmission notices and the set-time question.
 */
using System;
using System.Collections.Generic;
using contracts.datacontracts.enums;

namespace UserServiceSoftware.View.YieldRS485View
{
    public interface IYieldRs485View
    {
        event Action<int, IEnumerable<byte>> YieldRs485DownloadStart;
        event Action<int, IEnumerable<byte>> YieldRs485UploadStart;
        event Action YieldRs485TransmissionAbort;

        void YieldRs485TransmissionStarted(YieldServiceState state);
        void YieldRs485TransmissionProcess(double progress, string device, YieldServiceState state);
        /// <summary>
        /// The returned bool goes back to the service as the answer for the named device.
        /// </summary>
        bool YieldRs485QuestionSetTime(string device);
        void YieldRs485TransmissionFinished(YieldServiceState state);
    }
}
