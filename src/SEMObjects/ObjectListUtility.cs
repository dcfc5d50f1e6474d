/*
 * Static helpers over arrays and sequences, with no shared state. One reads a detail type from a
 * sequence, one joins an array into separator-delimited text, and two compare arrays, either
 * position by position or by membership. XmlEncodingUtility uses the join to flatten string arrays
 * with its '\a' splitter.
 */
namespace GarveRel.SEMObjects
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public static class ObjectListUtility
    {
        /// <summary>
        /// Walks the whole sequence and keeps only the last element. The result is that element's
        /// ObjectDetailType, or Unknown when the list is null or empty, or when its last item is
        /// null.
        /// </summary>
        public static SEMObjectDetailType EnsureObjectListAreSameType(IEnumerable<SEMObjectBase> list)
        {
            SEMObjectBase first = null;
            if (list == null)
            {
                return SEMObjectDetailType.Unknown;
            }
            foreach (SEMObjectBase item in list)
            {
                first = item;
            }
            if (first == null)
            {
                return SEMObjectDetailType.Unknown;
            }
            return first.ObjectDetailType;
        }

        /// <summary>
        /// Null or empty input returns null, not an empty string. A null element throws when its
        /// ToString is called.
        /// </summary>
        public static string ConvertListToString<T>(T[] items, char seperator)
        {
            if ((items == null) || (items.Length == 0))
            {
                return null;
            }
            StringBuilder builder = new StringBuilder(0x80);
            for (int i = 0; i < items.Length; i++)
            {
                builder.Append(items[i].ToString()).Append(seperator);
            }
            // Drops the separator added after the last item, so {1,2,3} with ',' gives "1,2,3".
            builder.Length -= 1;
            return builder.ToString();
        }

        /// <summary>
        /// Two null arrays are equal, while one null against one non-null is not. Otherwise the
        /// lengths must match and each pair at the same index must compare equal under
        /// string.Compare with the given case rule.
        /// </summary>
        public static bool CompareStringArrayWithOrder(string[] arrA, string[] arrB, bool ignoreCase)
        {
            if (((arrA == null) && (arrB != null)) || ((arrA != null) && (arrB == null)))
            {
                return false;
            }
            if ((arrA == null) && (arrB == null))
            {
                return true;
            }
            if (arrA.Length != arrB.Length)
            {
                return false;
            }
            for (int i = 0; i < arrA.Length; i++)
            {
                if (string.Compare(arrA[i], arrB[i], ignoreCase) != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Passes when the lengths match and every element of arrA occurs somewhere in arrB under
        /// default equality. Counts of repeats are not compared, so {1,1,2} against {1,2,2} returns
        /// true.
        /// </summary>
        public static bool CompareArrayWithOutOrder<T>(T[] arrA, T[] arrB)
        {
            if (((arrA == null) && (arrB != null)) || ((arrA != null) && (arrB == null)))
            {
                return false;
            }
            if ((arrA == null) && (arrB == null))
            {
                return true;
            }
            if (arrA.Length != arrB.Length)
            {
                return false;
            }
            for (int i = 0; i < arrA.Length; i++)
            {
                if (!arrB.Contains<T>(arrA[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
