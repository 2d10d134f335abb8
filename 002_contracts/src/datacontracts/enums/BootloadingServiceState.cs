namespace contracts.datacontracts.enums
{
    /// <summary>
    /// Progress and outcome reported by the bootloading service.
    /// </summary>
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
    }
}
