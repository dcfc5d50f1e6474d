/*
 * Holds the word-selection filter of a keyword research request and turns it into one comparison
 * string. The MatchType, NegativeWord, CompeteLow, CompeteHigh and MaxNum setters clamp or replace
 * out-of-range input, while the other setters store values as given. Most values have a paired
 * Specified flag that starts false and is set independently of its value. GetHashString reads
 * every value through its property in a fixed order and joins the parts without separators.
 * KRUserQuery appends this string after the seed's string and bases Equals and GetHashCode on the
 * result, so a value left out of GetHashString does not affect query equality.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace GarveRel.PhoenixManagementObjects.KR
{
    /// <summary>
    /// 选词条件类
    /// </summary>
    public class KRUserSeedFilter
    {
        /// <summary>
        /// Filter for keyword research. Each value with a Specified flag starts as not specified;
        /// the flags are kept alongside the values in the hash string.
        /// </summary>
        private const int MAX_NEGATIVE_WORD_COUNT = 10;
        /// <summary>
        /// Applies to each negative word separately and is measured in GBK bytes.
        /// </summary>
        private const int MAX_NEGATIVE_WORD_CHAR_BYTES = 64;

        private MatchType matchType;
        /// <summary>
        /// Each Specified flag is stored as given and never changes when its value is set, so
        /// setting PvLow leaves PvLowSpecified false unless the caller sets it too.
        /// </summary>
        private bool matchTypeSpecified;
        private string[] negativeWord;
        private long pvLow;
        private bool pvLowSpecified;
        private long pvHigh;
        private bool pvHighSpecified;
        private long competeLow;
        private bool competeLowSpecified;
        private long competeHigh;
        private bool competeHighSpecified;
        private int[] searchRegion;
        private bool regionExtend;
        private bool regionExtendSpecified;
        private int maxNum;
        private bool maxNumSpecified;
        private bool hotMonth;
        private bool hotMonthSpecified;
        private int monthFilter;
        private bool monthFilterSpecified;
        private bool removeDuplicate;
        private bool removeDuplicateSpecified;
        /// <summary>
        /// Stored as given; within this class it is read only by GetHashString.
        /// </summary>
        private long[] duplicateUIds;

        /// <summary>
        /// Defaults: precise match, page views from 1, competition 0 to 100, up to 300 results, and
        /// a single search region.
        /// </summary>
        internal KRUserSeedFilter()
        {
            // 初始化默认值  
            matchType = MatchType.PreciseMatch;
            negativeWord = null;
            pvLow = 1;
            // The default upper bound is int.MaxValue (2147483647), not long.MaxValue, although
            // the property accepts any long.
            pvHigh = int.MaxValue;
            competeLow = 0;
            competeHigh = 100;
            searchRegion = new int[] { 9999999 };
            regionExtend = true;
            // The constructor assigns fields directly, so none of the setters' clamping runs here;
            // any new default must already lie within the range its setter enforces.
            maxNum = 300;
            hotMonth = false;
            monthFilter = 0;
            removeDuplicate = false;
            duplicateUIds = null;

            // With every flag false, a freshly built filter reports all of its defaults as
            // unspecified, and those false flags are still written into the hash string.
            matchTypeSpecified = false;
            pvLowSpecified = false;
            pvHighSpecified = false;
            competeLowSpecified = false;
            competeHighSpecified = false;
            regionExtendSpecified = false;
            maxNumSpecified = false;
            hotMonthSpecified = false;
            monthFilterSpecified = false;
            removeDuplicateSpecified = false;
        }

        public MatchType MatchType
        {
            get { return matchType; }
            set
            {
                // Undefined enum values fall back to PreciseMatch instead of throwing.
                if (!Enum.IsDefined(typeof(MatchType), value))
                {
                    // For example, (MatchType)99 is stored as PreciseMatch, and the caller is not
                    // told.
                    matchType = MatchType.PreciseMatch;
                    return;
                }
                matchType = value;
            }
        }

        public bool MatchTypeSpecified
        {
            get { return matchTypeSpecified; }
            set { matchTypeSpecified = value; }
        }

        /// <summary>
        /// Keeps at most the first 10 words. A word over 64 bytes in GBK becomes a null entry, so
        /// the array length stays the same. Setting null throws.
        /// </summary>
        public string[] NegativeWord
        {
            get { return negativeWord; }
            set
            {
                // A fresh array is built, so later changes to the caller's array do not reach this
                // filter; for example, 12 input words keep words 0 to 9 and drop the last two.
                int iLength = Math.Min(value.Length, MAX_NEGATIVE_WORD_COUNT);
                negativeWord = new string[iLength];
                //调整为字节长度
                for (int i = 0; i < iLength; i++)
                {
                    // The limit counts GBK bytes, not characters; a Chinese character is 2 bytes,
                    // so 32 of them just fit.
                    if (Encoding.GetEncoding("GBK").GetByteCount(value[i]) <= MAX_NEGATIVE_WORD_CHAR_BYTES)
                    {
                        negativeWord[i] = value[i];
                    }
                    else
                    {
                        // The null keeps the word's position in the array, and GetHashString
                        // appends nothing for it; a null element in the input throws from
                        // GetByteCount before this point is reached.
                        negativeWord[i] = null;
                    }
                }
            }
        }

        public long PvLow
        {
            get { return pvLow; }
            set { pvLow = value; }
        }

        public bool PvLowSpecified
        {
            get { return pvLowSpecified; }
            set { pvLowSpecified = value; }
        }

        public long PvHigh
        {
            get { return pvHigh; }
            set { pvHigh = value; }
        }

        public bool PvHighSpecified
        {
            get { return pvHighSpecified; }
            set { pvHighSpecified = value; }
        }

        /// <summary>
        /// Clamped to 0..100; for example 150 is stored as 100.
        /// </summary>
        public long CompeteLow
        {
            get { return competeLow; }
            set
            {
                // For example, -5 is stored as 0 and 150 as 100; setting this never changes
                // CompeteHigh.
                if (value < 0)
                {
                    competeLow = 0;
                    return;
                }
                if (value > 100)
                {
                    competeLow = 100;
                    return;
                }
                competeLow = value;
            }
        }

        public bool CompeteLowSpecified
        {
            get { return competeLowSpecified; }
            set { competeLowSpecified = value; }
        }

        /// <summary>
        /// Clamped to 0..100 on its own; nothing keeps it above CompeteLow.
        /// </summary>
        public long CompeteHigh
        {
            get { return competeHigh; }
            set
            {
                if (value < 0)
                {
                    competeHigh = 0;
                    return;
                }
                if (value > 100)
                {
                    competeHigh = 100;
                    return;
                }
                competeHigh = value;
            }
        }

        public bool CompeteHighSpecified
        {
            get { return competeHighSpecified; }
            set { competeHighSpecified = value; }
        }

        public int[] SearchRegion
        {
            get { return searchRegion; }
            set { searchRegion = value; }
        }

        public bool RegionExtend
        {
            get { return regionExtend; }
            set { regionExtend = value; }
        }

        public bool RegionExtendSpecified
        {
            get { return regionExtendSpecified; }
            set { regionExtendSpecified = value; }
        }

        /// <summary>
        /// Clamped to 50..500; the default 300 is within range.
        /// </summary>
        public int MaxNum
        {
            get { return maxNum; }
            set
            {
                // For example, 20 is stored as 50 and 600 as 500.
                if (value < 50)
                {
                    maxNum = 50;
                    return;
                }
                if (value > 500)
                {
                    maxNum = 500;
                    return;
                }
                maxNum = value;
            }
        }

        public bool MaxNumSpecified
        {
            get { return maxNumSpecified; }
            set { maxNumSpecified = value; }
        }

        public bool HotMonth
        {
            get { return hotMonth; }
            set { hotMonth = value; }
        }

        public bool HotMonthSpecified
        {
            get { return hotMonthSpecified; }
            set { hotMonthSpecified = value; }
        }

        public int MonthFilter
        {
            get { return monthFilter; }
            set { monthFilter = value; }
        }

        public bool MonthFilterSpecified
        {
            get { return monthFilterSpecified; }
            set { monthFilterSpecified = value; }
        }

        public bool RemoveDuplicate
        {
            get { return removeDuplicate; }
            set { removeDuplicate = value; }
        }

        public bool RemoveDuplicateSpecified
        {
            get { return removeDuplicateSpecified; }
            set { removeDuplicateSpecified = value; }
        }

        public long[] DuplicateUIds
        {
            get { return duplicateUIds; }
            set { duplicateUIds = value; }
        }

        /// <summary>
        /// 将该对象的所有属性连成唯一性的字符串(属性的顺序不能颠倒）
        /// </summary>
        /// <returns></returns>
        public string GetHashString()
        {
            StringBuilder hashString = new StringBuilder(1024);

            // Booleans append as "True" or "False" and the match type appends its enum member
            // name, so the default start is "FalsePreciseMatch"; renaming an enum member changes
            // every hash string that contains it.
            hashString.Append(this.MatchTypeSpecified.ToString())
                .Append(this.MatchType.ToString());

            // Null and empty arrays both append nothing and so give the same string. Words are
            // joined without separators, so ["ab","c"] and ["a","bc"] both append "abc", and null
            // entries add nothing.
            if (NegativeWord != null && NegativeWord.Length > 0)
            {
                foreach (string s in NegativeWord)
                {
                    hashString.Append(s);
                }
            }

            // The remaining scalar pairs follow the same order of flag first, then value, so a
            // flag difference alone is enough to make two filters unequal.
            hashString.Append(this.PvLowSpecified.ToString())
                .Append(this.PvLow.ToString());
            hashString.Append(this.PvHighSpecified.ToString())
                .Append(PvHigh.ToString());
            hashString.Append(this.CompeteLowSpecified.ToString())
                .Append(this.CompeteLow.ToString());
            hashString.Append(this.CompeteHighSpecified.ToString())
                .Append(this.CompeteHigh.ToString());

            // Region codes are also joined without separators: {1,23} and {12,3} both append
            // "123", and a null array looks the same as an empty one.
            if (this.SearchRegion != null && this.SearchRegion.Length > 0)
            {
                foreach (int i in this.SearchRegion)
                {
                    hashString.Append(i.ToString());
                }
            }

            // Put RegionExtend after the region list because GetHashString is order-sensitive, and
            // reordering these appends changes every hash string.
            hashString.Append(this.RegionExtendSpecified.ToString())
                .Append(this.RegionExtend.ToString());
            hashString.Append(this.MaxNumSpecified.ToString())
                .Append(this.MaxNum.ToString());
            hashString.Append(this.HotMonthSpecified.ToString())
                .Append(this.HotMonth.ToString());
            hashString.Append(this.MonthFilterSpecified.ToString())
                .Append(this.MonthFilter.ToString());
            hashString.Append(this.RemoveDuplicateSpecified.ToString())
                .Append(this.RemoveDuplicate.ToString());

            // A null list and an empty list give the same text.
            if (this.DuplicateUIds != null && this.DuplicateUIds.Length > 0)
            {
                foreach (long uid in this.DuplicateUIds)
                {
                    // Each id is cut to int before appending, so ids that differ only above 32
                    // bits give the same text.
                    int truncatedId = (int)uid;
                    hashString.Append(truncatedId.ToString());
                }
            }

            // Only string equality matters to KRUserQuery, so two filters whose parts join to the
            // same text count as equal even if their fields differ.
            return hashString.ToString();
        }
    }
}
