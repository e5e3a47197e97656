namespace ralmeVio.Log
{
    /// <summary>
    /// The kind of change an action log entry records. Several spellings of one action are kept
    /// because the entities use all of them.
    /// </summary>
    public enum ActionType
    {
        Update,
        UPDATE,
        Insert,
        Delete,
        DELETE,
        EDIT,
        Modified,
        Change,
        Restore,
        Data,
        OnCreate,
        SYSTEM
    }
}
