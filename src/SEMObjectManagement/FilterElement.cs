/*
 * A serializable filter condition made of a property name, a value to compare against and a
 * comparer. The constructor goes through the property setters, so their checks also apply at
 * construction. The name setter keeps two forms of the name: the caller's original casing for the
 * table column and a lower-cased form for property matching.
 */
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    using System;

    [Serializable]
    public class FilterElement
    {
        private string propertyName;
        private object propertyValue;
        private FilterComparer filterComparer;

        public FilterElement(string propName, object propValue, FilterComparer comparer)
        {
            this.PropertyName = propName;
            this.PropertyValue = propValue;
            this.FilterComparer = comparer;
        }

        /// <summary>
        /// 筛选条件用表格的字段名
        /// </summary>
        public string ColumnName { get; private set; }

        /// <summary>
        /// 筛选用到的属性名
        /// </summary>
        public string PropertyName
        {
            get
            {
                return this.propertyName;
            }
            set
            {
                // A null name is rejected before either form of the name is stored.
                if (value == null)
                {
                    throw new ArgumentNullException("PropertyName cannot be null");
                }
                // ColumnName keeps the casing as given, while propertyName is lower-cased, so
                // "UserName" gives ColumnName "UserName" and PropertyName "username".
                this.ColumnName = value;
                this.propertyName = value.ToLower();
                // Because the check runs on the lower-cased value, "ID", "Id" and "id" are all
                // rejected as reserved.
                if (this.propertyName == "id")
                {
                    throw new ArgumentException("ID is reserved field");
                }
            }
        }
/// <summary>
/// 筛选用到的属性值
/// </summary>
        public object PropertyValue
        {
            get
            {
                return this.propertyValue;
            }
            set
            {
                // A null value is rejected, so a filter always has something to compare against.
                if (value == null)
                {
                    throw new ArgumentNullException("PropertyValue cannot be null");
                }
                this.propertyValue = value;
            }
        }
        /// <summary>
        /// 筛选用到的比较器
        /// </summary>
        public FilterComparer FilterComparer
        {
            get
            {
                return this.filterComparer;
            }
            // Unlike the name and value, the comparer is stored without a null check.
            set
            {
                this.filterComparer = value;
            }
        }
    }

}
