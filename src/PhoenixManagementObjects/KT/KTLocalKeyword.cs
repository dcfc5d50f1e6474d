/*
 * Local keyword entry that carries the word, its page view count, the date that count was last
 * refreshed and its part of speech. PV starts at -1, the refresh date at DateTime.MinValue and POS
 * at Unknown. A newly created keyword therefore reports that both its part of speech and its page
 * views need refreshing. KTLocalKeywordComparer orders keywords by their text.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.KT
{
    public class KTLocalKeyword : SEMLocalKeywordBase
    {
        public string Keyword
        {
            get { return this.keyword; }
            set
            {
                this.keyword = value;
            }
        }

        public int PV
        {
            get { return this.pv; }
            set { this.pv=value; }
        }

        public DateTime PVLastUpdateTime
        {
            get { return this.pvLastUpdateTime; }
            // Only the date is kept: a value at 18:30 on some day is stored as midnight of that
            // day. This keeps NeededRefreshPV counting whole calendar days.
            set { this.pvLastUpdateTime = new DateTime(value.Year,value.Month, value.Day); }
        }

        public GarveRel.PhoenixManagementObjects.KT.POS POS
        {
            get { return this.pos; }
            set { this.pos = value; }
        }

        private string keyword = string.Empty;
        private int pv = -1;
        private DateTime pvLastUpdateTime = DateTime.MinValue;
        private GarveRel.PhoenixManagementObjects.KT.POS pos = GarveRel.PhoenixManagementObjects.KT.POS.Unknown;

        public KTLocalKeyword()
        {}

        #region 派生属性
        public override string Name
        {
            get
            {
                return this.keyword;
            }
            set
            {
                // A null or empty name is ignored and the current keyword stays, whereas the
                // Keyword setter accepts any value.
                if (!string.IsNullOrEmpty(value))
                {
                    this.keyword = value;
                }
            }
        }
        public override long ParentID
        {
            get
            {
                return this.parentID;
            }
            set
            {
                this.parentID = value;
            }
        }

        public KTSecondCategory ParentSecondCategory
        {
            get
            {
                // Returns null when the parent is not a KTSecondCategory.
                return this.parent as KTSecondCategory;
            }
            set
            {
                this.parent = value;
            }
        }
        public string POSDisplayText
        {
            get
            {
                return this.POS.GetPOSText();
            }
        }
        //检查是否需要更新词性
        public bool NeededRefreshPOS
        {
            get
            {
                return this.POS == GarveRel.PhoenixManagementObjects.KT.POS.Unknown;
            }
        }
        //检查是否需要更新点击量
        public bool NeededRefreshPV
        {
            get
            {
                DateTime now = DateTime.Now;
                DateTime today = new DateTime(now.Year, now.Month, now.Day);
                // Both dates are at midnight, so age.Days counts calendar days. Last updated
                // yesterday gives 1 and true; updated today gives 0 and false; a date in the
                // future gives a negative value and false.
                TimeSpan age = today.Subtract(this.PVLastUpdateTime);
                return age.Days >= 1;
            }
        } 
        #endregion
        
    }

    //关键词比较器
    public class KTLocalKeywordComparer : IComparer<KTLocalKeyword>
    {
        /// <summary>
        /// Uses string.CompareTo, which compares by the current culture. A null x or a null
        /// x.Keyword throws NullReferenceException.
        /// </summary>
        public int Compare(KTLocalKeyword x, KTLocalKeyword y)
        {
            return x.Keyword.CompareTo(y.Keyword);
        }
    }
}
