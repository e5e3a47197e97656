using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web;

namespace ralmeVio.Log.DAO
{
    /// <summary>One change of one property of one row.</summary>
    public class ActionLogEntry
    {
        public ActionType Action { get; set; }
        public string Entity { get; set; }
        public object ObjectId { get; set; }
        public string Property { get; set; }
        public object OldValue { get; set; }
        public object NewValue { get; set; }

        public override string ToString()
        {
            return string.Format("ActionLog {0} {1} {2} {3}: '{4}' -> '{5}'", Action, Entity, ObjectId, Property, OldValue, NewValue);
        }
    }

    /// <summary>
    /// The unit of work of the action logs: one per web request, else one per thread, like the
    /// data context they belong to. No log table is mapped in the data context, so Write sends the
    /// entries to System.Diagnostics.Trace, one line each: after each SubmitChanges and at the end of
    /// the unit of work (Factory.Dispose). A SubmitChanges that throws clears them.
    /// </summary>
    public class ActionLogTransaction
    {
        private const string ItemsKey = "ralmeVio.Log.DAO.ActionLogTransaction";
        [ThreadStatic]
        private static ActionLogTransaction threadTransaction;
        private readonly List<ActionLogEntry> entries = new List<ActionLogEntry>();

        public static ActionLogTransaction Current
        {
            get
            {
                HttpContext http = HttpContext.Current;
                ActionLogTransaction current = http != null ? (ActionLogTransaction)http.Items[ItemsKey] : threadTransaction;
                if (current == null)
                {
                    current = new ActionLogTransaction();
                    if (http != null) http.Items[ItemsKey] = current; else threadTransaction = current;
                }
                return current;
            }
        }

        public void Add(ActionLogEntry entry)
        {
            entries.Add(entry);
        }

        public void Write()
        {
            foreach (ActionLogEntry entry in entries)
            {
                Trace.WriteLine(entry.ToString());
            }
            entries.Clear();
        }

        public void Clear()
        {
            entries.Clear();
        }
    }
}
