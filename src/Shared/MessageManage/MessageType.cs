namespace GarveRel.Shared.MessageManage
{
    /// <summary>
    /// Kind of a message written to a progress or message view.
    /// </summary>
    public enum MessageType
    {
        Information,
    }
}
