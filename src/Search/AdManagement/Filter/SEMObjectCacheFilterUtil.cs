using System.Collections.Generic;
using System.Threading;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// Marks a set of objects for the cache filter (FilterManager.SetCacheFilter): the objects
    /// get a fresh CacheFilterNumber, and the filter then keeps the objects carrying that number.
    /// </summary>
    public static class SEMObjectCacheFilterUtil
    {
        // 0 is the number every object starts with, so numbers handed out start at 1.
        private static int s_lastNumber;

        /// <summary>
        /// Gives the objects a number no earlier call gave, and returns it.
        /// </summary>
        public static int SetCacheFilterNumber(IEnumerable<SEMObjectBase> semObjects)
        {
            int number = Interlocked.Increment(ref s_lastNumber);
            if (semObjects != null)
            {
                foreach (SEMObjectBase obj in semObjects)
                {
                    if (obj != null)
                    {
                        obj.CacheFilterNumber = number;
                    }
                }
            }
            return number;
        }
    }
}
