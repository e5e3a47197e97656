namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// Result row of the data context function dbo.UTILfn_GetAgentPerformance: per-agent figures
    /// of an office, in the columns of its per-agent sibling PerformanceResultsByAgent.
    /// </summary>
    public class AgentPerformanceResults : PerformanceResultsByAgent
    {
    }
}
