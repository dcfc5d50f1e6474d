/*
 * Null-checked event raising helpers: each overload invokes the handler only when it is not null,
 * so callers with no subscribers do nothing.
 */
using System;
using System.ComponentModel;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// 事件工具类
    /// </summary>
    public static class EventUtility
    {
        /// <summary>
        /// An extension method; the handler is read once into the parameter, so the null check and
        /// the call use the same delegate.
        /// </summary>
        public static void OnEvent<E>(this EventHandler<E> eventMethod, object sender, E e) where E : EventArgs
        {
            if (eventMethod != null)
            {
                eventMethod(sender, e);
            }
        }
        public static void OnEvent(EventHandler eventMethod, object sender, EventArgs e)
        {
            if (eventMethod != null)
            {
                eventMethod(sender, e);
            }
        }

        public static void OnEvent(CancelEventHandler eventMethod, object sender, CancelEventArgs e)
        {
            if (eventMethod != null)
            {
                eventMethod(sender, e);
            }
        }
    }
}
