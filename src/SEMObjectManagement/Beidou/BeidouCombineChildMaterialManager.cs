/*
 * Buffers Beidou child objects by detail type and by upload type in one process-wide instance, and
 * hands them back in batches. OnWorkItemQueued sorts incoming items by LocalStatus into the Add or
 * Update buffer through QueueObjectList. QueueObjectList returns the whole buffer once it reaches
 * the size limit from GetMaxNum, or after the number of queue calls set by GetMaxGroupCount.
 * Whatever never flushed is collected with GetAllRemainList, and Reset empties every buffer and
 * counter. GetUploadList works only on the list passed to it, cutting it into chunks of the size
 * limit, and touches no buffer.
 */
using System.Collections.Generic;
using System.Linq;

using GarveRel.SEMObjects;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GarveRel.LocationManagement;
using GarveRel.Shared;
using GarveRel.SEMObjectManagement.Beidou;

namespace GarveRel.SEMObjectManagement.Beidou
{
    public class BeidouCombineChildMaterialManager
    {
        public const int MaxGroupCount = 100;

        /// <summary>
        /// Buffers keyed by detail type, then by upload type. The lists are created once with the
        /// singleton and are only cleared in place, never replaced, so list references handed out
        /// by GetAllRemainList stay tied to them.
        /// </summary>
        private Dictionary<SEMObjectDetailType, Dictionary<UploadType, List<SEMObjectBase>>> dicChildObjs;

        /// <summary>
        /// For each buffer, the number of QueueObjectList calls since its last flush. It is set
        /// back to 0 on every flush and by Reset.
        /// </summary>
        private Dictionary<SEMObjectDetailType, Dictionary<UploadType, int>> dicGroupCount;

        private static object syncObject = new object();

        private static BeidouCombineChildMaterialManager instance;

        /// <summary>
        /// 构造函数
        /// </summary>
        private BeidouCombineChildMaterialManager()
        {
            // Every detail type that can be queued needs an entry here and in dicGroupCount, or
            // the lookup in QueueObjectList throws. Interests and interest tabs share the
            // BeidouExcludeInterest entry.
            this.dicChildObjs = new Dictionary<SEMObjectDetailType, Dictionary<UploadType, List<SEMObjectBase>>>();
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouExcludeWord, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouWordAd, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouImageAd, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouQTWord, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouTrade, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouSiteAdd, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouExcludeSite, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouExcludeInterest, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouExcludeIp, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouExcludePeople, this.GetEmptyDic());

