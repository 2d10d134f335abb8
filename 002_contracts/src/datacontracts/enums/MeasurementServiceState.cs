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
        // Names the business logic (001) and the view (011) use; same values as the members above.
        Success = Ok,
        PartiallyFailed = NoResponse,
        Failed = CommunicationError
    }
}
