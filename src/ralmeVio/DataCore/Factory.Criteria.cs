using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace ralmeVio.DataCore
{
    /// <summary>The Factory statics that select entities by criteria and infix expressions.</summary>
    public partial class Factory<TContext>
    {
        public static List<T> List<T>(List<Criteria> criteria) where T : class
        {
            return GetEntities<T>(criteria).ToList();
        }

        public static IQueryable<T> GetEntities<T>(List<Criteria> criteria) where T : class
        {
            return GetEntities<T>(criteria, null);
        }

        /// <summary>The entities matching the criteria and the infix expression; the query is deferred.</summary>
        public static IQueryable<T> GetEntities<T>(List<Criteria> criteria, string infix) where T : class
        {
            return Context.GetTable<T>().AddClause(criteria).AddCriteriaTree<T>(infix);
        }

        public static T GetByProperty<T>(List<Criteria> criteria) where T : class
        {
            return GetEntities<T>(criteria).FirstOrDefault();
        }
    }
}
