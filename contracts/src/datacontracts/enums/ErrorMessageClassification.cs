/*
 * Ranks an error message's severity as a hint, warning or error.
 */
namespace contracts.datacontracts.enums
{
    public enum ErrorMessageClassification
    {
        Hint,
        Warning,
        Error
    }
}
