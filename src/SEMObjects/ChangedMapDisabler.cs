/*
 * Turns off change recording for the current thread inside a using block: the constructor begins a
 * ChangedMapManager update scope, and Dispose ends it.
 */
using System;

namespace GarveRel.SEMObjects
{
    /// <remarks>
    /// <code>
    ///		using (new ChangedMapDisabler())
    ///		{
    ///			// 此范围内当前线程的变动不会记入ChangedMap
    ///		}
    /// </code>
    /// </remarks>
    public sealed class ChangedMapDisabler : IDisposable
    {
        public ChangedMapDisabler()
        {
            ChangedMapManager.Manager.BeginUpdate();
        }

        void IDisposable.Dispose()
        {
            ChangedMapManager.Manager.EndUpdate();
        }
    }
}
