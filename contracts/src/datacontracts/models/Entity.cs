/*
 * Base class giving every model an integer Id.
 */
namespace contracts.datacontracts.models
{
    public class Entity : IEntity
    {
        public int Id { get; set; }
    }
}
