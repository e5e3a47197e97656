/*
 * Narrows and orders Listing queries, either from a list of Criteria or from an infix expression
 * string. Both paths give the street keys no filter of their own. Both route ContactablePersons to
 * the Participant predicate, which tests the data context's ParticipantIdsConcat for the listing
 * and site. The list path sends every other key to the generic AddClause. The string path leaves
 * them to QueryExtensions.Predicate and hands it a callback for the special keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    internal static class ListingExtenssions
    {
        /// <summary>
        /// Each criterion adds another Where. The street keys add nothing here: IQueryableListing
        /// searches the street in full text. The photo and tour keys filter as the facet counts
        /// of CountListingByCriteria do; ContactablePersons keeps the listings whose participants
        /// on the site include the value ("|12|").
        /// </summary>
        public static IQueryable<Listing> AddListingClause(this IQueryable<Listing> queryable, List<Criteria> searchCriteria, int siteId, Factory factory)
        {
            // A null or empty criteria list returns the query unchanged. Each matched criterion
            // adds a further Where, and successive Where calls must all hold.
            if (searchCriteria != null)
                foreach (var criteria in searchCriteria)
                    switch (criteria.ObjectKey.QSValue)
                    {
                        // Naming the street keys here keeps them out of the default branch, where
                        // AddClause would add a column filter for them.
                        case "StreetName": case "StreetAddress": break;
                        case "WithPhotos": queryable = queryable.Where(l => l.HowManyPictures > 0); break;
                        case "WithMorePhotos": case "MultiplePhotos": queryable = queryable.Where(l => l.HowManyPictures > 1); break;
                        case "WithVirtualTours": queryable = queryable.Where(l => l.HowManyVirtualTours > 0); break;
                        // Matching is by substring, so the delimiters in the value matter. For
                        // example, "|12|" occurs in "|5|12|" but not in "|112|", while a bare "12"
                        // occurs in both.
                        case "ContactablePersons": queryable = queryable.Where(Participant(Convert.ToString(criteria.Value), siteId, factory)); break;
                        // Every other key is filtered through its mapped DBObject with the
                        // criterion's operand and value.
                        default: queryable = queryable.AddClause(criteria.ObjectKey.DBObject, criteria.Operand, criteria.Value); break;
                    }
            return queryable;
        }

        public static IQueryable<Listing> AddListingCriteriaTree(this IQueryable<Listing> queryable, string infixString, bool keepValue, int siteId)
        {
            // When the infix string yields no predicate, the query is returned unfiltered.
            var predicate = Predicate(infixString, keepValue, siteId);
            return predicate == null ? queryable : queryable.Where(predicate);
        }

        public static IQueryable<Listing> AddListingOrder(this IQueryable<Listing> queryable, List<OrderByStruct> orderBy)
        {
            return queryable.AddOrder(orderBy);
        }

        /// <summary>
        /// Listings matching the expression come first; the order set before holds within each part.
        /// </summary>
        public static IQueryable<Listing> AddListingOrder(this IQueryable<Listing> queryable, string expression, bool keepValue = false, int siteId = 0)
        {
            var predicate = Predicate(expression, keepValue, siteId);
            // A bool ordered descending puts true before false, which is how matching rows come
            // first.
            return predicate == null ? queryable : queryable.OrderByDescending(predicate);
        }

        static Expression<Func<Listing, bool>> Predicate(string infix, bool keepValue, int siteId)
        {
            // The callback turns the street keys into an always-true term, which adds no
            // restriction when it is joined by AND. ContactablePersons gets the participant test
            // with a fresh Factory, and null is returned for any other key.
            return (Expression<Func<Listing, bool>>)QueryExtensions.Predicate(infix, typeof(Listing), keepValue, (key, value) =>
                key == "StreetName" || key == "StreetAddress" ? (Expression<Func<Listing, bool>>)(l => true)
                : key == "ContactablePersons" ? Participant(value, siteId, new Factory()) : null);
        }

        static Expression<Func<Listing, bool>> Participant(string value, int siteId, Factory factory)
        {
            // The factory is captured by the lambda, so ParticipantIdsConcat is called on its
            // FactoryContext with the listing's Id and siteId inside the query.
            return l => factory.FactoryContext.ParticipantIdsConcat(l.Id, siteId).Contains(value);
        }
    }
}
