/*
 * Narrows an appointment query according to a list of named search criteria, matched by their key
 * value. Each recognised key adds a date-and-schedule filter with Where, so several criteria
 * combine with AND. Keys that are not recognised add nothing.
 */
using System.Collections.Generic;
using System.Linq;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    internal static class AppointmentExtenssions
    {
        /// <summary>
        /// A null list returns the query unchanged. Where is deferred, so nothing runs here and the
        /// caller still enumerates the result.
        /// </summary>
        public static IQueryable<T> AddAppointmentClause<T>(this IQueryable<T> queryable, List<Criteria> searchCriteria) where T : Appointment
        {
            var query = queryable;

            if (searchCriteria != null)
            {
                foreach (var criteria in searchCriteria)
                {
                    // The flag is reset for every criterion, so it only stops later branches
                    // within the same criterion.
                    var criteriaMatched = false;
                    //Current day appt are in Today view...
                    if (criteria.ObjectKey.QSValue.Equals("AllTodayScheduledAppointments") && !criteriaMatched)
                    {
                        // The window runs from today's midnight up to tomorrow's midnight, so any
                        // time of day matches. A null IsScheduled fails the true test.
                        query = query.Where(q => q.StartDate >= System.DateTime.Now.Date && q.StartDate < System.DateTime.Now.Date.AddDays(1) && q.IsScheduled == true);
                        criteriaMatched = true;
                    }

                    if (criteria.ObjectKey.QSValue.Equals("AllNext7DaysScheduledAppointments") && !criteriaMatched)
                    {
                        // The upper bound uses the current time rather than midnight, so at 14:00
                        // on day D the window closes at 14:00 on D+7.
                        query = query.Where(q => q.StartDate >= System.DateTime.Now.Date && q.StartDate <= System.DateTime.Now.AddDays(7) && q.IsScheduled == true);
                        criteriaMatched = true;
                    }

                    if (criteria.ObjectKey.QSValue.Equals("AllScheduledAppointments") && !criteriaMatched)
                    {
                        // A null IsScheduled counts as false here, so those appointments are
                        // excluded.
                        query = query.Where(q => q.StartDate >= System.DateTime.Now.Date && (q.IsScheduled ?? false) == true);
                        criteriaMatched = true;
                    }

                    if (criteria.ObjectKey.QSValue.Equals("AllPendingAppointments") && !criteriaMatched)
                    {
                        // A null IsScheduled counts as not scheduled, so such future appointments
                        // are treated as pending.
                        query = query.Where(q => q.StartDate >= System.DateTime.Now.Date && (q.IsScheduled ?? false) == false);
                        criteriaMatched = true;
                    }

                    if (criteria.ObjectKey.QSValue.Equals("AllPastAppointments") && !criteriaMatched)
                    {
                        // Only unscheduled appointments dated before today's midnight match.
                        query = query.Where(q => q.StartDate < System.DateTime.Now.Date && (q.IsScheduled ?? false) == false);
                        criteriaMatched = true;
                    }

                }
            }

            return query;
        }
    }
}
