using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace GarveRel.DataAccess.FastReflection
{
    /// <summary>
    /// Caches one accessor per (type, property name), so filters that read the same property
    /// of many objects resolve it once.
    /// </summary>
    public static class ReflectionPropertyInfoCache
    {
        private static readonly Dictionary<Type, Dictionary<string, PropertyAccessor>> cache =
            new Dictionary<Type, Dictionary<string, PropertyAccessor>>();

        /// <summary>
        /// The accessor of the public instance property named propertyName of the object's
        /// runtime type, or null when the type has no such property.
        /// </summary>
        public static IPropertyAccessor GetPropertyAccessor(object obj, string propertyName)
        {
            if (obj == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }
            return GetAccessor(obj.GetType(), propertyName);
        }

        /// <summary>
        /// Reads the property. False when the object is null, has no readable property of
        /// that name, or the value is null or not a T.
        /// </summary>
        public static bool TryGetValue<T>(object obj, string propertyName, out T value)
        {
            value = default(T);
            object raw;
            if (!TryGetRawValue(obj, propertyName, out raw) || !(raw is T))
            {
                return false;
            }
            value = (T)raw;
            return true;
        }

        /// <summary>
        /// Reads the property as a double. False when it cannot be read, is null or is not a
        /// number.
        /// </summary>
        public static bool TryGetDoubleValue(object obj, string propertyName, out double value)
        {
            value = 0;
            object raw;
            if (!TryGetRawValue(obj, propertyName, out raw))
            {
                return false;
            }
            if (raw is IConvertible && !(raw is string) && !(raw is bool) && !(raw is DateTime) && !(raw is char))
            {
                value = Convert.ToDouble(raw, CultureInfo.InvariantCulture);
                return true;
            }
            return raw is string && double.TryParse((string)raw, NumberStyles.Any, CultureInfo.InvariantCulture, out value);
        }

        private static bool TryGetRawValue(object obj, string propertyName, out object value)
        {
            value = null;
            PropertyAccessor accessor = obj == null ? null : GetAccessor(obj.GetType(), propertyName);
            if (accessor == null || !accessor.CanRead)
            {
                return false;
            }
            value = accessor.GetValue(obj);
            return value != null;
        }

        private static PropertyAccessor GetAccessor(Type type, string propertyName)
        {
            lock (cache)
            {
                Dictionary<string, PropertyAccessor> properties;
                if (!cache.TryGetValue(type, out properties))
                {
                    properties = new Dictionary<string, PropertyAccessor>();
                    cache.Add(type, properties);
                }

                PropertyAccessor accessor;
                if (!properties.TryGetValue(propertyName, out accessor))
                {
                    PropertyInfo info = FindProperty(type, propertyName);
                    accessor = info == null ? null : new PropertyAccessor(info);
                    // A missing property is remembered as null, so it is not looked up again.
                    properties.Add(propertyName, accessor);
                }
                return accessor;
            }
        }

        /// <summary>
        /// The property of that name, else the one whose name differs only in case (the cache
        /// filter names CacheFilterNumber in lower case).
        /// </summary>
        private static PropertyInfo FindProperty(Type type, string propertyName)
        {
            return FindProperty(type, propertyName, BindingFlags.Default) ?? FindProperty(type, propertyName, BindingFlags.IgnoreCase);
        }

        private static PropertyInfo FindProperty(Type type, string propertyName, BindingFlags nameMatch)
        {
            // A derived class may hide a base property with "new"; the most derived one wins.
            for (Type t = type; t != null; t = t.BaseType)
            {
                PropertyInfo info = t.GetProperty(propertyName,
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | nameMatch);
                if (info != null && info.GetIndexParameters().Length == 0)
                {
                    return info;
                }
            }
            return null;
        }
    }
}
