/*
 * Loads two trade trees once, from tab-separated resources embedded in the assembly, when the
 * single shared instance is first created. It then hands out one of the trees depending on a
 * caller-supplied delegate. The first resource fills both trees with the same trade objects. The
 * second resource adds entries to the whitelist tree only and records their IDs as mobile-only.
 * StaticTradeDict and StaticTradeList call IsMobileList on every access, so a caller can set that
 * delegate after getting Instance. SaveAllTrade writes trades out in the same line layout that the
 * loader reads.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using GarveRel.Beidou.Entity;
using GarveRel.Shared;

#endregion

namespace GarveRel.Beidou.Manager
{
    public class BeidouTradeEngine
    {
        /// <summary>
        ///     用来判断是否是在移动的白名单内
        /// </summary>
        public Func<bool> IsMobileList;

        /// <summary>
        /// Manifest resource name of the all-user list; each line holds an ID, a name and an
        /// optional parent ID, separated by tabs.
        /// </summary>
        private static string allUserTradeListPath = "GarveRel.Beidou.Manager.AllUserTradeList.zhCN.txt";
        private static BeidouTradeEngine instance = null;

        // 非白名单树
        private List<BeidouStaticTrade> notWhiteListUserStaticTradeList;

        // 白名单树
        private List<BeidouStaticTrade> whiteListUserStaticTradeList;
        /// <summary>
        /// Lock taken only while Instance creates the engine.
        /// </summary>
        private static object synObject = new object();
        private static string whiteListUserTradeListPath = "GarveRel.Beidou.Manager.WhiteListUserTradeList.zhCN.txt";

        /// <summary>
        /// All collections are created before LoadTradeTree runs, because it clears and fills them;
        /// a failed load leaves them partly filled, not null.
        /// </summary>
        private BeidouTradeEngine()
        {
            notWhiteListUserStaticTradeDic = new Dictionary<long, BeidouStaticTrade>();
            notWhiteListUserStaticTradeList = new List<BeidouStaticTrade>();
            whiteListUserStaticTradeDic = new Dictionary<long, BeidouStaticTrade>();
            whiteListUserStaticTradeList = new List<BeidouStaticTrade>();

            baiduOwnTradeIDs = new HashSet<long>();
            mobileOnlyTradeIDs = new HashSet<long>();
            LoadTradeTree();
        }

        public static BeidouTradeEngine Instance
        {
            get
            {
                // Double-checked creation: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both passed the outer test from
                // building two engines.
                if (instance == null)
                {
                    lock (synObject)
                    {
                        if (instance == null)
                        {
                            instance = new BeidouTradeEngine();
                        }
                    }
                }
                return instance;
            }
        }

        private void LoadTradeTree()
        {
            try
            {
                // Lines with fewer than two tab-separated fields are skipped, lines with exactly
                // two make a root, and lines with three or more take the third field as the parent
                // ID.
                int min = 2;

                Assembly assem = Assembly.GetExecutingAssembly();

                notWhiteListUserStaticTradeList.Clear();
                whiteListUserStaticTradeList.Clear();

                notWhiteListUserStaticTradeDic.Clear();
                whiteListUserStaticTradeDic.Clear();

                using (StreamReader sr = new StreamReader(assem.GetManifestResourceStream(allUserTradeListPath)))
                {
                    string line = null;

                    while ((line = sr.ReadLine()) != null)
                    {
                        if (!string.IsNullOrEmpty(line))
                        {
                            string[] lines = line.Split(defaultDelimiter);
                            if (lines != null && lines.Length >= min)
                            {
                                var trade = new BeidouStaticTrade {ID = int.Parse(lines[0]), Name = lines[1]};

                                if (lines.Length > min)
                                {
                                    // The parent must appear on an earlier line, since the
                                    // dictionary lookup throws KeyNotFoundException otherwise.
                                    // That exception, like a non-numeric field in int.Parse or a
                                    // repeated ID in Dictionary.Add, ends the whole load in the
                                    // catch below and keeps everything read so far.
                                    trade.ParentTrade = notWhiteListUserStaticTradeDic[int.Parse(lines[2])];
                                }
                                else
                                {
                                    trade.ParentID = null;
                                }
                                // The same object goes into both trees, so a change to an all-user
                                // trade shows in either tree.
                                notWhiteListUserStaticTradeList.Add(trade);
                                whiteListUserStaticTradeList.Add(trade);

                                notWhiteListUserStaticTradeDic.Add(trade.ID, trade);
                                whiteListUserStaticTradeDic.Add(trade.ID, trade);
                            }
                        }
                    }
                }

                using (StreamReader sr = new StreamReader(assem.GetManifestResourceStream(whiteListUserTradeListPath)))
                {
                    string line = null;

                    while ((line = sr.ReadLine()) != null)
                    {
                        if (!string.IsNullOrEmpty(line))
                        {
                            string[] lines = line.Split(defaultDelimiter);
                            if (lines != null && lines.Length >= min)
                            {
                                var trade = new BeidouStaticTrade {ID = int.Parse(lines[0]), Name = lines[1]};

                                // Only IDs from this second file become mobile-only; all-user IDs
                                // are never added to this set.
                                mobileOnlyTradeIDs.Add(trade.ID);

                                if (lines.Length > min)
                                {
                                    // Parents are looked up in the whitelist dictionary, so a
                                    // whitelist-only trade can hang under an all-user trade or
                                    // under an earlier whitelist-only line.
                                    trade.ParentTrade = whiteListUserStaticTradeDic[int.Parse(lines[2])];
                                }
                                else
                                {
                                    trade.ParentID = null;
                                }

                                whiteListUserStaticTradeList.Add(trade);
                                whiteListUserStaticTradeDic.Add(trade.ID, trade);
                            }
                        }
                    }
                }

                // Fixed ID set read by the own-trade query below; it is filled after both files,
                // so an exception during loading leaves it empty.
                baiduOwnTradeIDs.Add(260);
                baiduOwnTradeIDs.Add(281);
                baiduOwnTradeIDs.Add(282);
                baiduOwnTradeIDs.Add(283);
                baiduOwnTradeIDs.Add(284);
                baiduOwnTradeIDs.Add(285);
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
            }
        }

        public bool IsBaiduOwnTrade(long id)
        {
            return baiduOwnTradeIDs.Contains(id);
        }

        public bool IsMobileOnlyTrade(long id)
        {
            return mobileOnlyTradeIDs.Contains(id);
        }

        /// <summary>
        /// Returns false when no delegate is set, otherwise whatever the delegate returns at this
        /// call.
        /// </summary>
        public bool IsMobileWhiteList()
        {
            bool ret = false;
            if (IsMobileList != null)
            {
                ret = IsMobileList();
            }
            return ret;
        }

        /// <summary>
        /// Picks the whitelist dictionary when IsMobileList returns true, and the all-user one
        /// otherwise, including when the delegate is null; the live dictionary is returned, not a
        /// copy.
        /// </summary>
        public Dictionary<long, BeidouStaticTrade> StaticTradeDict
        {
            get
            {
                bool isWhite = false;
                if (IsMobileList != null)
                {
                    isWhite = IsMobileList();
                }
                return isWhite ? whiteListUserStaticTradeDic : notWhiteListUserStaticTradeDic;
            }
        }

        /// <summary>
        ///     获取静态行业树,名称都从resource读取
        /// </summary>
        public List<BeidouStaticTrade> StaticTradeList
        {
            // Same choice as StaticTradeDict, but the delegate is called again here, so the two
            // can disagree if its answer changes between calls.
            get
            {
                bool isWhite = false;
                if (IsMobileList != null)
                {
                    isWhite = IsMobileList();
                }
                return isWhite ? whiteListUserStaticTradeList : notWhiteListUserStaticTradeList;
            }
        }

        public void SaveAllTrade(IEnumerable<BeidouStaticTrade> trades)
        {
            // Null or empty input returns before the existing file is touched; Count() enumerates
            // the sequence once here and the loop below enumerates it again.
            if (trades == null || trades.Count() == 0)
            {
                return;
            }

            // The delete runs outside the try, so an error deleting the old file reaches the
            // caller instead of being logged.
            if (File.Exists(_filePath))
            {
                File.Delete(_filePath);
            }

            try
            {
                using (var fileStream = new FileStream(_filePath, FileMode.Create, FileAccess.Write))
                {
                    // Encoding.Unicode writes UTF-16 little-endian with a byte order mark.
                    using (var sw = new StreamWriter(fileStream, Encoding.Unicode))
                    {
                        foreach (var trade in trades)
                        {
                            sw.WriteLine(GetLine(trade));
                        }
                    }
                    fileStream.Close();
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
            }
        }

        /// <summary>
        /// Builds "ID\tName" for a root or "ID\tName\tParentID" otherwise; for example, ID 5, name
        /// A and parent 2 give "5\tA\t2", the layout LoadTradeTree splits on tabs.
        /// </summary>
        public string GetLine(BeidouStaticTrade trade)
        {
            string ret = null;
            if (trade.ParentID == null)
            {
                ret = string.Format("{0}\t{1}", trade.ID, trade.Name);
            }
            else
            {
                ret = string.Format("{0}\t{1}\t{2}", trade.ID, trade.Name, trade.ParentID.Value);
            }
            return ret;
        }

        private HashSet<long> baiduOwnTradeIDs;
        private HashSet<long> mobileOnlyTradeIDs;

        private Dictionary<long, BeidouStaticTrade> notWhiteListUserStaticTradeDic;

        private Dictionary<long, BeidouStaticTrade> whiteListUserStaticTradeDic;

        private string _filePath = @"D:\trade.txt";
        /// <summary>
        /// Separator used when splitting resource lines; GetLine writes literal tabs rather than
        /// reading this field.
        /// </summary>
        private char defaultDelimiter = '\t';
    }
}
