/*
 * Builds object predicates for data filtering by reading a named property through
 * ReflectionPropertyInfoCache and comparing it with a filter value given as text. Each comparison
 * is a static method that takes the object, the property name and the filter value.
 * GenerateSimplePredicate and GenerateLocalStatePredicate pick one of these methods by
 * FilterComparer and return a lambda closed over the property name and value, which callers then
 * apply to each object. Text comparisons use the property's ToString. Numeric ones read the
 * property as a double and parse the filter text with double.Parse. Local-state ones parse the
 * filter text as an int bit mask and test it against the property's SEMObjectStates value.
 */
using System;

using GarveRel.SEMObjects;
using GarveRel.DataAccess.FastReflection;
using System.Text.RegularExpressions;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 封装常用的判断方法，主要用于数据筛选。
    /// </summary>
    public static class FilterPredicateUtility
    {
        #region - Public Methods -
        /// <summary>
        /// 判断对象中名称为propertyName的属性是否与filterValue相等。
        /// </summary>
        /// <param name="obj">指定对象。</param>
        /// <param name="propertyName">属性名称。</param>
        /// <param name="filterValue">属性期望值。</param>
        public static bool PredicateEqual(object obj, string propertyName, string filterValue)
        {
            // Every predicate returns false when the property cannot be read, so the Not variants
            // also reject objects without the property.
            object realValue;
            if (!ReflectionPropertyInfoCache.TryGetValue(obj, propertyName, out realValue))
            {
                return false;
            }

            // Comparison uses the value's ToString and ordinal, case-sensitive equality.
            return realValue.ToString().Equals(filterValue);
        }

        /// <summary>
        /// 判断对象中名称为Property Name的属性是否与filterValue不相等。
        /// </summary>
        /// <param name="obj">指定对象。</param>
        /// <param name="propertyName">属性名称。</param>
        /// <param name="filterValue">属性期望值。</param>
        public static bool PredicateNotEqual(object obj, string propertyName, string filterValue)
        {
            object realValue;
            if (!ReflectionPropertyInfoCache.TryGetValue(obj, propertyName, out realValue))
            {
                return false;
            }

            // Comparison is on text, so a property value of 5 and a filter of "5.0" differ and
            // this returns true even though the numbers are equal.
            return !realValue.ToString().Equals(filterValue);
        }

        /// <summary>
        /// 判断对象中名称为Property Name的属性是否大于filterValue。
        /// </summary>
        /// <param name="obj">指定对象。</param>
        /// <param name="propertyName">属性名称。</param>
        /// <param name="filterValue">属性期望值。</param>
        public static bool PredicateBigger(object obj, string propertyName, string filterValue)
        {
            // The filter text is parsed on each call; text that is not a number throws
            // FormatException during filtering, not at build time.
            double value = double.Parse(filterValue);

            double realValue;
            // The filter text is parsed before the property lookup, so bad filter text throws even
            // for objects that lack the property.
            if (!ReflectionPropertyInfoCache.TryGetDoubleValue(obj, propertyName, out realValue))
            {
                return false;
            }

            // Strict comparison: a property of 10 with filter "10" gives false here but true in
            // PredicateBiggerEqual.
            return realValue > value;
        }

        /// <summary>
        /// 判断对象中名称为Property Name的属性是否大于等于filterValue。
        /// </summary>
        /// <param name="obj">指定对象。</param>
        /// <param name="propertyName">属性名称。</param>
        /// <param name="filterValue">属性期望值。</param>
        public static bool PredicateBiggerEqual(object obj, string propertyName, string filterValue)
        {
            // double.Parse without a format provider uses the current culture, so a value such as
            // "1.5" may fail or be read differently where the comma is the decimal separator.
            double value = double.Parse(filterValue);

            double realValue;
            if (!ReflectionPropertyInfoCache.TryGetDoubleValue(obj, propertyName, out realValue))
            {
                return false;
            }

            return realValue >= value;
        }

        /// <summary>
        /// 判断对象中名称为Property Name的属性是否小于filterValue。
        /// </summary>
        /// <param name="obj">指定对象。</param>
        /// <param name="propertyName">属性名称。</param>
        /// <param name="filterValue">属性期望值。</param>
        public static bool PredicateLess(object obj, string propertyName, string filterValue)
        {
            double value = double.Parse(filterValue);

            double realValue;
            // The test is inverted compared with the methods above, but the outcome is the same:
            // an unreadable property falls through to false.
            if (ReflectionPropertyInfoCache.TryGetDoubleValue(obj, propertyName, out realValue))
            {
                return realValue < value;
            }

            return false;
        }

        /// <summary>
        /// 判断对象中名称为Property Name的属性是否小于等于filterValue。
        /// </summary>
        /// <param name="obj">指定对象。</param>
        /// <param name="propertyName">属性名称。</param>
        /// <param name="filterValue">属性期望值。</param>
        public static bool PredicateLessEqual(object obj, string propertyName, string filterValue)
        {
            double value = double.Parse(filterValue);

            double realValue;
            if (ReflectionPropertyInfoCache.TryGetDoubleValue(obj, propertyName, out realValue))
            {
                // Example: a property of 3.0 with filter "3" parses to 3 and gives true, whereas
                // PredicateLess gives false for the same pair.
                return realValue <= value;
            }

            return false;
        }

        /// <summary>
        /// 判断对象中名称为Property Name的属性是否包含filterValue前缀。
        /// </summary>
        /// <param name="obj">指定对象。</param>
        /// <param name="propertyName">属性名称。</param>
        /// <param name="filterValue">属性期望值前缀。</param>
        public static bool PredicateLeftLike(object obj, string propertyName, string filterValue)
        {
            object realValue;
            if (!ReflectionPropertyInfoCache.TryGetValue(obj, propertyName, out realValue))
            {
                return false;
            }

            // StartsWith with a string argument compares using the current culture, unlike
            // Contains in PredicateMiddleLike, which is ordinal. An empty filter value matches
            // every readable property here, in PredicateRightLike and in PredicateMiddleLike.
            return realValue.ToString().StartsWith(filterValue);
        }

        /// <summary>
        /// 判断对象中名称为Property Name的属性是否包含filterValue后缀。
        /// </summary>
        /// <param name="obj">指定对象。</param>
        /// <param name="propertyName">属性名称。</param>
        /// <param name="filterValue">属性期望值后缀。</param>
        public static bool PredicateRightLike(object obj, string propertyName, string filterValue)
        {
            object realValue;
            if (!ReflectionPropertyInfoCache.TryGetValue(obj, propertyName, out realValue))
            {
                return false;
            }

            // EndsWith with a string argument is also culture-sensitive, so results can differ
            // from an ordinal suffix check for some characters.
            return realValue.ToString().EndsWith(filterValue);
        }

        /// <summary>
        /// 判断对象中名称为Property Name的属性是否包含filterValue。
        /// </summary>
        /// <param name="obj">指定对象。</param>
        /// <param name="propertyName">属性名称。</param>
        /// <param name="filterValue">属性期望值。</param>
        public static bool PredicateMiddleLike(object obj, string propertyName, string filterValue)
        {
            object realValue;
            if (!ReflectionPropertyInfoCache.TryGetValue(obj, propertyName, out realValue))
            {
                return false;
            }

            return realValue.ToString().Contains(filterValue);
        }

        /// <summary>
        /// 判断对象中名称为Property Name的属性是否不包含filterValue。
        /// </summary>
        /// <param name="obj">指定对象。</param>
        /// <param name="propertyName">属性名称。</param>
        /// <param name="filterValue">属性期望值。</param>
        public static bool PredicateNotLike(object obj, string propertyName, string filterValue)
        {
            object realValue;
            if (!ReflectionPropertyInfoCache.TryGetValue(obj, propertyName, out realValue))
            {
                return false;
            }

            // With an empty filter value Contains is always true, so this predicate rejects every
            // object, including those whose property can be read.
            return !realValue.ToString().Contains(filterValue);
        }

        /// <summary>
        /// 判断对象中名称为Property Name的属性是否满足filterValue正则表达式。
        /// </summary>
        /// <param name="obj">指定对象。</param>
        /// <param name="propertyName">属性名称。</param>
        /// <param name="filterValue">正则表达式。</param>
        public static bool PredicateMatchRegex(object obj, string propertyName, string filterValue)
        {
            object realValue;
            if (!ReflectionPropertyInfoCache.TryGetValue(obj, propertyName, out realValue))
            {
                return false;
            }

            // The pattern is interpreted on each call; an invalid pattern throws ArgumentException
            // when the predicate runs.
            return Regex.IsMatch(realValue.ToString(), filterValue);
        }

        /// <summary>
        /// 判断对象中名称为Property Name的属性是否不满足filterValue正则表达式。
        /// </summary>
        /// <param name="obj">指定对象。</param>
        /// <param name="propertyName">属性名称。</param>
        /// <param name="filterValue">正则表达式。</param>
        public static bool PredicateNotMatchRegex(object obj, string propertyName, string filterValue)
        {
            object realValue;
            if (!ReflectionPropertyInfoCache.TryGetValue(obj, propertyName, out realValue))
            {
                return false;
            }

            // An unreadable property gives false here just as in PredicateMatchRegex, so the two
            // are not complements; an invalid pattern throws in both.
            return !Regex.IsMatch(realValue.ToString(), filterValue);
        }


        /// <summary>
        /// Maps a comparer to a predicate closed over the property name and value; unknown
        /// comparers throw ArgumentException.
        /// </summary>
        public static Predicate<object> GenerateSimplePredicate(FilterComparer comparer, string propertyName, string value)
        {
            // The switch runs when the predicate is built, so an unknown comparer fails at once.
            // Parse and regex errors surface only later, when the returned predicate is called on
            // an object.
            switch (comparer)
            {
                case FilterComparer.Equal:
                    return p => PredicateEqual(p, propertyName, value);
                case FilterComparer.NotEqual:
                    return p => PredicateNotEqual(p, propertyName, value);
                case FilterComparer.Bigger:
                    return p => PredicateBigger(p, propertyName, value);
                case FilterComparer.BiggerEqual:
                    return p => PredicateBiggerEqual(p, propertyName, value);
                case FilterComparer.Less:
                    return p => PredicateLess(p, propertyName, value);
                case FilterComparer.LessEqual:
                    return p => PredicateLessEqual(p, propertyName, value);
                case FilterComparer.LeftLike:
                    return p => PredicateLeftLike(p, propertyName, value);
                case FilterComparer.RightLike:
                    return p => PredicateRightLike(p, propertyName, value);
                case FilterComparer.MiddleLike:
                    return p => PredicateMiddleLike(p, propertyName, value);
                case FilterComparer.NotLike:
                    return p => PredicateNotLike(p, propertyName, value);
                case FilterComparer.REGEXP:
                    return p => PredicateMatchRegex(p, propertyName, value);
                case FilterComparer.NOTREGEXP:
                    return p => PredicateNotMatchRegex(p, propertyName, value);
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// 判断SEMObject的本地状态是否符合条件。
        /// </summary>
        public static bool PredicateLocalStateEqual(object obj, string propertyName, string filterValue)
        {
            // The filter text is an int bit mask, parsed before the lookup, so non-numeric text
            // throws FormatException for every object.
            int status = int.Parse(filterValue);
            SEMObjectStates property;
            // This overload reads the property typed as SEMObjectStates and returns false when it
            // cannot be read that way.
            if (ReflectionPropertyInfoCache.TryGetValue(obj, propertyName, out property))
            {
                int realState = (int)property;
                if (status != 0)
                {
                    // A non-zero mask matches when all of its bits are set. Example: mask 3 with
                    // state 7 gives 7 & 3 = 3, so true; with state 5 it gives 5 & 3 = 1, so false.
                    return (realState & status) == status;
                }
                else
                {
                    // A zero mask clears the bits in 960 from the state and requires all remaining
                    // bits to be zero. Example: state 64 gives 64 & ~960 = 0, so true; state 1
                    // gives 1, so false.
                    return (realState & ~960) == status;
                }
            }
            return false;
        }

        /// <summary>
        /// 判断SEMObject的本地状态是否符合条件。
        /// </summary>
        public static bool PredicateLocalStateNotEqual(object obj, string propertyName, string filterValue)
        {
            int status = int.Parse(filterValue);
            SEMObjectStates property;
            if (ReflectionPropertyInfoCache.TryGetValue(obj, propertyName, out property))
            {
                int realState = (int)property;
                if (status != 0)
                {
                    // Negates only the bit test; with mask 3, state 5 gives true and state 7 gives
                    // false.
                    return !((realState & status) == status);
                }
                else
                {
                    // Negates the zero-mask test, so any state with a bit set outside 960 gives
                    // true.
                    return !((realState & ~960) == status);
                }
            }
            // An unreadable property gives false here too, so NotEqual is not the exact complement
            // of PredicateLocalStateEqual.
            return false;
        }

        /// <summary>
        /// 按过滤条件生成新条件。
        /// </summary>
        public static Predicate<object> GenerateLocalStatePredicate(FilterComparer comparer, string propertyName, string value)
        {
            // Only Equal and NotEqual apply to local state; any other comparer throws
            // ArgumentException when the predicate is built.
            switch (comparer)
            {
                case FilterComparer.Equal:
                    return p => PredicateLocalStateEqual(p, propertyName, value);
                case FilterComparer.NotEqual:
                    return p => PredicateLocalStateNotEqual(p, propertyName, value);
                default:
                    throw new ArgumentException();
            }
        }
        #endregion
    }
}
