using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace GarveRel.Shared
{
    /// <summary>
    /// Wraps an event handler of a control so that events raised on a worker thread run on the
    /// control's UI thread, and not at all once the control is disposed. The same handler of the
    /// same control always gets the same wrapper, so "-= control.SafeEventHandler(h)" detaches
    /// what "+=" attached.
    /// </summary>
    public static class SafeEventHandlerExtensions
    {
        private static readonly ConditionalWeakTable<Control, Dictionary<Delegate, Delegate>> wrappers =
            new ConditionalWeakTable<Control, Dictionary<Delegate, Delegate>>();

        public static EventHandler<T> SafeEventHandler<T>(this Control control, EventHandler<T> handler) where T : EventArgs
        {
            return (EventHandler<T>)GetWrapper(control, handler,
                () => new EventHandler<T>((sender, e) => Run(control, () => handler(sender, e))));
        }

        public static EventHandler SafeEventHandler(this Control control, EventHandler handler)
        {
            return (EventHandler)GetWrapper(control, handler,
                () => new EventHandler((sender, e) => Run(control, () => handler(sender, e))));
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
                    map[handler] = wrapper;
                }
                return wrapper;
            }
        }

        private static void Run(Control control, Action action)
        {
            if (control.IsDisposed)
            {
                return;
            }
            if (control.InvokeRequired)
            {
                control.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
