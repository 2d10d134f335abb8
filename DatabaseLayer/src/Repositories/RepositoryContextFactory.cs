/*
 * Holds one connection string and builds a new RepositoryContext from it on every Create call.
 */
using contracts.datacontracts.repositories;
using DatabaseLayer.Repositories;

namespace DatabaseLayer.repositories
{
    public class RepositoryContextFactory : IRepositoryContextFactory
    {
        private readonly string _connectionString;

        public RepositoryContextFactory(string connectionString)
        {
            _connectionString = connectionString;
        }

        public IRepositoryContext Create()
        {
            // Contexts are never reused; two calls give two independent contexts.
            return new RepositoryContext(_connectionString);
        }
    }
}
