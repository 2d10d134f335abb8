/*
 * Produces IRepositoryContext instances, each of which is IDisposable.
 */
namespace contracts.datacontracts.repositories
{
    public interface IRepositoryContextFactory
    {
        IRepositoryContext Create();
    }
}
