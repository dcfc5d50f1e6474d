using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// Wraps event handlers so that events raised on a worker thread run on the control's UI thread.
    /// The same wrapper is returned for the same control and handler, so a handler added with
    /// += can be taken off again with -=.
    /// </summary>
    public static class ControlEventExtensions
    {
        private static readonly ConditionalWeakTable<Control, Dictionary<Delegate, Delegate>> wrappers =
            new ConditionalWeakTable<Control, Dictionary<Delegate, Delegate>>();

        public static EventHandler<T> SafeEventHandler<T>(this Control control, EventHandler<T> handler) where T : EventArgs
        {
            return (EventHandler<T>)GetWrapper(control, handler, () => new EventHandler<T>((sender, e) => Run(control, handler, sender, e, () => handler(sender, e))));
        }

        public static EventHandler SafeEventHandler(this Control control, EventHandler handler)
        {
            return (EventHandler)GetWrapper(control, handler, () => new EventHandler((sender, e) => Run(control, handler, sender, e, () => handler(sender, e))));
        }

        private static Delegate GetWrapper(Control control, Delegate handler, Func<Delegate> create)
        {
            Dictionary<Delegate, Delegate> map = wrappers.GetOrCreateValue(control);
            lock (map)
            {
                Delegate wrapper;
                if (!map.TryGetValue(handler, out wrapper))
                {
                    wrapper = create();
                    map.Add(handler, wrapper);
                }
                return wrapper;
            }
        }

        private static void Run(Control control, Delegate handler, object sender, EventArgs e, Action invokeHere)
        {
            if (control.IsDisposed)
            {
                return;
            }
            if (control.InvokeRequired)
            {
                control.BeginInvoke(handler, sender, e);
            }
            else
            {
                invokeHere();
            }
        }
    }
}
