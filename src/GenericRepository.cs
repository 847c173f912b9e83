/*
 * Generic repository that wraps one DbSet of a shared DbContext and only stages changes by setting
 * entity states; nothing reaches the database until the owner of the context saves. The typed
 * repositories inherit from it and query the protected DBSet directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using ZallaDor.Belvirex.DomainClasses;

namespace ZallaDor.Belvirex.DataLayer
{
    /// <summary>
    /// <para>https://docs.microsoft.com/en-us/aspnet/mvc/overview/older-versions/getting-started-with-ef-5-using-mvc-4/implementing-the-repository-and-unit-of-work-patterns-in-an-asp-net-mvc-application</para>
    /// Obecný repositář pro základní operace s entitami v DB.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class GenericRepository<T> : IRepository<T> where T : class 
    {
        protected DbSet<T> DBSet { get; set; }
        protected DbContext Context { get; set; }
        
        public GenericRepository(DbContext context)
        {
            // A null context is rejected at once rather than failing later at the Set call.
            if (context == null)
            {
                throw new ArgumentException("An instance of DbContext is required to use this repository.", "context");
            }

            this.Context = context;
            this.DBSet = Context.Set<T>();
        }

        public int Count()
        {
            return DBSet.Count();
        }

        /// <summary>
        /// Returns the set as a deferred query; filters added by the caller are translated and run
        /// only when it is enumerated.
        /// </summary>
        public IQueryable<T> GetAll()
        {
            return DBSet;
        }
        /// <summary>
        /// Find looks among entities already tracked by the context before querying the database,
        /// and returns null when no row has that key.
        /// </summary>
        public T GetById(int id)
        {
            return DBSet.Find(id);
        }

        public void Add(T entity)
        {
            DbEntityEntry dbEntityEntry = Context.Entry(entity);

            // Entita je už sledována kontextem => nastaví se jí stav Added
            if (dbEntityEntry.State != EntityState.Detached)
            {
                dbEntityEntry.State = EntityState.Added; 
            }
            else
            {
                // A detached entity is added to the set, which also starts tracking untracked
                // entities it references as Added.
                DBSet.Add(entity);
            }
        }
        public virtual void Update(T entity)
        {
            DbEntityEntry dbEntityEntry = Context.Entry(entity);

            // A detached entity is attached first so that it is tracked; marking it Modified then
            // makes the next save write all of its properties.
            if (dbEntityEntry.State == EntityState.Detached)
            {
                DBSet.Attach(entity);
            }
            dbEntityEntry.State = EntityState.Modified;

        }
        public virtual void Delete(T entity)
        {
            DbEntityEntry dbEntityEntry = Context.Entry(entity);

            if (dbEntityEntry.State != EntityState.Deleted)
            {
                dbEntityEntry.State = EntityState.Deleted;
            }
            else
            {
                DBSet.Attach(entity);
                DBSet.Remove(entity);
            }            
        }
        /// <summary>
        /// An unknown id is ignored, so deleting a missing row is not an error.
        /// </summary>
        public virtual void Delete(int id)
        {
            T entity = this.GetById(id);
            if (entity != null)
            {
                Delete(entity);
            }

        }
        public virtual void Detach(T entity)
        {
            DbEntityEntry dbEntityEntry = Context.Entry(entity);
            dbEntityEntry.State = EntityState.Detached;
        }
    }
}
