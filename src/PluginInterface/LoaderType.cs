namespace GarveRel.PluginInterface
{
    /// <summary>
    /// Where a loader's plugins come from: built into the editor, or installed (downloaded)
    /// plugins run in their own AppDomain.
    /// </summary>
    public enum LoaderType
    {
        Local,
        Remote,
    }
}
