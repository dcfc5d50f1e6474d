using System.Collections.Generic;
using System.Threading;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// Marks a set of objects for the cache filter: each call takes a new number, writes it into
    /// the CacheFilterNumber of every object given and returns it, so that a filter on
    /// CacheFilterNumber equal to that number (FilterManager.SetCacheFilter) shows exactly that set.
    /// </summary>
    public static class SEMObjectCacheFilterUtil
    {
        // 0 is the number of an object never marked, so numbers handed out start at 1.
        private static int lastNumber;

        public static int SetCacheFilterNumber(IEnumerable<SEMObjectBase> objects)
        {
            int number = Interlocked.Increment(ref lastNumber);
            if (objects != null)
            {
                foreach (SEMObjectBase obj in objects)
                {
                    if (obj != null)
                        obj.CacheFilterNumber = number;
                }
            }
            return number;
        }
    }
}
