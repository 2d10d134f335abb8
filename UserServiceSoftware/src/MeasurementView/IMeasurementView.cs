/*
 * Defines the measurement screen's contract: the view raises start, with a project id and address
 * bytes, or abort, and receives started, progress and finished calls carrying a view-side state.
 */
using System;
using System.Collections.Generic;
using BusinessLogic.Services.Measurement;

namespace UserServiceSoftware.View.MeasurementView
{
    public interface IMeasurementView
    {
        event Action<int, IEnumerable<byte>> MeasurementStart;
        event EventHandler MeasurementAbort;

        void MeasurementStarted();
        void MeasurementProgress(float progress, string device, MeasurementViewState state);
        void MeasurementFinished(List<MeasurementModel> data, MeasurementViewState state);
    }
}
