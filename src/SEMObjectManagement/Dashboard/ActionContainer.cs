using System;
using System.Collections.Generic;

namespace GarveRel.SEMObjectManagement.Dashboard
{
    /// <summary>
    /// Holds the actions a download run shares with its jobs (progress, strategy, ...), one of
    /// each type.
    /// </summary>
    public class ActionContainer
    {
        private readonly Dictionary<Type, object> actions = new Dictionary<Type, object>();

        /// <summary>
        /// Adds the action, replacing one of the same type.
        /// </summary>
        public void AddAction(object action)
        {
            lock (actions)
            {
                actions[action.GetType()] = action;
            }
        }

        /// <summary>
        /// The action of type T, or null when none was added.
        /// </summary>
        public T GetAction<T>() where T : class
        {
            lock (actions)
            {
                object action;
                return actions.TryGetValue(typeof(T), out action) ? (T)action : null;
            }
        }
    }
}
