namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// Base of the search result models (SearchDetails); it adds no members of its own.
    /// </summary>
    public class SearchResults
    {
    }
}
