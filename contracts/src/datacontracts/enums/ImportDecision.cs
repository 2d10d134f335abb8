/*
 * Chooses how an import treats existing data: replace it, merge with it, or skip the import.
 */
namespace contracts.datacontracts.enums
{
    public enum ImportDecision
    {
        Replace,
        Merge,
        NoImport
    }
}
