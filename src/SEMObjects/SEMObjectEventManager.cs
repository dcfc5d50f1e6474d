/*
 * Static hook: OnClear runs every ClearEvent subscriber once, then unsubscribes them all, so
 * repeat calls do nothing.
 */
using System;

namespace GarveRel.SEMObjects
{
    public class SEMObjectEventManager
    {
        public static event Action ClearEvent;
        private SEMObjectEventManager()
        { }
        public static void OnClear()
        {
            if (ClearEvent != null)
            {
                ClearEvent();
                ClearEvent = null;
            }
        }
    }
}
