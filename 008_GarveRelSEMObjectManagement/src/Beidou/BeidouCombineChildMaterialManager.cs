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
        /// <summary>
        /// Default number of queue calls a buffer may take before it is flushed, whatever its size.
        /// </summary>
        public const int MaxGroupCount = 100;

        private Dictionary<SEMObjectDetailType, Dictionary<UploadType, List<SEMObjectBase>>> dicChildObjs;

        private Dictionary<SEMObjectDetailType, Dictionary<UploadType, int>> dicGroupCount;

        private static object syncObject = new object();

        private static BeidouCombineChildMaterialManager instance;

        /// <summary>
        /// 构造函数
        /// </summary>
        private BeidouCombineChildMaterialManager()
        {
            // Every detail type that can be queued needs an entry here and in dicGroupCount, or
            // the lookup in QueueObjectList throws. Logo and local images share the BeidouImage
            // entry.
            this.dicChildObjs = new Dictionary<SEMObjectDetailType, Dictionary<UploadType, List<SEMObjectBase>>>();
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouKeywordPackage, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouIdea, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouSixSideImage, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouKeyword, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouFrontImage, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouChain, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouForcusChain, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouImage, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouMobileAddress, this.GetEmptyDic());
            this.dicChildObjs.Add(SEMObjectDetailType.BeidouPhoneNumber, this.GetEmptyDic());

            this.dicGroupCount = new Dictionary<SEMObjectDetailType, Dictionary<UploadType, int>>();
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouKeywordPackage, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouIdea, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouSixSideImage, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouKeyword, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouFrontImage, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouChain, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouForcusChain, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouImage, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouMobileAddress, this.GetEmptyGroupCountDic());
            this.dicGroupCount.Add(SEMObjectDetailType.BeidouPhoneNumber, this.GetEmptyGroupCountDic());
        }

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
        /// Largest batch size per detail type. Unknown types return -1, which makes QueueObjectList
        /// flush on every call and gives GetUploadList a negative divisor.
        /// </summary>
        public int GetMaxNum(SEMObjectDetailType type)
        {
            switch (type)
            {
                case SEMObjectDetailType.BeidouKeywordPackage:
                    return 500;
                case SEMObjectDetailType.BeidouSixSideImage:
                    return 20;
                case SEMObjectDetailType.BeidouIdea:
                    return 20;
                case SEMObjectDetailType.BeidouKeyword:
                case SEMObjectDetailType.BeidouChain:
                case SEMObjectDetailType.BeidouFrontImage:
                case SEMObjectDetailType.BeidouForcusChain:
                case SEMObjectDetailType.BeidouLogoImage:
                case SEMObjectDetailType.BeidouLocalImage:
                case SEMObjectDetailType.BeidouImage:
                case SEMObjectDetailType.BeidouMobileAddress:
                case SEMObjectDetailType.BeidouPhoneNumber:
                    return 500;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Image types flush after 50 queue calls and other types after 100, so a trickle of small
        /// additions is still uploaded regularly.
        /// </summary>
        private int GetMaxGroupCount(SEMObjectDetailType type)
        {
            switch (type)
            {
                case SEMObjectDetailType.BeidouLogoImage:
                case SEMObjectDetailType.BeidouLocalImage:
                case SEMObjectDetailType.BeidouImage:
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
            // Clears buffers and counters in place so the dictionaries built in the constructor
            // stay valid.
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
            // Logo and local images are buffered together with ordinary images, because only
            // BeidouImage has a buffer.
            if (type == SEMObjectDetailType.BeidouLogoImage || type == SEMObjectDetailType.BeidouLocalImage)
            {
                type = SEMObjectDetailType.BeidouImage;
            }
      

            var dicOut = new Dictionary<UploadType, List<SEMObjectBase>>();
            // Only new items, or added items with no server ID yet, go to Add, and only NeedUpdate
            // items go to Update; items in other states are dropped. Delete buffers are never
            // filled here.
            List<SEMObjectBase> uploadItems = items.Where(x => x.LocalStatus == SEMObjectStatus.NeedAdd || x.LocalStatus == SEMObjectStatus.AddButNoId).ToList();
            List<SEMObjectBase> modifyItems = items.Where(x => x.LocalStatus == SEMObjectStatus.NeedUpdate).ToList();

            List<SEMObjectBase> outItems = null;

            if (uploadItems.Count > 0)
            {
                // The result holds an upload type only if that buffer was flushed by this call;
                // otherwise the items stay buffered for a later flush or GetAllRemainList.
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


        private List<SEMObjectBase> QueueObjectList(List<SEMObjectBase> items, SEMObjectDetailType type, UploadType uploadType)
        {
            var max = GetMaxNum(type);

            var tempLst = this.dicChildObjs[type][uploadType];
            tempLst.AddRange(items);

            List<SEMObjectBase> outItems;

            // Flush when the buffer reaches the size limit, for example when 20 ideas have
            // gathered against a limit of 20. The batch can go over the limit, because the whole
            // buffer is returned.
            if (tempLst.Count >= max)
            {
                outItems = tempLst.ToList();
                tempLst.Clear();

                this.dicGroupCount[type][uploadType] = 0;

                return outItems;
            }
            else if (++this.dicGroupCount[type][uploadType] >= this.GetMaxGroupCount(type))
            {
                outItems = tempLst.ToList();
                tempLst.Clear();

                this.dicGroupCount[type][uploadType] = 0;

                return outItems;
            }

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

            // These image types are returned as one group, with no size limit.
            if (type == SEMObjectDetailType.BeidouFrontImage ||
                type == SEMObjectDetailType.BeidouLocalImage ||
                type == SEMObjectDetailType.BeidouLogoImage)
            {
                groupedLst.Add(items.ToList());

                return groupedLst;
            }

            int max = GetMaxNum(type);

            //计算取得的条数
            int groupCount = items.Count / max;
            // Always makes items.Count / max + 1 groups, so when the count is an exact multiple
            // the last group is empty. For example, 40 ideas with max 20 give groups of 20, 20 and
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
            List<List<SEMObjectBase>> outList = new List<List<SEMObjectBase>>();

            // Returns the live buffer lists, not copies, so a later Reset or queue call changes
            // what the caller holds.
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
