namespace GarveRel.PluginInterface
{
    /// <summary>
    /// What a plugin sees of the loader that loaded it: the way back to the editor.
    /// </summary>
    public abstract class PluginLoaderBase : PluginRemoteObjectBase
    {
        /// <summary>
        /// Sends a message to the editor and returns its answer.
        /// </summary>
        public abstract PluginResult CallEditor(PluginMessage message);
    }
}
