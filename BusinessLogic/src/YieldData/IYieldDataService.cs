/*
 * Contract for showing yield data of selected addresses over a date range in a chosen notation,
 * updating the date limits that fit a notation, and reloading a project's yield cache. Events
 * report start, finish, the data to show and the new limits.
 */
using System;
using System.Collections.Generic;

using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;

namespace BusinessLogic.Services.YieldData {
    public interface IYieldDataService {
        event Action YieldDataStarted;
        event Action YieldDataFinished;
        void YieldDataStartShow(YieldNotation notation, IEnumerable<byte> addressesToProcess, DateTime start, DateTime end, bool plantSelected);
        event Action<YieldDataCollection> YieldDataShow;
        void YieldDataUpdateDateLimits(YieldNotation notation);
        event Action<YieldNotation, DateTime, DateTime> YieldDataUpdateDateLimitsFinished;
        void YieldDataReloadCache(int projectId);
    }
}
