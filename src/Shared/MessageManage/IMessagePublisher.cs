namespace GarveRel.Shared.MessageManage
{
    /// <summary>
    /// Somewhere messages are reported to, e.g. a log file.
    /// </summary>
    public interface IMessagePublisher
    {
        void Report(object reporter, MessageType messageType, string message);
    }
}
