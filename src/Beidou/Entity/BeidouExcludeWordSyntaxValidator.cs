/*
 * Checks the syntax of exclude keywords. The object-level TryValidate skips deleted words and
 * words without a parent ad group. For any other word it passes the name to the property-level
 * TryValidate and gathers the errors that come back. The property-level method checks only the
 * name: length first, through the shared text-field utility, then an allowed-character pattern.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using GarveRel.Beidou.Manager;

using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// Holds no fields of its own apart from the MaxLength constant, so one instance can validate
    /// any number of words.
    /// </summary>
    public class BeidouExcludeWordSyntaxValidator : SEMObjectBaseValidator
    {
        /// <summary>
        /// 最大字符数
        /// </summary>
        public const int MaxLength = 40;

        /// <summary>
        /// constructor
        /// </summary>
        public BeidouExcludeWordSyntaxValidator()
        {
        }

        /// <summary>
        /// 关键词语法校验
        /// </summary>
        /// <param name="semComponent"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;

            BeidouExcludeWord exEntity = semComponent as BeidouExcludeWord;

            IEnumerable<SEMObjectValidationResult> validationErrors;

            // Errors from the property checks collect here, and only the name check feeds this
            // list.
            List<SEMObjectValidationResult> validationResults = new List<SEMObjectValidationResult>(50);

            // Deleted words are never validated.
            if (exEntity.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }

            BeidouAdGroup parentAdGroup = exEntity.Parent as BeidouAdGroup;

            // A word with no parent ad group always passes.
            if (parentAdGroup != null)
            {
                // Uses the public property-level overload with the name's key, so a whole word and
                // a single edited name are held to the same rules.
                if (this.TryValidate(exEntity, nameof(BeidouExcludeWordProperty.Name), exEntity.Name, out validationErrors))
                {
                }
                else
                {
                    validationResults.AddRange(validationErrors);
                }
            }

            // On failure the collected list becomes the result. Result stays null for a valid
            // word, a deleted word or a word with no parent group.
            if (validationResults.Count > 0)
            {
                result = validationResults;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 关键词属性语法验证
        /// </summary>
        /// <param name="semComponent"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {            
            BeidouExcludeWord exEntity = semComponent as BeidouExcludeWord;
            if (exEntity == null)
            {
                // Rejects any component that is not an exclude word, including null.
                throw new ArgumentException();
            }

            result = null;

            switch (propertyName)
            {
                case nameof(BeidouExcludeWordProperty.Name):
                    {
                        // Length (1 to 40) is checked first; the character check runs only when it
                        // passes, so one error at most is reported.
                        result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(semComponent, propertyName, propertyValue, 1, MaxLength);

                        if(result == null)
                        {
                            ///每个关键词最长40个字符，1个汉字=2个字符，支持英、数、
                            ///空格、-. +/#以及中文。
                            Regex myReg = new Regex("[^a-zA-Z0-9\\.\\+\\#\\/\\ \\-一-龥]", RegexOptions.None);

                            // A match on any one character outside the allowed set makes the whole
                            // name invalid; for example "abc!" fails at '!'.
                            Match mc = myReg.Match(propertyValue.ToString());

                            if (mc.Success)
                            {
                                // Replaces the null result with a one-element array holding the
                                // character error.
                                result = new SEMObjectValidationResult[]
                                {
                                    new SEMObjectValidationError("关键词仅支持中文、大小写的英文字母、阿拉伯数字、空格、“－”、 “.”、“+”、“/”、“#”，您所添加的关键词不合法，请修改。", semComponent, propertyName) 
                                };
                            }
                        }
                    }
                    break;
            }

            // Property names other than the name are always valid.
            return result == null;
        }
    }
}