            this.dicGroupCount = new Dictionary<SEMObjectDetailType, Dictionary<UploadType, int>>();
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouExcludeWord, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouWordAd, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouImageAd, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouQTWord, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouTrade, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouSiteAdd, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouExcludeSite, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouExcludeInterest, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouExcludeIp, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouExcludePeople, this.GetEmptyGroupCountDic());
        }

        /// <summary>
        /// Each call builds new lists, so no two detail types share a buffer.
        /// </summary>
        private Dictionary<UploadType, List<SEMObjectBase>> GetEmptyDic()
        {
            return new Dictionary<UploadType, List<SEMObjectBase>>
                            {
                                {UploadType.Add, new List<SEMObjectBase>()},
                                {UploadType.Update, new List<SEMObjectBase>()},
                                {UploadType.Delete, new List<SEMObjectBase>()},
                            };
        }

        private Dictionary<UploadType, int> GetEmptyGroupCountDic()
        {
            return new Dictionary<UploadType, int>
                            {
                                {UploadType.Add, 0},
                                {UploadType.Update, 0},
                                {UploadType.Delete, 0},
                            };
        }

        /// <summary>
        /// Double-checked locking creates the instance once. The lock covers only creation; the
        /// methods below take no lock.
        /// </summary>
        public static BeidouCombineChildMaterialManager Manager
        {
            get
            {
                if (instance == null)
                {
                    lock (syncObject)
                    {
                        if (instance == null)
                        {
                            instance = new BeidouCombineChildMaterialManager();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Batch size limit per detail type: 20 for word and image ads, 500 for the other listed
        /// types, and -1 for any type not listed.
        /// </summary>
        public int GetMaxNum(SEMObjectDetailType type)
        {
            switch (type)
            {
                case SEMObjectDetailType.BeidouExcludeWord:
                    return 500;
                case SEMObjectDetailType.BeidouImageAd:
                    return 20;
                case SEMObjectDetailType.BeidouWordAd:
                    return 20;
                case SEMObjectDetailType.BeidouQTWord:
                case SEMObjectDetailType.BeidouSiteAdd:
                case SEMObjectDetailType.BeidouTrade:
                case SEMObjectDetailType.BeidouExcludeSite:
                case SEMObjectDetailType.BeidouInterestTab:
                case SEMObjectDetailType.BeidouInterest:
                case SEMObjectDetailType.BeidouExcludeInterest:
                case SEMObjectDetailType.BeidouExcludeIp:
                case SEMObjectDetailType.BeidouExcludePeople:
                    return 500;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Interest types flush after 50 queue calls and other types after 100, so a trickle of small
        /// additions is still uploaded regularly.
        /// </summary>
        private int GetMaxGroupCount(SEMObjectDetailType type)
        {
            switch (type)
            {
                case SEMObjectDetailType.BeidouInterestTab:
                case SEMObjectDetailType.BeidouInterest:
                case SEMObjectDetailType.BeidouExcludeInterest:
                    return 50;
                default:
                    return MaxGroupCount;
            }
        }

        /// <summary>
        /// 初始化上传数据
        /// </summary>
        /// <remarks></remarks>
        public void Reset()
        {
            // Lists and counters are cleared in place; the dictionaries and their keys stay as
            // built in the constructor.
            foreach (var dic in this.dicChildObjs.Values)
            {
                foreach (var lst in dic.Values)
                {
                    lst.Clear();
                }
            }

            foreach (var dic in this.dicGroupCount.Values)
            {
                dic[UploadType.Add] = 0;
                dic[UploadType.Update] = 0;
                dic[UploadType.Delete] = 0;
            }
        }

        /// <summary>
        /// 添加一条队列
        /// </summary>
        /// <remarks></remarks>
        public Dictionary<UploadType, List<SEMObjectBase>> OnWorkItemQueued(List<SEMObjectBase> items, SEMObjectDetailType type)
        {
            // Interests and interest tabs are buffered together with exclude interests, because
            // only BeidouExcludeInterest has a buffer (they are sent in one list).
            if (type == SEMObjectDetailType.BeidouInterestTab || type == SEMObjectDetailType.BeidouInterest)
            {
                type = SEMObjectDetailType.BeidouExcludeInterest;
            }
      

            var dicOut = new Dictionary<UploadType, List<SEMObjectBase>>();
            // NeedAdd and AddButNoId both go to the Add buffer and NeedUpdate to the Update
            // buffer. Items with any other status are dropped here and never buffered.
            List<SEMObjectBase> uploadItems = items.Where(x => x.LocalStatus == SEMObjectStatus.NeedAdd || x.LocalStatus == SEMObjectStatus.AddButNoId).ToList();
            List<SEMObjectBase> modifyItems = items.Where(x => x.LocalStatus == SEMObjectStatus.NeedUpdate).ToList();

            List<SEMObjectBase> outItems = null;

            // A key appears in dicOut only when its buffer flushed on this call, so an empty
            // result means every item is still buffered.
            if (uploadItems.Count > 0)
            {
                outItems = QueueObjectList(uploadItems, type, UploadType.Add);
                if (outItems != null && outItems.Count > 0)
                {
                    dicOut.Add(UploadType.Add, outItems);
                }
            }

            if (modifyItems.Count > 0)
            {
                outItems = QueueObjectList(modifyItems, type, UploadType.Update);
                if (outItems != null && outItems.Count > 0)
                {
                    dicOut.Add(UploadType.Update, outItems);
                }
            }

            return dicOut;
        }


        /// <summary>
        /// Appends items to the buffer for type and uploadType, and returns a copy of the whole
        /// buffer when a flush happens, otherwise null.
        /// </summary>
        private List<SEMObjectBase> QueueObjectList(List<SEMObjectBase> items, SEMObjectDetailType type, UploadType uploadType)
        {
            var max = GetMaxNum(type);

            var buffer = this.dicChildObjs[type][uploadType];
            buffer.AddRange(items);

            List<SEMObjectBase> outItems;

            // Flush when the buffer reaches the size limit, for example when 20 word ads have
            // gathered against a limit of 20. The batch can go over the limit, because the whole
            // buffer is returned.
            if (buffer.Count >= max)
            {
                // The copy is taken before Clear, so the returned batch survives the buffer being
                // emptied.
                outItems = buffer.ToList();
                buffer.Clear();

                this.dicGroupCount[type][uploadType] = 0;

                return outItems;
            }
            else if (++this.dicGroupCount[type][uploadType] >= this.GetMaxGroupCount(type))
            {
                outItems = buffer.ToList();
                buffer.Clear();

                this.dicGroupCount[type][uploadType] = 0;

                return outItems;
            }

            // Null means nothing flushed; the items wait in the buffer for a later flush or for
            // GetAllRemainList.
            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="items"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<List<SEMObjectBase>> GetUploadList(List<SEMObjectBase> items, SEMObjectDetailType type)
        {
            List<List<SEMObjectBase>> groupedLst = new List<List<SEMObjectBase>>();

            // Trades and interests are returned as one group, with no size limit.
            if (type == SEMObjectDetailType.BeidouTrade ||
                type == SEMObjectDetailType.BeidouInterest ||
                type == SEMObjectDetailType.BeidouInterestTab)
            {
                groupedLst.Add(items.ToList());

                return groupedLst;
            }

            // For a count that is not an exact multiple, 45 word ads with max 20 give groupCount 2
            // and groups of 20, 20 and 5.
            int max = GetMaxNum(type);

            //计算取得的条数
            int groupCount = items.Count / max;
            // Always makes items.Count / max + 1 groups, so when the count is an exact multiple
            // the last group is empty. For example, 40 word ads with max 20 give groups of 20, 20 and
            // 0.
            for (int i = 0; i < groupCount + 1; i++)
            {
                groupedLst.Add(items.Skip(i * max).Take(max).ToList());
            }

            return groupedLst;
        }

        /// <summary>
        /// 取得剩余的数据
        /// </summary>
        /// <returns></returns>
        public List<List<SEMObjectBase>> GetAllRemainList()
        {
            // Returns the buffer lists themselves, not copies, without their detail or upload
            // type. Because Reset clears those same lists in place, read the result before calling
            // Reset.
            List<List<SEMObjectBase>> outList = new List<List<SEMObjectBase>>();

            foreach (var dic in this.dicChildObjs.Values)
            {
                foreach (var lstItems in dic.Values)
                {
                    if (lstItems.Count > 0)
                    {
                        outList.Add(lstItems);
                    }
                }
            }

            return outList;
        }
    }
}
