namespace UserServiceSoftware.View.MeasurementView
{
    /// <summary>
    /// Measurement result as the view shows it; the presenter maps the service state onto it.
    /// </summary>
    public enum MeasurementViewState
    {
        Ok,
        NoResponse,
        NoInvertersToProcess,
        CommunicationError
    }
}
