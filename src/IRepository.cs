/*
 * Generic data-access contract for class entities: queryable listing, lookup by integer id, add,
 * update, delete and detach.
 */
using System.Linq;

namespace ZallaDor.Belvirex.DataLayer
{
    public interface IRepository<T> where T : class
    {
        IQueryable<T> GetAll();
       
        T GetById(int id);
        
        void Add(T entity);
        
        void Update(T entity);
        
        void Delete(T entity);

        void Delete(int id);

        void Detach(T entity);
    }
}
