/*
 * Contract for running measurements on selected addresses of a project and aborting them. Events
 * report start, progress as percent with text and state, and the finished results with a final
 * state.
 */
using System;
using System.Collections.Generic;

using contracts.datacontracts.enums;

namespace BusinessLogic.Services.Measurement {
    public interface IMeasurementService {
        void MeasurementStart(int projectId, IEnumerable<byte> addressesToProcess);
        void MeasurementAbort();
        event Action MeasurementStarted;
        event Action<float, string, MeasurementServiceState> MeasurementProgress;
        event Action<List<MeasurementModel>, MeasurementServiceState> MeasurementFinished;
    }
}
