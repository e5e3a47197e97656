using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using ralmeVio.Log.DAO;

namespace ralmeVio.DataCore
{
    /// <summary>
    /// Hands out the data context of the current unit of work: every Factory of one web request,
    /// or else of one thread, shares one TContext, so queries of two Factory objects can be joined
    /// and one SubmitChanges writes what all of them queued. Dispose ends the unit of work: it
    /// disposes and forgets the context, and writes the action logs still pending; the next Factory
    /// makes a new one. Where appSettings "syriVo_RETSProvider" names an ADO.NET
    /// provider registered in the config file, the context's connection is made through it, with
    /// the same connection string.
    /// </summary>
    public partial class Factory<TContext> : IDisposable where TContext : DataContext, new()
    {
        private static readonly string ItemsKey = typeof(Factory<TContext>).FullName;
        [ThreadStatic]
        private static TContext threadContext;

        public TContext FactoryContext
        {
            get { return Context; }
        }

        private static TContext Context
        {
            get { return Stored ?? (Stored = CreateContext()); }
        }

        /// <summary>The context kept for this web request, else for this thread.</summary>
        private static TContext Stored
        {
            get
            {
                HttpContext http = HttpContext.Current;
                return http != null ? (TContext)http.Items[ItemsKey] : threadContext;
            }
            set
            {
                HttpContext http = HttpContext.Current;
                if (http != null) http.Items[ItemsKey] = value; else threadContext = value;
            }
        }

        private static TContext CreateContext()
        {
            TContext context = new TContext();
            string provider = ConfigurationManager.AppSettings["syriVo_RETSProvider"];
            if (string.IsNullOrEmpty(provider))
            {
                return context;
            }
            DbConnection connection = DbProviderFactories.GetFactory(provider).CreateConnection();
            connection.ConnectionString = context.Connection.ConnectionString;
            context.Dispose();
            return (TContext)Activator.CreateInstance(typeof(TContext), connection);
        }

        public void Dispose()
        {
            TContext context = Stored;
            Stored = null;
            if (context != null)
            {
                context.Dispose();
            }
            ActionLogTransaction.Current.Write();
        }

        /// <summary>
        /// Submits the shared context, then writes the pending action logs. Throws on failure, and
        /// then drops the pending logs, since they tell of changes that were not stored.
        /// </summary>
        public static bool SubmitChanges()
        {
            try
            {
                Context.SubmitChanges();
            }
            catch
            {
                ActionLogTransaction.Current.Clear();
                throw;
            }
            ActionLogTransaction.Current.Write();
            return true;
        }

        /// <summary>Queues entity for delete; null is ignored.</summary>
        public static void Remove<T>(T entity) where T : class
        {
            if (entity != null)
            {
                Context.GetTable<T>().DeleteOnSubmit(entity);
            }
        }

        public static List<T> List<T>() where T : class
        {
            return Context.GetTable<T>().ToList();
        }

        /// <summary>
        /// The first entity whose property equals value, converted to the property's type, or null.
        /// It comes from the shared context either way: nothing new is made here, so forPersistence
        /// changes nothing.
        /// </summary>
        public static T GetByProperty<T>(string property, object value, bool forPersistence = false) where T : class
        {
            return Context.GetTable<T>().Where(PropertyEquals<T>(property, value)).FirstOrDefault();
        }

        public static T GetEntity<T, TKey>(TKey id) where T : class, IIdentifier<TKey>
        {
            return GetByProperty<T>("Id", id);
        }

        /// <summary>The entity with this id, or a new one queued for insert.</summary>
        public static T GetEntityOrNew<T, TKey>(TKey id) where T : class, IIdentifier<TKey>, new()
        {
            T entity = GetEntity<T, TKey>(id);
            if (entity == null)
            {
                entity = new T();
                Context.GetTable<T>().InsertOnSubmit(entity);
            }
            return entity;
        }

        /// <summary>The entity with this id, or a new one that is not queued for insert.</summary>
        public static T GetEntityOrNewNotForPersistence<T, TKey>(TKey id) where T : class, IIdentifier<TKey>, new()
        {
            return GetEntity<T, TKey>(id) ?? new T();
        }

        /// <summary>A new entity, not queued for insert.</summary>
        public static T GetNewEntity<T, TKey>() where T : class, IIdentifier<TKey>, new()
        {
            return new T();
        }

        private static Expression<Func<T, bool>> PropertyEquals<T>(string property, object value)
        {
            ParameterExpression entity = Expression.Parameter(typeof(T), "e");
            MemberExpression member = Expression.PropertyOrField(entity, property);
            return Expression.Lambda<Func<T, bool>>(Expression.Equal(member, Expression.Constant(QueryExtensions.ConvertTo(value, member.Type), member.Type)), entity);
        }
    }
}
