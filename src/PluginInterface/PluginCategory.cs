namespace GarveRel.PluginInterface
{
    /// <summary>
    /// Section of the plugin list a plugin belongs to; stored as a byte in the plugin config.
    /// </summary>
    public enum PluginCategory : byte
    {
        Material = 0,
    }
}
