/*
 * Lists why an inverter search can fail: communication, invalid data or a missing project.
 */
namespace contracts.datacontracts.models.common
{
    public enum InverterFindServiceError
    {
        CommunicationFailed,
        DataInvalid,
        ProjectNotFound
    }
}
