/*
 * Lists the states a bootloading run reports, from starting and connecting through downloading to
 * completion, user abort, error, no response, incompatible platform or no selected devices.
 */
namespace contracts.datacontracts.enums
{
    public enum BootloadingServiceState
    {
        Starting,
        Connecting,
        Downloading,
        AbortedByUser,
        Error,
        Complete,
        NoResponse,
        PlatformIncompatible,
        NoDevicesSelected,
        // Names the business logic and the view use; same values as the members above.
        Init = Connecting,
        /// <summary>
        /// The aliases share values, so NextFile and BOOTLOADINGSERVICESTATE_SUCCESS cannot be told
        /// apart from Complete at run time.
        /// </summary>
        NextFile = Complete,
        Aborted = AbortedByUser,
        BOOTLOADINGSERVICESTATE_RUNNING = Starting,
        BOOTLOADINGSERVICESTATE_PROGRESS = Downloading,
        BOOTLOADINGSERVICESTATE_SUCCESS = Complete,
        BOOTLOADINGSERVICESTATE_ABORTED = AbortedByUser,
        BOOTLOADINGSERVICESTATE_FAILED = NoResponse,
        BOOTLOADINGSERVICESTATE_ERROR = Error,
        BOOTLOADINGSERVICESTATE_PACKET_INCOMPATIBLE = PlatformIncompatible,
        BOOTLOADINGSERVICESTATE_NODEVICESSELECTED = NoDevicesSelected
    }
}
