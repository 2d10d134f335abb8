/*
 * Declares storage operations for one item type: counting, adding single items or lists, clearing,
 * deleting, reading all items, by id or by offset and count, and finding by one or several
 * predicate expressions.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace contracts.datacontracts.repositories
{
    public interface IGenericRepository<T>
    {
        int Count { get; }
        void Add(T item);
        void AddRange(List<T> items);
        void Clear();
        void Delete(T item);
        T GetData(int id);
        IList<T> GetData();
        IList<T> GetData(int offset, int count);
        IList<T> Find(Expression<Func<T, bool>> selector);
        IList<T> Find(IEnumerable<Expression<Func<T, bool>>> selectors);
        IList<T> FindIncludeMultiple(Expression<Func<T, bool>> predicate, params Expression<Func<T, object>>[] includes);
    }
}
