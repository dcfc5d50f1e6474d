/*
 * Queries keyword attributes from the online service in groups of at most 100 words.
 * QueryKeywordsAttributes splits the words with SeperateByCount and builds one QueryKwAttrsTask
 * per group for the current account. It runs them all through TaskProcesser, then gathers the
 * results of the groups that succeeded. An error message is produced only when every group failed,
 * so a partial failure returns fewer results with no message.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using static GarveRel.PhoenixManagementObjects.PhoenixOnlineService;
using GarveRel.PhoenixManagementObjects.KT;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// 关键词属性队列辅助类。
    /// </summary>
    public class KeywordsAttributesUtility
    {
        /// <summary>
        /// 目前SEM接口支持的一次查询的词个数。
        /// </summary>
        public const int ONE_QUERY_WORDS_COUNT = 100;

        /// <summary>
        /// 周pv属性标记。
        /// </summary>
        public const int ATTRIBUTE_TYPE_WEEK_PV = 1;


        /// <summary>
        /// 将关键词按每组count个分组。
        /// </summary>
        private static List<List<string>> SeperateByCount(IEnumerable<string> source, int count)
        {
            // Empty input or a count of 0 gives null rather than an empty list.
            if (source.Count() == 0 || count == 0)
            {
                return null;
            }

            List<List<string>> totalList = new List<List<string>>();

            List<string> subList = null;

            int deep = 0;
            foreach(string w in source)
            {
                // A new group starts at every multiple of count, keeping input order: 250 words
                // with count 100 give groups of 100, 100 and 50.
                if(deep % count == 0)
                {
                    subList = new List<string>();
                    totalList.Add(subList);
                }

                subList.Add(w);
                ++deep;
            }

            if(subList.Count == 0)
            {
                totalList.RemoveAt(totalList.Count - 1);
            }

            return totalList;
        }

        /// <summary>
        /// 查询关键词属性。
        /// </summary>
        /// <param name="promptMessage">查询提示语。</param>
        /// <param name="keywords">关键词</param>
        /// <param name="attributeType">属性类型</param>
        /// <param name="isCompleted">是否完成。</param>
        /// <param name="keywordsAttrs">查询结果。</param>
        /// <param name="errorMessage">队列最终报错提示。</param>
        public static void QueryKeywordsAttributes(string promptMessage, IEnumerable<string> keywords, int attributeType,
            out bool isCompleted, out List<KeywordAttr> keywordsAttrs, out string errorMessage)
        {
            errorMessage = string.Empty;

            // 以关键词切分的task个数（大部分情况都是这个个数）
            List<List<string>> keywordsPart = SeperateByCount(keywords, ONE_QUERY_WORDS_COUNT);

            // 没有任务个数
            int taskCount;
            // No groups means no request: isCompleted is false, the result is null and
            // errorMessage stays empty.
            if (keywordsPart == null || (taskCount = keywordsPart.Count()) == 0)
            {
                isCompleted = false;
                keywordsAttrs = null;
                return;
            }

            // 取得当前账户
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            var tasks = new List<SubThreadTaskBase>();
            for (int t = 0; t < taskCount; t++)
            {
                var list = keywordsPart[t];
                // All tasks share the account read once above.
                var kwTask = new QueryKwAttrsTask(account, list, attributeType);
                tasks.Add(kwTask);
            }

            // 执行队列
            isCompleted = TaskProcesser.RunTask(tasks, promptMessage, 30000, false);

            // 获得队列的错误信息
            CheckQueryTaskError(tasks.Cast<WebTaskBase>(), out errorMessage);

            // 成功下载关键词属性数据。
            keywordsAttrs = new List<KeywordAttr>();
            // Results from failed groups are left out, so the list can be shorter than the input,
            // or even empty, while errorMessage is still empty.
            foreach (QueryKwAttrsTask task in tasks.Cast<QueryKwAttrsTask>())
            {
                if ( ((SubThreadTaskBase)task).IsOK)
                {
                    keywordsAttrs.AddRange(task.WordsAttrs);
                }
            }
        }

        /// <summary>
        /// 获得任务队列的错误信息。
        /// </summary>
        private static void CheckQueryTaskError(IEnumerable<WebTaskBase> tasks, out string errorMessage)
        {
            errorMessage = string.Empty;

            // The message stays empty for no tasks and whenever at least one task did not fail.
            // Only when CheckAllWebTasksFailed is true is the combined message of all tasks used.
            if (tasks == null || tasks.Count() == 0)
            {
                return;
            }

            // 如果所有任务序列都失败了，就报错。否则不报错。
            if(WebTaskBase.CheckAllWebTasksFailed(tasks))
            {
                errorMessage = WebTaskBase.GetAllWebTasksErrorMessage(tasks);
            }
        }
    }
}
