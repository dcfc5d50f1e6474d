/*
 * Validates excluded-IP objects. The whole-object TryValidate passes deleted objects without
 * checks, checks Name only when the object sits under a BeidouAdGroup, and gathers any errors into
 * its out result. The per-property TryValidate does the actual checks. It first runs a text check
 * bounded by MaxLength, then a match against SEMObjectValidationUtility.IpRegex.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// BeidouExcludeIp合法性验证类
    /// </summary>
    /// <remarks>Validate BeidouExcludeIp.</remarks>
    public class BeidouExcludeIpSyntaxValidator : SEMObjectBaseValidator
    {
        /// <summary>
        /// IP地址文本最大长度限制常量
        /// </summary>
        public const int MaxLength = 40;
        /// <summary>
        /// BeidouExcludeIpSyntaxValidator 构造函数
        /// </summary>
        public BeidouExcludeIpSyntaxValidator() { }

        /// <summary>
        /// SEMObject合法性验证
        /// </summary>
        /// <param name="semComponent">待验证的semObject.</param>
        /// <param name="result">返回验证失败原因.</param>
        /// <returns>合法返回true，非法返回false</returns>
        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;

            BeidouExcludeIp beidou = semComponent as BeidouExcludeIp;
            // Objects marked as locally deleted pass without any checks, and result stays null.
            if (beidou.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }
            IEnumerable<SEMObjectValidationResult> tmpResult;
            List<SEMObjectValidationResult> resultList = new List<SEMObjectValidationResult>(50);

            // Without a BeidouAdGroup parent, no property is checked and the object passes.
            BeidouAdGroup parentAdGroup = beidou.Parent as BeidouAdGroup;
            if (parentAdGroup != null)
            {
                if (!TryValidate(beidou, "Name", beidou.Name, out tmpResult))
                {
                    resultList.AddRange(tmpResult);
                }
            }

            // On failure, result holds the collected errors; on success it stays null.
            if (resultList.Count > 0)
            {
                result = resultList;
                return false;
            }

            return true;
        }

        /// <summary>
        /// SEMObject属性合法性验证
        /// </summary>
        /// <param name="semComponent">待验证的semObject.</param>
        /// <param name="propertyName">待验证的semObject属性名称.</param>
        /// <param name="propertyValue">待验证的semObject属性值.</param>
        /// <param name="result">返回验证失败原因.</param>
        /// <returns>合法返回true，非法返回false</returns>
        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            BeidouExcludeIp beidou = semComponent as BeidouExcludeIp;
            // Any component that is not a BeidouExcludeIp is rejected with ArgumentException.
            if (beidou == null)
            {
                throw new ArgumentException();
            }
            result = null;
            // Property names other than 'Name' are not checked, so they leave result null and
            // return true.
            switch (propertyName)
            {
                case "Name":
                    // The text check runs with bounds 1 and MaxLength. The IP pattern is only
                    // tried when that check returns null, so each call reports either the text
                    // check's result or the single 'IP地址不合法' error, never both.
                    result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(beidou, propertyName, propertyValue, 1, MaxLength);
                    if (null == result)
                    {
                        if (!SEMObjectValidationUtility.IpRegex.Match(propertyValue as string).Success)
                        {
                            result = new SEMObjectValidationResult[] 
                            { 
                                new SEMObjectValidationError("IP地址不合法", semComponent, propertyName) 
                            };
                        }
                    }
                    break;
            }
            // Valid exactly when no result was produced.
            return null == result;
        }



    }
}
