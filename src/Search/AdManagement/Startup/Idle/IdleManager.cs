using System;
using System.Threading;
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
            Thread thread = Thread.CurrentThread;
            EventHandler onIdle = null;
            onIdle = delegate(object idleSender, EventArgs idleArgs)
            {
                // Mono raises Application.Idle for every thread's message loop; the handler waits
                // for the posting thread's.
                if (Thread.CurrentThread != thread)
                {
                    return;
                }
                Application.Idle -= onIdle;
                handler(sender, e);
            };
            Application.Idle += onIdle;
        }
    }
}
