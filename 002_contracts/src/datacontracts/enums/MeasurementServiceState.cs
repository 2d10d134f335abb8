namespace contracts.datacontracts.enums
{
    /// <summary>
    /// Result reported by the measurement service.
    /// </summary>
    public enum MeasurementServiceState
    {
        Ok,
        NoResponse,
        NoInvertersToProcess,
        CommunicationError
    }
}
