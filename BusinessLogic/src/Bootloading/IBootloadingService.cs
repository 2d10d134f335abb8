/*
 * Contract for the update-package service: get the file filter, open or clear a package and see
 * its contents, start a download to chosen addresses, abort it, and follow start, progress and
 * finish through events.
 */
using System;
using System.Collections.Generic;

using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;

namespace BusinessLogic.Services.Bootloading {
    public interface IBootloadingService {
        string BootloadingGetFileFilter();
        bool BootloadingOpenFile(string filename);
        event Action<IEnumerable<BootloadingFileInfo>> BootloadindShowContent;
        void BootloadingStart(IEnumerable<byte> addressesToProcess);
        void BootloadingAbort();
        void BootloadingClearContent();
        event Action BootloadingStarted;
        event Action<double, double, double, string, BootloadingServiceState> BootloadingProgress;
        event Action<BootloadingServiceState> BootloadingFinished;
    }
}
