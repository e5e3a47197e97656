using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace ralmeVio.DataCore
{
    /// <summary>
    /// Turns criteria lists, infix criteria expressions and order lists into LINQ queries. Null or
    /// empty input leaves a query unchanged.
    /// </summary>
    public static class QueryExtensions
    {
        /// <summary>
        /// "path operand value" on the parameter: path is dotted ("Property.Address.City"), value
        /// is converted to the member's type; Like tests that the member's text contains it, and a
        /// null text matches no Like, as in SQL.
        /// </summary>
        public static Expression MakeExpression(this ParameterExpression pe, string path, Operand operand, object value, Type valueType, Type entityType)
        {
            var member = Member(pe.Type == entityType ? (Expression)pe : Expression.Convert(pe, entityType), path);
            if (value is string)
                value = ((string)value).Replace("#arond#", "@");
            if (operand == Operand.Like)
            {
                var text = member.Type == typeof(string) ? member : Expression.Call(member, "ToString", null);
                return Expression.AndAlso(Expression.NotEqual(text, Expression.Constant(null, typeof(string))),
                    Expression.Call(text, "Contains", null, Expression.Constant(Convert.ToString(value, CultureInfo.InvariantCulture))));
            }
            var constant = Expression.Constant(ConvertTo(value, member.Type), member.Type);
            switch (operand)
            {
                case Operand.GreaterThanOrEqualTo: return Expression.GreaterThanOrEqual(member, constant);
                case Operand.LessThanOrEqualTo: return Expression.LessThanOrEqual(member, constant);
                default: return Expression.Equal(member, constant);
            }
        }

        /// <summary>value as the type (or its underlying type when nullable): enums by name or number, else Convert.ChangeType.</summary>
        internal static object ConvertTo(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || type.IsInstanceOfType(value))
                return value;
            return type.IsEnum ? (value is string ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, value))
                : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        static Expression Member(Expression instance, string path)
        {
            foreach (var name in path.Split('.'))
                instance = Expression.PropertyOrField(instance, name);
            return instance;
        }

        /// <summary>Whether the instance matches the infix expression; an empty expression matches nothing.</summary>
        public static bool Evaluate(string infix, object instance, Type type)
        {
            var predicate = Predicate(infix, type, false);
            return predicate != null && (bool)predicate.Compile().DynamicInvoke(instance);
        }

        /// <summary>
        /// The predicate of an infix expression on type, or null when it holds nothing. Keys are
        /// property paths when keepValue is set, else CriteriaDictionary keys (a key it does not
        /// know is taken as the path). special may answer a leaf (key, value) with its own predicate.
        /// </summary>
        internal static LambdaExpression Predicate(string infix, Type type, bool keepValue, Func<string, string, LambdaExpression> special = null)
        {
            var tree = CriteriaTree.ToTreeFromInfix(infix);
            if (tree == null)
                return null;
            var pe = Expression.Parameter(type, "p");
            return (LambdaExpression)new Inliner().Visit(Expression.Lambda(Build(tree, pe, keepValue, special), pe));
        }

        static Expression Build(CriteriaTree node, ParameterExpression pe, bool keepValue, Func<string, string, LambdaExpression> special)
        {
            if (!node.IsLeaf)
            {
                var left = Build(node.Left, pe, keepValue, special);
                var right = Build(node.Right, pe, keepValue, special);
                return node.Data == "AND" ? Expression.AndAlso(left, right) : Expression.OrElse(left, right);
            }
            string key = node.Left.Data, value = node.Right.Data;
            var own = special == null ? null : special(key, value);
            if (own != null)
                return Expression.Invoke(own, pe);
            var path = keepValue ? key : CriteriaDictionary.GetCriteriaStruct(key).DBObject ?? key;
            return pe.MakeExpression(path, node.Data.ToOperand(), value, typeof(string), pe.Type);
        }

        public static IQueryable<T> AddClause<T>(this IQueryable<T> queryable, List<Criteria> searchCriteria)
        {
            if (searchCriteria != null)
                foreach (var criteria in searchCriteria)
                    queryable = queryable.AddClause(criteria.ObjectKey.DBObject, criteria.Operand, criteria.Value);
            return queryable;
        }

        /// <summary>A null or empty path or value adds nothing.</summary>
        public static IQueryable<T> AddClause<T>(this IQueryable<T> queryable, string path, Operand operand, object value)
        {
            if (string.IsNullOrEmpty(path) || value == null || value as string == string.Empty)
                return queryable;
            var pe = Expression.Parameter(typeof(T), "p");
            return queryable.Where(Expression.Lambda<Func<T, bool>>(pe.MakeExpression(path, operand, value, value.GetType(), typeof(T)), pe));
        }

        public static IQueryable<T> AddCriteriaTree<T>(this IQueryable<T> queryable, string infixString, bool keepValue = false)
        {
            var predicate = Predicate(infixString, typeof(T), keepValue);
            return predicate == null ? queryable : queryable.Where((Expression<Func<T, bool>>)predicate);
        }

        /// <summary>
        /// Orders by each entry in turn, the first one primary. Field names are CriteriaDictionary
        /// keys or property paths, or only paths when keepValue is set.
        /// </summary>
        public static IQueryable<T> AddOrder<T>(this IQueryable<T> queryable, List<OrderByStruct> orderBy, bool keepValue = false)
        {
            if (orderBy != null)
                foreach (var order in orderBy)
                    queryable = queryable.Order(order, keepValue);
            return queryable;
        }

        public static IQueryable<T> AddOrder<T>(this IQueryable<T> queryable, OrderByStruct order)
        {
            return queryable.Order(order, false);
        }

        public static IQueryable<T> AddOrder<T>(this IQueryable<T> queryable, string fieldName, OrderDirection direction)
        {
            return queryable.Order(new OrderByStruct(fieldName, direction), false);
        }

        /// <summary>
        /// Orders by "Field [ASC|DESC], ..."; on a query that ends in an order these come after it.
        /// </summary>
        public static IQueryable<T> AddCustomOrder<T>(this IQueryable<T> queryable, string customOrderString)
        {
            if (!string.IsNullOrWhiteSpace(customOrderString))
                foreach (var part in customOrderString.Split(','))
                {
                    var words = part.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    OrderDirection direction;
                    if (words.Length > 0)
                        queryable = queryable.Order(new OrderByStruct(words[0],
                            words.Length > 1 && Enum.TryParse(words[1], true, out direction) ? direction : OrderDirection.Ascending), false);
                }
            return queryable;
        }

        static IQueryable<T> Order<T>(this IQueryable<T> queryable, OrderByStruct order, bool keepValue)
        {
            if (string.IsNullOrEmpty(order.FieldName))
                return queryable;
            var pe = Expression.Parameter(typeof(T), "p");
            var key = Member(pe, keepValue ? order.FieldName : CriteriaDictionary.GetCriteriaStruct(order.FieldName).DBObject ?? order.FieldName);
            return queryable.OrderByKey(Expression.Lambda(key, pe), order.Direction == OrderDirection.Descending);
        }

        public static IQueryable<T> OrderByKey<T, TKey>(this IQueryable<T> queryable, Expression<Func<T, TKey>> key, bool descending)
        {
            return queryable.OrderByKey((LambdaExpression)key, descending);
        }

        /// <summary>ThenBy on a query that ends in an order, else OrderBy.</summary>
        static IQueryable<T> OrderByKey<T>(this IQueryable<T> queryable, LambdaExpression key, bool descending)
        {
            var last = queryable.Expression as MethodCallExpression;
            var ordered = last != null && last.Method.DeclaringType == typeof(Queryable) && (last.Method.Name.StartsWith("OrderBy") || last.Method.Name.StartsWith("ThenBy"));
            var method = (ordered ? "ThenBy" : "OrderBy") + (descending ? "Descending" : "");
            return queryable.Provider.CreateQuery<T>(Expression.Call(typeof(Queryable), method, new[] { typeof(T), key.ReturnType },
                queryable.Expression, Expression.Quote(key)));
        }

        public static Expression<Func<T, bool>> AndAlso<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            return Expression.Lambda<Func<T, bool>>(Expression.AndAlso(left.Body, Expression.Invoke(right, left.Parameters)), left.Parameters);
        }

        public static Expression<Func<T, bool>> OrElse<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            return Expression.Lambda<Func<T, bool>>(Expression.OrElse(left.Body, Expression.Invoke(right, left.Parameters)), left.Parameters);
        }

        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            return left.AndAlso(right);
        }

        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            return left.OrElse(right);
        }

        /// <summary>Inlines the invoked lambdas that AndAlso and OrElse leave, so a query provider sees one body.</summary>
        public static Expression<Func<T, TResult>> Expand<T, TResult>(this Expression<Func<T, TResult>> expression)
        {
            return (Expression<Func<T, TResult>>)new Inliner().Visit(expression);
        }

        sealed class Inliner : ExpressionVisitor
        {
            readonly Dictionary<ParameterExpression, Expression> arguments = new Dictionary<ParameterExpression, Expression>();

            protected override Expression VisitParameter(ParameterExpression node)
            {
                Expression argument;
                return arguments.TryGetValue(node, out argument) ? argument : node;
            }

            protected override Expression VisitInvocation(InvocationExpression node)
            {
                var lambda = node.Expression as LambdaExpression;
                if (lambda == null)
                    return base.VisitInvocation(node);
                for (var i = 0; i < lambda.Parameters.Count; i++)
                    arguments[lambda.Parameters[i]] = Visit(node.Arguments[i]);
                return Visit(lambda.Body);
            }
        }
    }
}
