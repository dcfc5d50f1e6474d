using System;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// An event of the main window that the editor tells every loaded plugin about.
    /// </summary>
    [Serializable]
    public class PluginNotification
    {
    }
}
