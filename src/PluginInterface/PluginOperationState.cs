namespace GarveRel.PluginInterface
{
    /// <summary>
    /// Whether a plugin operation can be run now; the editor disables the menu item otherwise.
    /// </summary>
    public enum PluginOperationState
    {
        Normal,
        Disabled,
    }
}
