/*
 * Defines the bootloading states and the transfer contract: Download takes the file bytes and a
 * progress callback, and Abort stops a running transfer.
 */
using System;
using System.Collections.Generic;

namespace Jalvalio.InverterCommunication.Bootloading
{
    /// <summary>
    /// Each alias shares a value with a primary member, so a switch cannot use both names as
    /// separate case labels.
    /// </summary>
    public enum BootloadingResponseState
    {
        Conecting,
        Download,
        PlatformIncompatible,
        Timeout,
        FileError,
        Finished,
        Aborted,
        // Names the business logic switches on; same values as the members above.
        Init = Conecting,
        DownloadProcess = Download,
        ErrorCrc = FileError,
        ErrorGeneral = Timeout,
        InError = PlatformIncompatible
    }

    public interface IBootloading
    {
        bool Download(IEnumerable<byte> fileContent, Action<BootloadingResponseModel> publishPorgres);
        void Abort();
    }
}
