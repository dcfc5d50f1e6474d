/*
 * Keeps the local news table in line with the online news service, through one lazily created
 * shared instance. SyncUpdateNews queues UpdateNews on the shared TaskRunner and raises
 * UpdateNewsCompleted once that work finishes. UpdateNews sends the locally stored Online news to
 * the service. It then updates, deletes or adds local rows to match the returned list, and finally
 * deletes every local row marked Offline. Nothing changes locally when there is no internet
 * connection or the service returns null. Any exception is logged and swallowed, and writes made
 * before it stay in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared;

using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.DataAccess;
using static GarveRel.PhoenixManagementObjects.PhoenixOnlineService;
using System.ComponentModel;

namespace GarveRel.Search.AdManagement
{
    public class NewsManager
    {
        #region member fileds
        private const string NewsErrorCodePrefix = "904";

        private static object syncObj = new object();
        private static NewsManager instance;
        #endregion

        #region public properties
        /// <summary>
        /// Uses double-checked locking, so concurrent first calls still create only one instance.
        /// </summary>
        public static NewsManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncObj)
                    {
                        if (instance == null)
                        {
                            instance = new NewsManager();
                        }
                    }
                }

                return instance;
            }
        }
        #endregion

        /// <summary>
        /// The callback invoked after a SyncUpdateNews run has finished. It may be null, and then
        /// nothing is called.
        /// </summary>
        public Action UpdateNewsCompleted = null;

        #region 构造方法
        //private constructor
        private NewsManager()
        {
        }
        #endregion

        #region public methods
        public void SyncUpdateNews()
        {
            // At most one handler is attached to the shared TaskRunner. It is attached once the
            // news task has started, so an earlier task's completion does not raise it, and it
            // detaches itself after the news task completes.
            TaskRunner.TaskRunnerInstance.RunWorkerCompleted -= OnUpdateNewsCompleted;
            TaskRunner.TaskRunnerInstance.RunAction(() => { this.UpdateNews(); }, false, false, false);
            TaskRunner.TaskRunnerInstance.RunWorkerCompleted += OnUpdateNewsCompleted;
        }

        private void OnUpdateNewsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Detaches itself before calling the callback, so the next completed TaskRunner job
            // does not trigger it again.
            TaskRunner.TaskRunnerInstance.RunWorkerCompleted -= OnUpdateNewsCompleted;
            if (this.UpdateNewsCompleted != null)
                this.UpdateNewsCompleted();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Copies the fields one by one. The status is cast by its numeric value, so each service
        /// status code maps to the NewsStatus member with the same number.
        /// </summary>
        private PhoenixNews ConvertToPhoenixNews(com.baidu.editor.News news)
        {
            PhoenixNews phoenixNews = new PhoenixNews();
            phoenixNews.ID = news.id;
            phoenixNews.Title = news.title;
            phoenixNews.Summary = news.summary;
            phoenixNews.Link = news.link;
            phoenixNews.Weight = news.weight;
            phoenixNews.Color = news.color;
            phoenixNews.IsBold = news.isBold;
            phoenixNews.Status = (NewsStatus)news.status;
            phoenixNews.AddDate = news.addDate;
            phoenixNews.UpdateDate = news.updateDate;
            return phoenixNews;
        }

        public void UpdateNews()
        {
            try
            {
                // When offline, the method returns without touching the local store.
                if (NetworkUtils.IsConnectInternet())
                {
                     List<PhoenixNews> clientNewsList = new List<PhoenixNews>();
                     // Builds a filter such as "Status=" followed by the integer value of
                     // NewsStatus.Online, so only online rows are sent to the service.
                     string whereClause = "Status=" + ((int)NewsStatus.Online).ToString();
                     // The rows are copied into a list inside the using block, so the list stays
                     // usable after the result is disposed.
                     using (SEMObjectCommandResult<PhoenixNews> result = DataServiceFactroy.CreateDataService().Common.GetNews(whereClause))
                     {
                         foreach (PhoenixNews news in result.Result)
                         {
                             clientNewsList.Add(news);
                         }
                     }

                     //从服务端获取新闻
                     List<long> latestNewsIDs = new List<long>();
                     // The local list goes to the service along with an output list. IDs the
                     // service puts in latestNewsIDs are left untouched locally in the loop
                     // below.
                     List<PhoenixNews> serverNewsList = OnlineService.GetLastestNews(null, clientNewsList, latestNewsIDs)?.ToList();
                     // A null reply skips all of the reconciliation, including the Offline purge
                     // at the end.
                     if (serverNewsList != null)
                     {
                         foreach (PhoenixNews news in serverNewsList) //清理链接两边的空格
                         {
                             if (!string.IsNullOrEmpty(news.Link))
                             {
                                 news.Link = news.Link.Trim();
                             }
                         }

                         //处理本地缓存中新闻和服务端获取新闻的重复数据
                         foreach (PhoenixNews clientNews in clientNewsList)
                         {
                             // A skipped ID is also not removed from serverNewsList, so a server
                             // entry with that ID still reaches AddNews below.
                             if (latestNewsIDs != null && latestNewsIDs.Contains(clientNews.ID))
                                 continue;

                             PhoenixNews targetNews = serverNewsList.Find(item => item.ID == clientNews.ID);
                             if (targetNews != null)
                             {
                                 if (targetNews.Status == NewsStatus.Online)
                                 {
                                     // The row is written only when the server's UpdateDate
                                     // differs. It keeps the local ClientAddDate and is marked
                                     // unread again. An unchanged date leaves the local row as it
                                     // is.
                                     if (targetNews.UpdateDate != clientNews.UpdateDate)
                                     {
                                         targetNews.ClientAddDate = clientNews.ClientAddDate;
                                         targetNews.ClientStatus = NewsClientStatus.UnReaded;
                                         DataServiceFactroy.CreateDataService().Common.UpdateNews(targetNews);
                                     }
                                 }
                                 else
                                 {
                                    // The server still lists this news but not as Online, so the
                                    // local copy is removed.
                                    DataServiceFactroy.CreateDataService().Common.DeleteNews(clientNews);
                                 }

                                 // Removes the matched entry so that only news not stored locally
                                 // is left for the insert step.
                                 serverNewsList.RemoveAll(item => item.ID == clientNews.ID);
                             }
                             else
                             {
                                 // The server no longer returns this ID, so the local row is
                                 // deleted.
                                 DataServiceFactroy.CreateDataService().Common.DeleteNews(clientNews);
                             }
                         }

                         //插入新增的新闻到本地数据库
                         if (serverNewsList.Count > 0)
                         {
                             // Everything left in serverNewsList had no local row it was matched
                             // against, so it is inserted as new.
                             foreach (PhoenixNews clientNews in serverNewsList)
                             {
                                 DataServiceFactroy.CreateDataService().Common.AddNews(clientNews);
                             }
                         }

                         // Offline rows are read into a list first and deleted after the result is
                         // disposed, so no row is deleted while the result set is still being
                         // read.
                         List<PhoenixNews> unActiveNewsList = new List<PhoenixNews>();
                         whereClause = "Status=" + ((int)NewsStatus.Offline).ToString();
                         using (SEMObjectCommandResult<PhoenixNews> result = DataServiceFactroy.CreateDataService().Common.GetNews(whereClause))
                         {
                             foreach (PhoenixNews news in result.Result)
                             {
                                 unActiveNewsList.Add(news);
                             }
                         }
                         foreach (PhoenixNews news in unActiveNewsList)
                         {
                             DataServiceFactroy.CreateDataService().Common.DeleteNews(news);
                         }
                     }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a TaskRunner job that fails here still
                // completes and fires the completion callback.
                ExceptionHandler.LogError(ex);
            }
        }

        #endregion
    }
}
