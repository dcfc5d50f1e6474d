/*
 * Asks the news web service which news items changed, given the client's cached items, and
 * converts the reply into PhoenixNews objects. Failures the server reports against particular
 * request positions are mapped back to the cached item. That item is then dropped from the result
 * and added to the caller's failedNewsIds, and all failure messages are logged as one error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using GarveRel.Shared;
using GarveRel.Shared.TraceManage;
using GarveRel.SEMObjects;

using com.baidu.editor;

namespace GarveRel.PhoenixManagementObjects.OnlineService {
    /// <summary>
    /// One proxy is created in the constructor and reused, so ResHeaderValue always reflects the
    /// most recent call.
    /// </summary>
    internal class EditorNewsServiceEncap {
        private const string NewsErrorCodePrefix = "904";

        private int _timeout;
        private PhoenixUser _user;
        private PhoenixAccount _account;
        private com.baidu.editor.NewsService service;

        public EditorNewsServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account) {
            this._timeout = timeOut;
            this._user = user;
            this._account = account;
            this.service = GetService();
        }

 
        /// <summary>
        /// Throws ArgumentException when no user was given; the account may be null and is passed
        /// through to the auth header.
        /// </summary>
        private com.baidu.editor.NewsService GetService() {
            if (_user == null) throw new ArgumentException();
            return new com.baidu.editor.NewsService() {
                AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account),
                Timeout = _timeout
            };
        }

        #region  公告Service
        /// <summary>
        /// existingNewsList and clientNewsInfoArr are built from existingNews in the same order.
        /// That is what lets a failure position index be read back into existingNewsList. A null
        /// existingNews sends an empty array.
        /// </summary>
        public List<PhoenixNews> GetLastestNews(IEnumerable<PhoenixNews> existingNews, List<long> failedNewsIds) {
            List<PhoenixNews> existingNewsList = new List<PhoenixNews>(existingNews ?? Enumerable.Empty<PhoenixNews>());

            NewsInfo[] clientNewsInfoArr;
            if (existingNews != null) {
                clientNewsInfoArr = existingNews.Select(item => new NewsInfo() { id = item.ID, updateDate = item.UpdateDate }).ToArray();
            } else {
                clientNewsInfoArr = new NewsInfo[0];
            }

            var newses = CommonUtil.DoFunctionCall<News[]>(() => { return service.getLatestNews(clientNewsInfoArr); });
            var newsList = newses != null ? newses.ToList() : new List<News>();

            // failures is read from the response header after the call, not from its return value.
            if (service.ResHeaderValue.failures != null && service.ResHeaderValue.failures.Length > 0) {
                var errorsBuilder = new StringBuilder(1024);

                // A null failedNewsIds is replaced by a local list, so failed IDs are then not
                // visible to the caller.
                if (failedNewsIds == null) failedNewsIds = new List<long>();

                foreach (com.phoenix.v2.Failure error in service.ResHeaderValue.failures) {
                    // A failure whose code does not begin with "904" makes the whole method return
                    // null, discarding any results.
                    if (!error.code.ToString().StartsWith(NewsErrorCodePrefix)) return null;

                    string position = string.Empty; 
                    int prefixIndex,bracketIndex, newsIndex = -1;
                    prefixIndex = bracketIndex = 0;
                    // LastIndexOf takes the last "newsInfos[" in the position; "x.newsInfos[3]"
                    // yields 3. Text that is not an integer, or has no closing bracket, leaves
                    // newsIndex at -1.
                    prefixIndex = error.position.LastIndexOf("newsInfos[");
                    if (prefixIndex != -1) {
                        position = error.position.Substring(prefixIndex + "newsInfos[".Length);
                        bracketIndex = position.IndexOf(']');
                        if (bracketIndex != -1) {
                            position = position.Substring(0, bracketIndex);
                            if (!int.TryParse(position, out newsIndex)) {
                                newsIndex = -1;
                            }
                        }
                    }
                    // An index outside the cached list only contributes its message.
                    if (newsIndex >= 0 && newsIndex < existingNewsList.Count) {
                        newsList.RemoveAll(item => item.id == existingNewsList[newsIndex].ID);
                        failedNewsIds.Add(existingNewsList[newsIndex].ID);
                    }

                    errorsBuilder.Append("\r\n").Append(ErrorUtil.GetErrorMessage(error.code, error.message));
                }
                // Non-empty failures guarantee at least one "\r\n" separator was appended before
                // reaching here, so this drops the leading one.
                errorsBuilder.Remove(0, 2);

                ExceptionHandler.LogError(new SEMObjectOnlineServiceException(errorsBuilder.ToString()));
            }

            var remoteNewses = ConvertNews(newsList.ToArray()).ToList();

            return remoteNewses;
        }
        #endregion	

        #region private
        /// <summary>
        /// Field-by-field copy; status is cast straight to NewsStatus. Null or empty input gives an
        /// empty list.
        /// </summary>
        private static IEnumerable<PhoenixNews> ConvertNews(News[] newsArr) {
            if (newsArr == null || newsArr.Length == 0) {
                return new List<PhoenixNews>();
            }

            List<PhoenixNews> newsList = new List<PhoenixNews>(newsArr.Length);
            PhoenixNews phoenixNews;
            foreach (var news in newsArr) {
                phoenixNews = new PhoenixNews();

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

                newsList.Add(phoenixNews);
            }

            return newsList;
        }
        #endregion
    }
}
