/*
 * Contract for the firmware update screen. The view raises events to open a file, to start with a
 * byte collection and to abort. It is driven back through calls for started, progress with file,
 * device and total values, finished, a content listing, and a file dialog that returns a string.
 */
using System;
using System.Collections.Generic;
using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;

namespace UserServiceSoftware.View.BootloadingView
{
    public interface IBootloadingView
    {
        event Action BootloadingOpenFile;
        event Action<IEnumerable<byte>> BootloadingStart;
        event Action BootloadingAbort;

        void BootloadingStarted();
        void BootloadingProgress(BootloadingServiceState state, string content, double progressFile, double progressDevice, double progressTotal);
        void BootloadingFinished(BootloadingServiceState state);
        void BootloadindShowContent(IEnumerable<BootloadingFileInfo> contents);
        string BootloadingShowOpenFileDialog(string fileFilter);
    }
}
