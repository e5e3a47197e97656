namespace ralmeVio.DataCore
{
    /// <summary>An entity whose row key is Id; Factory finds entities by it.</summary>
    public interface IIdentifier<T>
    {
        T Id { get; }
    }
}
