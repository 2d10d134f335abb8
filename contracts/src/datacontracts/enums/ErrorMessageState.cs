/*
 * Lists the states an error message can hold: new, active, passive, deleted or invalid.
 */
namespace contracts.datacontracts.enums
{
    public enum ErrorMessageState
    {
        New,
        Active,
        Deleted,
        Passive,
        Invalid
    }
}
