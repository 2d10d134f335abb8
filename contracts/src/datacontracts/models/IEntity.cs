/*
 * Gives an entity a settable integer identifier.
 */
namespace contracts.datacontracts.models
{
    public interface IEntity
    {
        int Id { get; set; } 
    }
}
