/*
 * Builds filtered and ordered LINQ queries over MemberSite rows. AddMemberSiteClause narrows a
 * query with a list of criteria, and AddMemberSiteOrder applies orderings.
 * AddMemberSiteCriteriaTree parses an infix filter string into a tree, and FromTree turns that
 * tree's postfix form into one predicate. In both filtering paths, email and phone criteria match
 * by substring against the contact records of the given site, and every other criterion goes
 * through the general clause builder.
 */
using ralmeVio.DataCore;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq.Expressions;

namespace ralmeVio.Data.Entities
{
    internal static class MemberExtenssions
    {
        /// <summary>
        /// Each applied criterion adds another Where, so all criteria must hold together; a null
        /// list returns the query unchanged.
        /// </summary>
        public static IQueryable<T> AddMemberSiteClause<T>(this IQueryable<T> queryable, List<Criteria> searchCriteria, int siteId) where T : MemberSite
        {
            IQueryable<T> outQueryable = queryable;  // result

            if (searchCriteria != null)
            {
                foreach (Criteria criteria in searchCriteria)
                {
                    bool criteriaApplied = false;
                    // Email matches when any contactable person of the member on siteId has an
                    // email address containing the value; with a null value this branch is skipped
                    // and the criterion falls through to the general clause.
                    if (criteria.ObjectKey.DBObject.Equals("Member.Email") && !criteriaApplied && criteria.Value != null)
                    {
                        outQueryable = outQueryable.Where(m => m.Member.Person.ContactablePerson.Any(cp => cp.SiteId == siteId &&
                                                                                                            cp.PersonEmails.Any(pe => pe.Email.EmailAddres.Contains(criteria.Value.ToString()))));
                        criteriaApplied = true;
                    }
                    if (criteria.ObjectKey.DBObject.Equals("Member.Phone") && !criteriaApplied && criteria.Value != null)
                    {
                        outQueryable = outQueryable.Where(m => m.Member.Person.ContactablePerson.Any(cp => cp.SiteId == siteId &&
                                                                                                            cp.PersonPhones.Any(pp => pp.Phone.LocalNumber.Contains(criteria.Value.ToString()))));
                        criteriaApplied = true;
                    }

                    // Criteria that are not email or phone, or that had a null value, go to the
                    // general clause builder with their column, operand and value.
                    if (!criteriaApplied)
                        outQueryable = outQueryable.AddClause<T>(criteria.ObjectKey.DBObject, criteria.Operand, criteria.Value);
                }
            }

            return outQueryable;
        }

        /// <summary>
        /// Orders are applied in list order, and a null list leaves the query unchanged.
        /// </summary>
        public static IQueryable<T> AddMemberSiteOrder<T>(this IQueryable<T> queryable, List<OrderByStruct> orderBy) where T : MemberSite
        {
            IQueryable<T> outQueryable = queryable;
            if (orderBy != null)
            {
                foreach (OrderByStruct order in orderBy)
                {
                    outQueryable = outQueryable.AddOrder<T>(order);
                }
            }
            return outQueryable;
        }

        public static IQueryable<MemberSite> AddMemberSiteCriteriaTree<MemberSite>(this IQueryable<MemberSite> queryable, string infixString, int siteId)
        {
            // Defaults keepValue to false, so field names in the string are looked up in
            // CriteriaDictionary.
            return AddMemberSiteCriteriaTree<MemberSite>(queryable, infixString, false, siteId);
        }

        public static IQueryable<MemberSite> AddMemberSiteCriteriaTree<MemberSite>(this IQueryable<MemberSite> queryable, string infixString, bool keepValue, int siteId)
        {
            IQueryable<MemberSite> outQueryable = queryable;  // result

            // A null or empty string, or one that does not parse to a tree, returns the query
            // unfiltered.
            if (!String.IsNullOrEmpty(infixString))           // if there is some filter
            {
                ParameterExpression pe = Expression.Parameter(typeof(MemberSite), "p");

                CriteriaTree ct = CriteriaTree.ToTreeFromInfix(infixString);  // infix to Tree

                if (ct != null)  // if found
                {
                    Expression<Func<Data.Entities.MemberSite, bool>> expr = FromTree(ct, pe, keepValue, siteId);
                    // The predicate is rebuilt from expr's body and parameters as a lambda over
                    // the method's type parameter, then applied to the original query.
                    outQueryable = queryable.Where(Expression.Lambda<Func<MemberSite, bool>>(expr.Body, expr.Parameters));
                }
            }

            return outQueryable;
        }


