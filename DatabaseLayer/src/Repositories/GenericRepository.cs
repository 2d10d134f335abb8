using System;
using System.Linq;
using contracts.datacontracts.models;
using contracts.datacontracts.repositories;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Data.Entity;

namespace DatabaseLayer.repositories
{
    /// <summary>
    /// Generic repository over one DbSet. Add, Delete and Clear only change tracked state; nothing
    /// reaches the database until the owning context saves.
    /// </summary>
    public class GenericRepository<T> : IGenericRepository<T> where T : class, IEntity
    {
        private readonly DbSet<T> dbSet;

        public GenericRepository(DbSet<T> dbSet)
        {
            if (dbSet == null) throw new ArgumentNullException("dbSet");
            this.dbSet = dbSet;
        }

        public int Count
        {
            get
            {
                // Runs a COUNT query against the database on every read. It counts saved rows and
                // ignores pending adds and removes.
                return dbSet.Count();
            }
        }

        public void Add(T item)
        {
            this.dbSet.Add(item);
        }

        public void AddRange(List<T> items)
        {
            // Throws if items is null. Duplicate references are tracked only once by the set.
            items.ForEach(i => this.dbSet.Add(i));
        }

        /// <summary>
        /// Delete an Entity
        /// </summary>
        /// <param name="item">The Entity</param>
        public void Delete(T item)
        {
            // A null item is ignored rather than throwing, so callers may pass an unchecked lookup
            // result.
            if(item == null) return;
            this.dbSet.Remove(item);
        }

        /// <summary>
        /// Delete all Entities
        /// </summary>
        public void Clear()
        {
            // Loads every row into the context and marks each one as deleted. The rows disappear
            // only when the context is saved.
            foreach (var item in dbSet)
            {
                this.dbSet.Remove(item);
            }
        }

        /// <summary>
        /// Retrieve All Entities From DB
        /// </summary>
        /// <returns>List of Entities</returns>
        public IList<T> GetData()
        {
            return this.dbSet.ToList();
        }

        /// <summary>
        /// Retrieve an Entitiy from the DB By Id
        /// </summary>
        /// <param name="id">The Entitiy Id</param>
        /// <returns>The Entitiy</returns>
        public T GetData(int id)
        {
            // Single throws if no row has this Id. It would also throw if several did.
            return this.dbSet.Single(i => i.Id == id);
        }

        public IList<T> GetData(int offset, int count)
        {
            // Skip needs a defined order in Entity Framework, so rows are sorted by Id first.
            // Example: offset 20 and count 10 return the 21st to 30th rows by Id.
            return this.dbSet.OrderBy(i => i.Id).Skip(offset).Take(count).ToList();
        }

        /// <summary>
        /// Uses a Linq Lambda Expression to query the DB
        /// </summary>
        /// <param name="selector">LInq Lambda Expression To Query Data</param>
        public IList<T> Find(Expression<Func<T, bool>> selector)
        {
            var records = this.dbSet.Where(selector);
            return records.ToList();
        }

        public IList<T> Find(IEnumerable<Expression<Func<T, bool>>> selectors)
        {
            // All selectors are combined with AND. An empty sequence returns every row.
            var records =selectors.Aggregate((IQueryable<T>)dbSet, (current, selector) => current.Where(selector));
            return records.ToList();
        }

        public IList<T> FindIncludeMultiple(Expression<Func<T, bool>> predicate, params Expression<Func<T, object>>[] includes)
        {
            IQueryable<T> query = dbSet;
            if (includes != null)
            {
                // A null includes array is skipped. Each include eagerly loads that navigation
                // property for the returned rows.
                query = includes.Aggregate(query, (current, include) => current.Include(include));
            }
            return query.Where(predicate).ToList();
        }
    }
}
