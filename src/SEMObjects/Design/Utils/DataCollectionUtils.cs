using System.Collections.Generic;
using System.Linq;

namespace GarveRel.SEMObjects.Design.Utils
{
    /// <summary>
    /// Set operations of the bulk edit tools over the values of several objects (negative words,
    /// excluded IPs, regions): the values all of them share, the values each keeps besides, and
    /// whether an object's new values differ from its old ones.
    /// </summary>
    public static class DataCollectionUtils
    {
        /// <summary>
        /// Fills <paramref name="commonData"/> (empty, with the comparer to match by) with the
        /// values every collection holds. The intersection stops early once it is empty, so
        /// callers pass the shortest collections first.
        /// </summary>
        public static void GetCommonDataCollection<T>(this IEnumerable<IEnumerable<T>> dataCollections, HashSet<T> commonData)
        {
            bool first = true;
            foreach (IEnumerable<T> data in dataCollections)
            {
                if (first)
                {
                    commonData.UnionWith(data);
                    first = false;
                }
                else
                {
                    commonData.IntersectWith(data);
                }

                if (commonData.Count == 0)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// The values of <paramref name="data"/> that are not among the common ones, in their
        /// order; matching uses the comparer of <paramref name="commonData"/>.
        /// </summary>
        public static IEnumerable<T> GetRemainingDataCollection<T>(this IEnumerable<T> data, HashSet<T> commonData)
        {
            return data.Where(item => !commonData.Contains(item));
        }

        /// <summary>
        /// True when the new values are not the same set as the original ones; order does not
        /// count. A null list counts as empty.
        /// </summary>
        public static bool CheckModified<T>(this IEnumerable<T> originalData, IEnumerable<T> newData)
        {
            return CheckModified(originalData, newData, EqualityComparer<T>.Default);
        }

        /// <summary>
        /// As <see cref="CheckModified{T}(IEnumerable{T}, IEnumerable{T})"/>, matching the values
        /// by <paramref name="comparer"/>.
        /// </summary>
        public static bool CheckModified<T>(this IEnumerable<T> originalData, IEnumerable<T> newData, IEqualityComparer<T> comparer)
        {
            HashSet<T> original = new HashSet<T>(originalData ?? Enumerable.Empty<T>(), comparer);
            return !original.SetEquals(newData ?? Enumerable.Empty<T>());
        }
    }
}
