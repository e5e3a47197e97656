/*
 * Logs one property change by adding and committing an entry, setting the object id from the old
 * value, then joining the current transaction.
 */
using ralmeVio.Log;

namespace ralmeVio.Data.Entities
{
    public class GenericActionLog : Log.DAO.ActionLogBase
    {
        internal void AddLog(string propertyName, object oldValue, object newValue, ActionType actionType)
        {
            base.AddActionLog(propertyName, oldValue, newValue, actionType);
            base.CommitActionLog(propertyName);
            base.SetObjectId(oldValue);
            base.AddLogsToCurrentTransaction();
        }
    }

}
