using System;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Startup.Idle
{
    /// <summary>
    /// Runs an event handler once, the next time the UI thread's message loop is idle (after the
    /// pending messages such as painting and layout are handled).
    /// </summary>
    public static class IdleManager
    {
        public static void PostEventHandler(EventHandler handler)
        {
            PostEventHandler(handler, null, EventArgs.Empty);
        }

        public static void PostEventHandler(EventHandler handler, object sender, EventArgs e)
        {
            if (handler == null)
            {
                return;
            }
            EventHandler onIdle = null;
            onIdle = delegate(object idleSender, EventArgs idleArgs)
            {
                Application.Idle -= onIdle;
                handler(sender, e);
            };
            Application.Idle += onIdle;
        }
    }
}
