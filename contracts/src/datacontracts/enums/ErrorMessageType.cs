/*
 * Distinguishes error-memory entries from error-log entries.
 */
namespace contracts.datacontracts.enums
{
    public enum ErrorMessageType
    {
        ErrorMemoryEntry,
        ErrorLogEntry
    }
}
