/*
 * One validation message attached to a property name. The name may list several properties
 * separated by commas, and the private helpers split it so callers can test membership or take the
 * first name. Example: PropertyName "Bid,Url" gives SimplePropertyName "Bid" and
 * ContainsPropertyName("Url") true, while a name without a comma is compared whole.
 */
using System;
using System.Linq;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// 单一属性校验错误结果
    /// </summary>
    public class SEMObjectPropertyErrorResult
    {
        public int ErrorIndex; //错误索引
        public string PropertyName; //属性名称
        public string ErrorMsg; //错误信息

        public ValidationResultType resultType;//错误类型

        public SEMObjectPropertyErrorResult(int errorIndex, string propertyName, string errorMsg, ValidationResultType resultType)
        {
            ErrorIndex = errorIndex;
            PropertyName = propertyName;
            ErrorMsg = errorMsg;
            this.resultType = resultType;
        }

        //是否存在某属性名称
        public bool ContainsPropertyName(string propertyName)
        {
            // Matching is exact and case-sensitive, and pieces are not trimmed. For "Bid, Url" the
            // second piece is " Url", so ContainsPropertyName("Url") is false.
            if (HasMultiProperty()) //多属性校验验证
            {
                return PropertyNames.Contains(propertyName);
            }
            
            return !string.IsNullOrEmpty(PropertyName) && PropertyName.Equals(propertyName);
        }

        //返回属性组中第一个属性名称
        public string SimplePropertyName
        {
            get
            {
                if (HasMultiProperty()) return PropertyNames[0];
                return PropertyName;
            }
        }

        //属性名称
        private string[] PropertyNames
        {
            get
            {
                if (HasMultiProperty())
                {
                    var propertyNames = PropertyName.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (propertyNames != null && propertyNames.Length > 0)
                    {
                        return propertyNames;
                    }
                }
                return new string[]{};
            }
        }

        //是否为多属性验证
        private bool HasMultiProperty()
        {
            // A single comma anywhere switches to list handling. A trailing comma such as "Bid,"
            // still splits to the one piece "Bid".
            return !string.IsNullOrEmpty(PropertyName) && PropertyName.Contains(',');
        }
    }
}
