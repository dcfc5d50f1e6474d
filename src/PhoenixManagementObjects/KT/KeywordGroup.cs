/*
 * Collects keywords into a group that is meant to hold at most 100 words, tagged with an attribute
 * type. AddWord adds without checking the limit, so a group stays at 100 only if the caller tests
 * IsFull first. IsFull and IsEmpty both read Words, so assigning null to Words makes them throw.
 */
using System.Collections.Generic;

namespace GarveRel.PhoenixManagementObjects.KT
{
    public class KeywordGroup
    {
        private const int MAX_WORD_COUNT = 100;

        private List<string> words;
        /// <summary>
        /// 获取或设置关键词列表
        /// </summary>
        public List<string> Words
        {
            get { return words; }
            set { words = value; }
        }

        /// <summary>
        /// 关键词对象属性
        /// </summary>
        public int AttributeType { get; set; }

        /// <summary>
        /// 判断是否满关键词组是否已满 
        /// </summary>
        public bool IsFull
        {
            get
            {
                // True only when the count equals 100 exactly.
                return Words.Count == MAX_WORD_COUNT;
            }
        }

        /// <summary>
        /// 判断是否满关键词组是否为空 
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return Words.Count == 0;
            }
        }

        /// <summary>
        /// 初始化一个新的KeywordGroup实例 
        /// </summary>
        public KeywordGroup()
        {
            // AttributeType stays at 0 with this constructor.
            words = new List<string>();
        }

        /// <summary>
        /// 初始化一个新的KeywordGroup实例
        /// </summary>
        /// <param name="attributeType">关键词组对象属性类型，可由SRConvert.TurnIntToKeywordQueryAttrType获取相对应的枚举</param>
        public KeywordGroup(int attributeType)
        {
            AttributeType = attributeType;
            words = new List<string>();
        }

        /// <summary>
        /// 添加一个关键字
        /// </summary>
        /// <param name="word">关键字</param>
        public void AddWord(string word)
        {
            words.Add(word);
        }
    }
}
