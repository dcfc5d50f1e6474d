using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GarveRel.Shared.Extension
{
    /// <summary>
    /// Extension methods on collections: whether one holds anything, and whether two hold the same
    /// values (used to tell whether an edited cell changes an object's list property).
    /// </summary>
    public static class CollectionExtension
    {
        /// <summary>
        /// True when the collection is null or has no item.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        /// <summary>
        /// Number of items in the collection; 0 when it is null.
        /// </summary>
        public static int GetCount<T>(this IEnumerable<T> source)
        {
            return source == null ? 0 : source.Count();
        }

        /// <summary>
        /// True when both hold the same values in the same order. Null and empty count as the same
        /// (no value). Items are equal when Equals says so, else when they are of one type and all
        /// their public properties are equal in the same way (e.g. the schedule items of the
        /// online service's proxies, which do not override Equals).
        /// </summary>
        public static bool DeepEquals<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            if (first.IsNullOrEmpty())
            {
                return second.IsNullOrEmpty();
            }
            if (second.IsNullOrEmpty())
            {
                return false;
            }
            return SequenceEquals(first, second);
        }

        private static bool SequenceEquals(IEnumerable first, IEnumerable second)
        {
            IEnumerator left = first.GetEnumerator();
            IEnumerator right = second.GetEnumerator();
            while (true)
            {
                bool hasLeft = left.MoveNext();
                bool hasRight = right.MoveNext();
                if (hasLeft != hasRight)
                {
                    return false;
                }
                if (!hasLeft)
                {
                    return true;
                }
                if (!ValueEquals(left.Current, right.Current))
                {
                    return false;
                }
            }
        }

        private static bool ValueEquals(object first, object second)
        {
            if (ReferenceEquals(first, second))
            {
                return true;
            }
            if (first == null || second == null)
            {
                return false;
            }
            if (first.Equals(second))
            {
                return true;
            }
            Type type = first.GetType();
            if (type != second.GetType() || type.IsPrimitive || type.IsEnum || first is string)
            {
                return false;
            }
            IEnumerable firstItems = first as IEnumerable;
            if (firstItems != null)
            {
                return SequenceEquals(firstItems, (IEnumerable)second);
            }
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            if (properties.Length == 0)
            {
                return false;
            }
            foreach (PropertyInfo property in properties)
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                if (!ValueEquals(property.GetValue(first, null), property.GetValue(second, null)))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
