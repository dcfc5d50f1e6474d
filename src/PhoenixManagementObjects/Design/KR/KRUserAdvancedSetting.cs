/*
 * Holds a user's advanced keyword suggestion settings: a flag for region-expanded keywords and a
 * list of negative words. Assigning NegativeWord runs the list through GetValidNegativeWord, so
 * the stored array is already trimmed and capped, and HasUserSetting reports whether either
 * setting is in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using ComConst = GarveRel.PhoenixManagementObjects;
using DefConst = GarveRel.PhoenixManagementObjects.Design;
using GarveRel.Shared.Util.Text;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// 用户高级设置项
    /// </summary>
    public class KRUserAdvancedSetting
    {
        /// <summary>
        /// 推词: 否定词数量上限10
        /// </summary>
        private const int MAX_NEGATIVE_KEYWORD_COUNT = 10;

        /// <summary>
        /// 推词: 否定词长度上限64
        /// </summary>
        private const int MAX_NEGATIVE_KEYWORD_LENGTH = 64;

        /// <summary>
        /// 新构造函数
        /// </summary>
        public KRUserAdvancedSetting()
        {
        }

        #region//属性
        /// <summary>
        /// True when region expansion is on or at least one negative word is non-blank.
        /// </summary>
        public bool HasUserSetting
        {
            get
            {
                return ShowRegionExtendKeyword || HasNegativeWord;
            }
        }
        /// <summary>
        /// 显示地域拓词？
        /// </summary>
        [DefaultValue(false)]
        public bool ShowRegionExtendKeyword { get; set; }

        public bool HasNegativeWord
        {
            get
            {
                if (null != NegativeWord)
                {
                    // Blank entries are counted out here because the setter keeps words that trim
                    // to an empty string.
                    if (0 < (NegativeWord.Where(item => (null != item && !string.IsNullOrEmpty(item.Trim()))).Count()))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private string[] negativeWord;
        /// <summary>
        /// 推词:否定词列表
        /// </summary>
        public string[] NegativeWord
        {
            get
            {
                return negativeWord;
            }
            set
            {
                // The getter returns the filtered copy, which may be shorter than what was
                // assigned, or null.
                negativeWord = GetValidNegativeWord(value);
            }
        }
        #endregion//end 属性

        /// <summary>
        /// 根据规则，构建有效的否定词列表
        /// 长度不超过64
        /// 数量不超过10
        /// </summary>
        /// <param name="words"></param>
        private string[] GetValidNegativeWord(string[] words)
        {
            if (null == words)
            {
                return null;
            }
            List<string> validWord = new List<string>();

            int count = 0;
            foreach (var item in words)
            {
                if (null == item)
                {
                    continue;
                }
                string tmp = item.Trim();
                // Only words that pass are counted, so an over-long word does not use up a slot:
                // with 12 words where the third is too long, words 1, 2 and 4 to 11 are kept.
                // Length is what StringUtil.GetStringLength_GB2312 reports for the trimmed word.
                if (MAX_NEGATIVE_KEYWORD_COUNT > count
                    && MAX_NEGATIVE_KEYWORD_LENGTH >= GarveRel.Shared.Util.Text.StringUtil.GetStringLength_GB2312(tmp))
                {
                    validWord.Add(tmp);
                    count++;
                }
            }

            // An input with no valid words is stored as null rather than an empty array.
            if (0 >= validWord.Count)
            {
                return null;
            }
            return validWord.ToArray();
        }
    }

}
