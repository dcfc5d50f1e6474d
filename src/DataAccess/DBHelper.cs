using System;

using GarveRel.DataAccess.FastReflection;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    public static class DBHelper
    {
        /// <summary>
        /// The value by which objects are sorted on the column: the object's property of that
        /// name (SEMObjectTable.GetPropertyName), its text when it is not comparable, null when the
        /// object has no such property.
        /// </summary>
        public static object GetSortByPropertyValue(SEMObjectBase val, string colname)
        {
            if (val == null || string.IsNullOrEmpty(colname))
            {
                return null;
            }
            IPropertyAccessor accessor = ReflectionPropertyInfoCache.GetPropertyAccessor(val, SEMObjectTable.GetPropertyName(colname));
            if (accessor == null)
            {
                return null;
            }
            object value = accessor.GetValue(val);
            if (value == null || value is IComparable)
            {
                return value;
            }
            return value.ToString();
        }
    }
}
