namespace Common.Events
{
    /// <summary>
    /// Hands out one shared instance of each event type.
    /// </summary>
    public interface IEventAggregator
    {
        T GetEvent<T>() where T : EventBase, new();
    }
}
