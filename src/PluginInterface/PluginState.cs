namespace GarveRel.PluginInterface
{
    /// <summary>
    /// State of an installed plugin; stored as a byte in the plugin config.
    /// </summary>
    public enum PluginState : byte
    {
        Unknown = 0,
        Enabled = 1,
        Disabled = 2,
        ToBeInstalled = 3,
        ToBeUninstalled = 4,
    }
}
