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
        CommunicationError,
        // Names the business logic and the view use; same values as the members above.
        Success = Ok,
        PartiallyFailed = NoResponse,
        Failed = CommunicationError
    }
}
