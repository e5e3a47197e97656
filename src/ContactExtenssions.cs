/*
 * Adds contact-specific filters and orderings to contact queries, and turns an infix criteria
 * string into one predicate. AddContactClause and AddContactOrder each walk their list and test
 * the entry against a fixed set of special keys; the first key that matches supplies a
 * hand-written lambda, and any entry no key claims goes to the generic AddClause or AddOrder.
 * AddContactCriteriaTree parses the infix string with CriteriaTree, and FromTree evaluates the
 * postfix form on two stacks to build the expression that is passed to Where.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities {
   internal static class ContactExtenssions {
      /// <summary>
      /// Criteria are applied in list order, and each adds its own Where, so together they combine
      /// as AND. Within one criterion, the add flag lets at most one special branch fire.
      /// </summary>
      public static IQueryable<T> AddContactClause<T>(this IQueryable<T> queryable, List<Criteria> searchCriteria) where T : Contact {
         var q = queryable;
         if (searchCriteria != null) {
            foreach (var criteria in searchCriteria) {
               var add = false;
               // Matches when any non-empty email address, the first name or the last name
               // contains the value. If the value is null or an empty string, add stays false and
               // the criterion falls through to AddClause.
               if (criteria.ObjectKey.QSValue.Equals("ContactFirstLastEmail")) {
                  if (!add) {
                     if (criteria.Value != null && criteria.Value.ToString() != string.Empty) {

                        q = q.Where(c => c.Person.ContactablePerson.Any(cp => cp.PersonEmails.Where(pe => pe.Email.EmailAddres != null && pe.Email.EmailAddres != string.Empty && pe.Email.EmailAddres.Contains(criteria.Value.ToString())).Any()) || c.Person.FirstName.Contains(criteria.Value.ToString()) || c.Person.LastName.Contains(criteria.Value.ToString()));
                        add = true;
                     }
                  }
               }
               // Only a non-null value is required; the value itself is ignored. The filter keeps
               // contacts that have at least one non-empty email address.
               if (criteria.ObjectKey.QSValue.Equals("ContactWithEmail")) {
                  if (!add) {
                     if (criteria.Value != null) {
                        q = q.Where(c=> c.Person.ContactablePerson.Any(cp=> cp.PersonEmails.Where(pe=>pe.Email.EmailAddres!=null && pe.Email.EmailAddres!="").Any()));
                        add = true;
                     }
                  }
               }
               // The first three keys are tested against QSValue, while the keys below are tested
               // against DBObject.
               if (criteria.ObjectKey.QSValue.Equals("Contact.Email")) {
                  if (!add) {
                     if (criteria.Value != null) {
                        q = q.Where(c => c.Person.ContactablePerson.Any(cp => cp.PersonEmails.Where(pe => pe.Email.EmailAddres.Contains(criteria.Value.ToString())).Any()));
                        add = true;
                     }
                  }
               }
               if (criteria.ObjectKey.DBObject.Equals("Contact.Phone")) {
                  if (!add) {
                     if (criteria.Value != null) {
                        q=q.Where(c=> c.Person.ContactablePerson.Any(cp=>cp.PersonPhones.Where(pp=>pp.Phone.LocalNumber.Contains(criteria.Value.ToString())).Any()));
                        add = true;
                     }
                  }
               }

               if (criteria.ObjectKey.DBObject.Equals("ContactGroup")) {
                  if (!add) {
                     if (criteria.Value != null) {
                        // The value is unboxed as int, so it must hold a boxed int. The group must
                        // also belong to the same site as the contact.
                        q = q.Where(c => c.ContactGroupContacts.Any(cgc => cgc.ContactGroupID == (int?)(int)criteria.Value && cgc.ContactGroup.SiteId == c.SiteId));
                        add = true;
                     }
                  }
               }
               if (criteria.ObjectKey.DBObject.Equals("ContactActivityType")) {
                  if (!add) {
                     if (criteria.Value != null) {
                        // Both sides are compared as int, so the value must be a boxed int
                        // matching the numeric ActivityType.
                        q = q.Where(c => c.ContactActivities.Any(ca => (int)ca.ActivityType == (int)criteria.Value));
                        add = true;
                     }
                  }
               }
               // The fallback passes the DBObject name, the operand and the raw value to the
               // generic clause builder.
               if (!add) {
                  q = q.AddClause(criteria.ObjectKey.DBObject, criteria.Operand, criteria.Value);
               }
            }
         }
         return q;
      }

      /// <summary>
      /// The Listing type parameter is not used. The call forwards with keepValue false, so
      /// criteria keys are mapped through CriteriaDictionary.
      /// </summary>
      public static IQueryable<Contact> AddContactCriteriaTree<Listing>(this IQueryable<Contact> queryable, string infixString, int siteId) {
         return AddContactCriteriaTree<Contact>(queryable, infixString, false, siteId);
      }

      /// <summary>
      /// Inside this method the type parameter named Contact stands in for the element type; the
      /// overload above supplies the entity type as the argument. A null or empty infix string, or
      /// a tree that fails to parse, returns the query unchanged.
      /// </summary>
      public static IQueryable<Contact> AddContactCriteriaTree<Contact>(this IQueryable<Contact> queryable, string infixString, bool keepValue, int siteId)
      {
         var q = queryable;

         if (!string.IsNullOrEmpty(infixString)) {
            var pe = Expression.Parameter(typeof(Contact), "p");

            var tree = CriteriaTree.ToTreeFromInfix(infixString);

            if (tree != null) {
               var lambda = FromTree((tree), pe, keepValue, siteId);
               // The expression from FromTree is rebuilt as a lambda over its own parameters and
               // applied as a single Where.
               q = queryable.Where(Expression.Lambda<System.Func<Contact, bool>>(lambda.Body, lambda.Parameters));
            }
         }
         return q;
      }

      /// <summary>
      /// Evaluates the postfix tokens from left to right. Plain tokens are pushed as leaf trees. A
      /// comparison token pops a value (the right operand) and a key (the left operand) and pushes
      /// one predicate. A logic token pops two predicates and pushes their combination. For tokens
      /// key1 value1 op key2 value2 op AND, two predicates are built and then joined with AndAlso.
      /// </summary>
      static Expression<System.Func<Contact, bool>> FromTree(CriteriaTree fromTree, ParameterExpression pe, bool keepValue, int siteId)
      {
         var operandContainer = new Stack<CriteriaTree>();

         Stack<Expression<System.Func<Contact, bool>>> exps = new Stack<Expression<System.Func<Contact, bool>>>();

         System.Func<Expression<System.Func<Contact, bool>>, Expression<System.Func<Contact, bool>>, Expression<System.Func<Contact, bool>>> and = (x, y) => x.AndAlso(y);
         System.Func<Expression<System.Func<Contact, bool>>, Expression<System.Func<Contact, bool>>, Expression<System.Func<Contact, bool>>> or = (x, y) => x.OrElse(y);
         // Empty entries are dropped, so repeated separators do not produce empty tokens.
         foreach (var t in fromTree.Postfix().Split(new char[] { CriteriaTree.Separator }, System.StringSplitOptions.RemoveEmptyEntries)) {
            if (!CriteriaExtensions.IsOperandOrLogicOperand(t)) {
               operandContainer.Push(new CriteriaTree { Data = t });
            } else {
               if (CriteriaExtensions.IsLogicOperand(t)) {
                  // The right predicate is popped first because it was pushed last; the order
                  // keeps the original left-to-right sides.
                  Expression<System.Func<Contact, bool>> right = exps.Pop();
                  Expression<System.Func<Contact, bool>> left = exps.Pop();
                  Expression<System.Func<Contact, bool>> result = null;

                  // A logic operand other than AND or OR leaves result null, and null is pushed.
                  switch (CriteriaExtensions.ToLogicOperand(t)) {
                     case LogicOperand.AND:
                        result = and(left, right);
                        break;
                     case LogicOperand.OR:
                        result = or(left, right);
                        break;
                  }

                  exps.Push(result);
               }

               if (CriteriaExtensions.IsOperand(t)) {
                  CriteriaTree right = operandContainer.Pop();
                  CriteriaTree left = operandContainer.Pop();
                  Expression<System.Func<Contact, bool>> comparisonExpression = null;

                  var add = false;
                  // With keepValue set, the key is used as the member path as it stands. Otherwise
                  // CriteriaDictionary maps it to its DBObject path.
                  var DBObjectStr = keepValue ? left.Data.ToString() : CriteriaDictionary.GetCriteriaStruct(left.Data.ToString()).DBObject;

                  // This test uses the raw key, not the mapped path. The value's "#arond#" text is
                  // replaced with "@" before the containment test.
                  if (left.Data.ToString().Equals("Contact.Email")) {
                     if (!add) {
                        comparisonExpression = c => c.Person.ContactablePerson.Any(cp => cp.PersonEmails.Where(pre => pre.Email.EmailAddres.Contains(right.Data.ToString().Replace("#arond#", "@"))).Any());
                        add = true;
                     }
                  }

                  if (!add) {
                     // The generic comparison is built on the shared parameter pe, using the
                     // value's runtime type for typing.
                     comparisonExpression = Expression.Lambda<System.Func<Contact, bool>>(QueryExtensions.MakeExpression(pe, DBObjectStr, CriteriaExtensions.ToOperand(t), right.Data, right.Data.GetType(), typeof(Contact)), new ParameterExpression[] { pe });
                  }

                  exps.Push(comparisonExpression);
               }
            }
         }

         // After the last token, the remaining predicate on the stack is the whole tree. Expand is
         // applied to it before it is returned.
         var root = exps.Pop();
         operandContainer = null;
         exps = null;

         return root.Expand();
      }


      /// <summary>
      /// Adds the requested orderings to a contact query, with special handling for contact specific fields
      /// </summary>
      /// <typeparam name="T">Contact entity type to be ordered</typeparam>
      /// <param name="queryable">IQueryable instance on required entity that is to be ordered</param>
      /// <param name="orderBy">Order structures in order of required ordering</param>
      public static IQueryable<T> AddContactOrder<T>(this IQueryable<T> queryable, List<OrderByStruct> orderBy) where T : Contact {
         var q = queryable;
         if (orderBy != null) {
            foreach (var order in orderBy) {
               var add = false;

               // An entry equal to the default struct skips every special branch but still reaches
               // AddOrder below.
               if (!order.Equals(default(OrderByStruct))) {
                  if (order.FieldName.Equals("Email")) {
                     if (!add) {
                        if (order.Direction.Equals(OrderDirection.ASC)) {
                           // The sort key is the contact's first email address. The boolean is
                           // false for ascending and true for descending. A missing email becomes
                           // "zzzzzz" when ascending and "aaaaaa" when descending, so contacts
                           // without one sort after most real values in either direction.
                           q = q.OrderByKey(c => c.Person.ContactablePerson.SelectMany(cp => cp.PersonEmails).Select(pe => pe.Email.EmailAddres).FirstOrDefault() ?? "zzzzzz", false);
                        }
                        else {
                           q = q.OrderByKey(c => c.Person.ContactablePerson.SelectMany(cp => cp.PersonEmails).Select(pe => pe.Email.EmailAddres).FirstOrDefault() ?? "aaaaaa", true);
                        }
                        add = true;
                     }
                  }
               }
               if (!order.Equals(default(OrderByStruct))) {
                  if (order.FieldName.Equals("FirstName")) {
                     if (!add) {
                        if (order.Direction.Equals(OrderDirection.ASC)) {
                           // A null or empty first name is treated as missing and replaced by the
                           // high or low sentinel, in the same way as for email.
                           q = q.OrderByKey(c => ((c.Person.FirstName ?? "") == "" ? "zzzzzz" : c.Person.FirstName), false);
                        }
                        else {
                           q = q.OrderByKey(c => ((c.Person.FirstName ?? "") == "" ? "aaaaaaa" : c.Person.FirstName), true);
                        }
                        add = true;
                     }
                  }
               }
               if (!order.Equals(default(OrderByStruct))) {
                  if (order.FieldName.Equals("LastName")) {
                     if (!add) {
                        if (order.Direction.Equals(OrderDirection.ASC)) {
                           q = q.OrderByKey(c => ((c.Person.LastName ?? "") == "" ? "zzzzzz" : c.Person.LastName), false);
                        }
                        else {
                           q = q.OrderByKey(c => ((c.Person.LastName ?? "") == "" ? "aaaaaaa" : c.Person.LastName), true);
                        }
                        add = true;
                     }
                  }
               }
               if (!order.Equals(default(OrderByStruct))) {
                  if (order.FieldName.Equals("ManagingAgent")) {
                     if (!add) {
                        if (order.Direction.Equals(OrderDirection.ASC)) {
                           // The key is the managing member's "First Last", with missing name
                           // parts treated as empty. Contacts without a MemberSiteId get the
                           // sentinel; for example, "Ann" with no last name sorts as "Ann ".
                           q = q.OrderByKey(c => (!c.MemberSiteId.HasValue ? "zzzzzz" : (c.MemberSite.Member.Person.FirstName ?? "") + " " + (c.MemberSite.Member.Person.LastName ?? "")), false);
                        }
                        else {
                           q = q.OrderByKey(c => (!c.MemberSiteId.HasValue ? "aaaaaaa" : (c.MemberSite.Member.Person.FirstName ?? "") + " " + (c.MemberSite.Member.Person.LastName ?? "")), true);
                        }
                        add = true;
                     }
                  }
               }
               if (!order.Equals(default(OrderByStruct))) {
                  if (order.FieldName.Equals("LastActivityType")) {
                     if (!add) {
                        if (order.Direction.Equals(OrderDirection.ASC)) {
                           // The key is the smallest ActivityType among the contact's activities,
                           // taken as a string. A contact with no activities gets the sentinel.
                           q = q.OrderByKey(c => c.ContactActivities.OrderBy(ca => ca.ActivityType).Select(ca => ca.ActivityType.ToString()).FirstOrDefault() ?? "zzzzzz", false);
                        }
                        else {
                           q = q.OrderByKey(c => c.ContactActivities.OrderBy(ca => ca.ActivityType).Select(ca => ca.ActivityType.ToString()).FirstOrDefault() ?? "aaaaaa", true);
                        }
                        add = true;
                     }
                  }
               }
               // Any field not claimed above, including a default entry, is handed to the generic
               // AddOrder.
               if (!add) {
                  q = q.AddOrder(order);
               }
            }
         }
         return q;
      }
   }
}
