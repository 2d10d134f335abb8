/*
 * Contract between a yield data presenter and its view: the view raises the events to request work
 * and receives status, values and date limits through the methods.
 */
using System;
using System.Collections.Generic;
using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;

namespace UserServiceSoftware.View.YieldDataView
{
    public interface IYieldDataView
    {
        event Action<int> YieldDataReloadCache;
        event Action<YieldNotation> YieldDataStartDateLimitsUpdate;
        /// <summary>
        /// Arguments in order: notation, addresses to process, start and end date, and whether the
        /// plant is selected.
        /// </summary>
        event Action<YieldNotation, IEnumerable<byte>, DateTime, DateTime, bool> YieldDataStartShow;

        void YieldDataShowValues(YieldDataCollection yieldDataCollection);
        void YieldDataStarted();
        void YieldDataFinished();
        void YieldDataShowDateLimits(YieldNotation notation, DateTime min, DateTime max);
    }
}
