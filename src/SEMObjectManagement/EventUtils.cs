using System;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// Raises events whose handler may be null (no subscriber).
    /// </summary>
    public static class EventUtils
    {
        /// <summary>
        /// Calls the handler with sender and args; nothing happens without a subscriber.
        /// </summary>
        public static void Fire<T>(EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            if (handler != null)
            {
                handler(sender, args);
            }
        }
    }
}
