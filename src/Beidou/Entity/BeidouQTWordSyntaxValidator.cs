/*
 * Checks the name of a QT keyword before it is saved. Only keywords whose parent ad group targets
 * by query are checked. Their name must pass the shared Chinese-aware length check with bounds 1
 * and MaxLength, and then a character whitelist. The object-level TryValidate collects the errors
 * from the property-level one and returns true with a null result when there are none.
 */
namespace GarveRel.Beidou.Entity
{
    using System;
    using System.Collections.Generic;
    using GarveRel.SEMObjects;
    using System.Text.RegularExpressions;

    public class BeidouQTWordSyntaxValidator : SEMObjectBaseValidator
    {
        public const int MaxLength = 40;

        public BeidouQTWordSyntaxValidator()
        {
        }

        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;

            BeidouQTWord qtWord = semComponent as BeidouQTWord;
            if (qtWord.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }

            IEnumerable<SEMObjectValidationResult> componentResult;
            List<SEMObjectValidationResult> tmpResult = new List<SEMObjectValidationResult>(50);

            var parent = qtWord.Parent as BeidouAdGroup;
            // Keywords under a group with any other target type, or without a BeidouAdGroup
            // parent, are not checked at all, so any name passes.
            if (parent != null && parent.AdGroupTargetType == AdgroupTargetInfoType.Query)//如果是QT通配符不予校验
            {
                if (!this.TryValidate(qtWord, "Name", qtWord.Name, out componentResult))
                {
                    tmpResult.AddRange(componentResult);
                }
            }

            if (tmpResult.Count > 0)
            {
                result = tmpResult;
                return false;
            }

            return true;
        }

        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            BeidouQTWord qtWord = semComponent as BeidouQTWord;
            if (qtWord == null)
            {
                throw new ArgumentException();
            }

            result = null;
            switch (propertyName)
            {
                case "Name":
                    result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(
                      qtWord,
                      propertyName,
                      propertyValue,
                      1,
                      MaxLength);

                    if (result == null)
                    {
                        //添加QT标题强校验
                        Regex regex = new Regex(@"[^a-zA-Z0-9\.\+\#\/\ \-一-龥]");
                        // The negated class matches any character outside letters, digits, '.',
                        // '+', '#', '/', space, '-' and the CJK range 一 to 龥. For example, "c++
                        // 教程" passes and "a_b" fails on the underscore. The check runs only when
                        // the length check produced no error.
                        Match match = regex.Match(propertyValue.ToString());
                        if (match.Success)
                        {
                            result = new[] { new SEMObjectValidationError("关键词仅支持中文、大小写的英文字母、阿拉伯数字、空格、“－”、 “.”、“+”、“/”、“#”，您所添加的关键词不合法，请修改。", semComponent, propertyName) };
                        }
                    }
                    break;
            }

            return result == null;
        }
    }
}
