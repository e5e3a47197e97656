using System;
using System.Collections.Generic;

namespace ralmeVio.Log.DAO
{
    /// <summary>
    /// Audit trail of an entity. A setter opens an entry with AddActionLog before its field changes
    /// and commits it with CommitActionLog afterwards; an entry never committed is dropped.
    /// AddLogsToCurrentTransaction hands the committed entries, stamped with the row key given to
    /// SetObjectId, to the current unit of work, which writes them at its next SubmitChanges or,
    /// handed over after the last one, when the unit of work ends (Factory.Dispose).
    /// </summary>
    public class ActionLogBase
    {
        private Dictionary<string, ActionLogEntry> openEntries;
        private List<ActionLogEntry> committedEntries;
        private object objectId;

        protected void AddActionLog(string name, object oldValue, object newValue, ActionType actionType = ActionType.Update)
        {
            if (openEntries == null)
            {
                openEntries = new Dictionary<string, ActionLogEntry>();
            }
            openEntries[name] = new ActionLogEntry { Action = actionType, Entity = GetType().Name, Property = name, OldValue = oldValue, NewValue = newValue };
        }

        protected void CommitActionLog(string name)
        {
            ActionLogEntry entry;
            if (openEntries == null || !openEntries.TryGetValue(name, out entry))
            {
                return;
            }
            openEntries.Remove(name);
            if (committedEntries == null)
            {
                committedEntries = new List<ActionLogEntry>();
            }
            committedEntries.Add(entry);
        }

        protected void SetObjectId(object id)
        {
            objectId = id;
        }

        /// <summary>
        /// This does not submit anything: the entries go out with the next SubmitChanges of the
        /// unit of work, or at its end. Entries still open are dropped.
        /// </summary>
        protected void AddLogsToCurrentTransaction()
        {
            if (committedEntries != null)
            {
                foreach (ActionLogEntry entry in committedEntries)
                {
                    entry.ObjectId = objectId;
                    ActionLogTransaction.Current.Add(entry);
                }
            }
            committedEntries = null;
            openEntries = null;
        }
    }
}