        #region Private methods

        /// <summary>
        /// Evaluates the postfix tokens with two stacks: operandStack holds raw field-name and
        /// value tokens, and operatorStack holds finished predicates. For example, the tokens Name,
        /// Smith, a comparison, City, Leeds, a comparison, And build two predicates and combine
        /// them into one.
        /// </summary>
        private static Expression<Func<MemberSite, bool>> FromTree(CriteriaTree fromTree, ParameterExpression pe, bool keepValue, int siteId)
        {
            Stack<CriteriaTree> operandStack = new Stack<CriteriaTree>();
            Stack<Expression<Func<MemberSite, bool>>> operatorStack = new Stack<Expression<Func<MemberSite, bool>>>();

            Func<Expression<Func<MemberSite, bool>>, Expression<Func<MemberSite, bool>>, Expression<Func<MemberSite, bool>>> and = (expr1, expr2) => expr1.And<MemberSite>(expr2);
            Func<Expression<Func<MemberSite, bool>>, Expression<Func<MemberSite, bool>>, Expression<Func<MemberSite, bool>>> or = (expr1, expr2) => expr1.Or<MemberSite>(expr2);

            string postfixString = fromTree.Postfix();
            string[] tokens = postfixString.Split(new char[] { CriteriaTree.Separator }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string token in tokens)
            {
                if (!token.IsOperandOrLogicOperand())
                    operandStack.Push(new CriteriaTree() { Data = token });
                else
                {
                    if (token.IsLogicOperand())
                    {
                        // Right is popped first because it was pushed last, so left and right keep
                        // their order from the input.
                        Expression<Func<MemberSite, bool>> right = operatorStack.Pop();
                        Expression<Func<MemberSite, bool>> left = operatorStack.Pop();
                        Expression<Func<MemberSite, bool>> ret = null;
                        switch (token.ToLogicOperand())
                        {
                            case LogicOperand.And:
                                {
                                    ret = and(left, right);
                                    break;
                                }
                            case LogicOperand.Or:
                                {
                                    ret = or(left, right);
                                    break;
                                }
                        }
                        operatorStack.Push(ret);
                    }

                    if (token.IsOperand())
                    {
                        // A comparison consumes the value token on top and the field-name token
                        // beneath it.
                        CriteriaTree right = operandStack.Pop();
                        CriteriaTree left = operandStack.Pop();
                        Expression<Func<MemberSite, bool>> ret = null;
                        bool criteriaApplied = false;
                        // With keepValue the token is used as written; otherwise it is mapped
                        // through CriteriaDictionary to its DBObject.
                        string colName = keepValue ? left.Data.ToString() : CriteriaDictionary.GetCriteriaStruct(left.Data.ToString()).DBObject;

                        // The email and phone cases test the raw token, not the mapped column
                        // name, and match the value as a substring within the given site's contact
                        // records.
                        if (left.Data.ToString().Equals("Member.Email") && !criteriaApplied)
                        {
                            ret = m => m.Member.Person.ContactablePerson.Any(cp => cp.SiteId == siteId && cp.PersonEmails.Any(p => p.Email.EmailAddres.Contains(right.Data.ToString())));
                            criteriaApplied = true;
                        }
                        if (left.Data.ToString().Equals("Member.Phone") && !criteriaApplied)
                        {
                            ret = m => m.Member.Person.ContactablePerson.Any(cp => cp.SiteId == siteId && cp.PersonPhones.Any(p => p.Phone.LocalNumber.Contains(right.Data.ToString())));
                            criteriaApplied = true;
                        }

                        // Any other field gets a comparison built from the column, operator and
                        // value, typed by the value's runtime type, over parameter pe.
                        if (!criteriaApplied)
                            ret = Expression.Lambda<Func<MemberSite, bool>>(pe.MakeExpression(colName, token.ToOperand(), right.Data, right.Data.GetType(), typeof(MemberSite)), pe);

                        operatorStack.Push(ret);
                    }
                }
            }
            // A well-formed postfix string leaves exactly one predicate here, which is the whole
            // filter.
            Expression<Func<MemberSite, bool>> expr = operatorStack.Pop();
            operandStack = null;
            operatorStack = null;

            return expr.Expand<MemberSite, bool>();
        }
        #endregion Private methods
    }

}
