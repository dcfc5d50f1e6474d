using System;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Hands an event raised on any thread to a handler on the thread of a control: EventHandler
    /// is subscribed in the handler's place and calls it through the control (Invoke) when the
    /// event comes from another thread. Once the control is disposed the events are dropped.
    /// </summary>
    public class EventHandlerForControl<T> where T : EventArgs
    {
        private readonly Control control;
        private readonly EventHandler<T> handler;

        public EventHandlerForControl(Control control, EventHandler<T> handler)
        {
            this.control = control;
            this.handler = handler;
        }

        public void EventHandler(object sender, T e)
        {
            if (control.IsDisposed || control.Disposing)
            {
                return;
            }
            if (control.InvokeRequired)
            {
                control.Invoke(handler, sender, e);
            }
            else
            {
                handler(sender, e);
            }
        }
    }
}
