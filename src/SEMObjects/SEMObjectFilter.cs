/*
 * Holds the settings for filtering objects (a textual condition, an order-by, a detail type, an
 * optional LINQ predicate and a performance flag). A static helper appends one SQL-style
 * comparison for a single column to a StringBuilder.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace GarveRel.SEMObjects
{
    public class SEMObjectFilter
    {
        /// <summary>
        /// Leaves OrderBy and SearchPredict null.
        /// </summary>
        public SEMObjectFilter(string filterCondition, SEMObjectDetailType objectDetailType)
            : this(filterCondition, null, objectDetailType)
        { }

        public SEMObjectFilter(string filterCondition, string orderBy, SEMObjectDetailType objectDetailType)
        {
            this.FilterCondition = filterCondition;
            this.ObjectDetailType = objectDetailType;
            this.OrderBy = orderBy;
        }

        public SEMObjectFilter(string filterCondition, string orderBy, SEMObjectDetailType objectDetailType, Expression<Func<SEMObjectBase, bool>> searchPredict)
        {
            this.FilterCondition = filterCondition;
            this.ObjectDetailType = objectDetailType;
            this.OrderBy = orderBy;
            this.SearchPredict = searchPredict;
        }

        public Expression<Func<SEMObjectBase, bool>> SearchPredict
        {
            get;
            set;
        }

        public string FilterCondition
        {
            get;
            set;
        }

        public string OrderBy
        {
            get;
            set;
        }

        /// <summary>
        /// No constructor sets this, so it stays false unless assigned.
        /// </summary>
        public bool IncludePerformance
        {
            get;
            set;
        }

        public SEMObjectDetailType ObjectDetailType
        {
            get;
            set;
        }

        public static void ParseFilterElement(StringBuilder sb, string name, FilterComparer filterComparer, object value)
        {
            // The value is encoded first; it must not be null because GetType is called on it
            // next.
            string strValue = XmlEncodingUtility.GetDBXml(value, false);
            // True for reference types such as string; value types such as int skip quoting and
            // wildcards.
            if (value.GetType().IsClass)
            {
                // Doubling single quotes keeps the text inside one literal; e.g. O'Neil becomes
                // O''Neil.
                strValue = strValue.Replace("'", "''");// 对于字符串类型的要加N,这样才可以使用非UNICODE字符
                // LeftLike matches values starting with the text ("abc%"), RightLike values ending
                // with it ("%abc"), MiddleLike values containing it ("%abc%").
                if (filterComparer == FilterComparer.LeftLike)
                {
                    strValue = strValue + '%';
                }
                else if (filterComparer == FilterComparer.RightLike)
                {
                    strValue = '%' + strValue;
                }
                else if (filterComparer == FilterComparer.MiddleLike)
                {
                    strValue = '%' + strValue + '%';
                }
                // Is, IsNot and In leave the text unquoted, so for In the value must already be a
                // ready list.
                if ((filterComparer != FilterComparer.Is) && (filterComparer != FilterComparer.IsNot) && (filterComparer != FilterComparer.In)) //Is IsNot跟null比较时不需要加大括号
                {
                    // For example "abc" with MiddleLike becomes N'%abc%'.
                    strValue = "N'" + strValue + '\'';
                }
            }
            // For example name Click, Bigger and 5 yields isnull([Click], 0)>5.
            sb.Append("isnull([").Append(name).Append("], 0)");//不然会出现ISNULL([OfflineImpression], 0) is not ''
            switch (filterComparer)
            {
                case FilterComparer.Bigger:
                    sb.Append(">");
                    break;
                case FilterComparer.BiggerEqual:
                    sb.Append(">=");
                    break;
                case FilterComparer.Equal:
                    sb.Append("=");
                    break;
                case FilterComparer.LeftLike:
                    sb.Append(" like ");
                    break;
                case FilterComparer.Less:
                    sb.Append("<");
                    break;
                case FilterComparer.LessEqual:
                    sb.Append("<=");
                    break;
                case FilterComparer.MiddleLike:
                    sb.Append(" like ");
                    break;
                case FilterComparer.NotEqual:
                    sb.Append("!=");
                    break;
                case FilterComparer.RightLike:
                    sb.Append(" like ");
                    break;
                case FilterComparer.Is:
                    sb.Append(" is ");
                    break;
                case FilterComparer.IsNot:
                    sb.Append(" is not ");
                    break;
                case FilterComparer.In:
                    sb.Append(" In ");
                    break;
                // An unlisted comparer appends no operator, so the value follows the column
                // directly.
                default:
                    break;
            }
            sb.Append(strValue);
        }
    }
}
