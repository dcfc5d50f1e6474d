/*
 * Hosts a keyword recommendation tool made of a top bar, a search panel and a result panel whose
 * child control is swapped according to the outcome of a query. A query starts either from
 * SetBulkQuery with seed words or from the embedded QuickSearch box. DoQuery checks the password
 * and runs KRFinder.Instance.KeywordQuery on a thread-pool thread, which stores the outcome in
 * krQueryResultType. ShowDetailCtl then moves to the UI thread and rebuilds the result panel with
 * the control matching that outcome. Successful results are deduplicated and filtered against the
 * keywords already under the category the host supplies through GetCurrentCategory, and chosen
 * keywords go back out through AddMultiKeywords.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using System.Threading;
using GarveRel.PhoenixManagementObjects.KR;
using System.Drawing;
using GarveRel.Shared.CultureChanger;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.Shared;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.KT.KRTool
{
    public partial class KRToolCtrl : SageUserControl
    {
        /// <summary>
        /// True while the search panel shows the bulk info control instead of the quick search box.
        /// SetBulkQuery sets it, and cancelling the bulk view clears it.
        /// </summary>
        private bool IsBulkQuery = false;
        /// <summary>
        /// Words sent to the next KeywordQuery. They are either the seed array or a one-element
        /// array from the quick search box, and a retry control's DoQuery call reuses them
        /// unchanged.
        /// </summary>
        private string[] queryWords = null;
        /// <summary>
        /// Outcome of the latest query, which ShowDetailCtl reads to pick the result control. It
        /// starts as FailedWithoutPSd, so the constructor's first ShowDetailCtl call shows that
        /// control until a query runs. The worker thread writes it and the UI thread reads it.
        /// </summary>
        private KRQueryResultType krQueryResultType = KRQueryResultType.FailedWithoutPSd;

        /// <summary>
        /// Host callbacks. GetCurrentCategory must be assigned before any query can succeed,
        /// because LoadKRQuerySucceedCtrl and FilterKRResult call it directly.
        /// </summary>
        public System.Action<string[]> AddMultiKeywords;
        public System.Action<bool> OnShrinkKRTool;
        public System.Func<SEMCategoryBase> GetCurrentCategory;

        /// <summary>
        /// Border colour that panel_Paint uses for both the search panel and the result panel.
        /// </summary>
        private Color panelBorderColor = Color.FromArgb(187, 187, 187);

        /// <summary>
        /// The order matters: InitializeComponent creates the panels that DrawPanelBorder hooks and
        /// InitialControl fills.
        /// </summary>
        public KRToolCtrl()
        {
            InitializeComponent();
            this.DrawPanelBorder();
            this.InitialControl();
        }

        #region init
        void DrawPanelBorder()
        {
            // The borders are painted from Paint handlers, so they are redrawn on every repaint.
            // The top bar has its own handler with a heavier bottom edge.
            this.panelKRToolTopBar.Paint += this.panelKRToolTopBar_Paint;
            this.panelKRSearch.Paint += this.panel_Paint;
            this.panelKRResult.Paint += this.panel_Paint;
        }

        void panelKRToolTopBar_Paint(object sender, PaintEventArgs e)
        {
            var topBottomLineColor = Color.FromArgb(135, 135, 135);
            var sideBorderColor = Color.FromArgb(187, 187, 187);

            // DrawBorder takes its sides in the order left, top, right, bottom. Three sides
            // therefore get a 1-pixel light line and the bottom gets a 2-pixel darker line.
            ControlPaint.DrawBorder(e.Graphics, this.panelKRToolTopBar.ClientRectangle,
                                    sideBorderColor, 1, ButtonBorderStyle.Solid,
                                    sideBorderColor, 1, ButtonBorderStyle.Solid,
                                    sideBorderColor, 1, ButtonBorderStyle.Solid,
                                    topBottomLineColor, 2, ButtonBorderStyle.Solid);


        }

        void panel_Paint(object sender, PaintEventArgs e)
        {
            // This handler is shared by the search and result panels, so sender is whichever panel
            // is being painted.
            Control ctrl = sender as Panel;

            ControlPaint.DrawBorder(e.Graphics, ctrl.ClientRectangle,
                        panelBorderColor, 1, ButtonBorderStyle.Solid,
                        panelBorderColor, 1, ButtonBorderStyle.Solid,
                        panelBorderColor, 1, ButtonBorderStyle.Solid,
                        panelBorderColor, 1, ButtonBorderStyle.Solid);

        }


        void InitialControl()
        {
            // Starts in quick-search mode. With null seeds no query runs, and the result panel
            // shows the control for the initial krQueryResultType.
            SetBulkQuery(null);
        }

        /// <summary>
        /// Entry point for the host. Non-null seeds switch to bulk mode and query those words at
        /// once; for example, seeds {"a","b"} load BulkRecommendInfo and then call DoQuery on both
        /// words. Null returns to quick-search mode and redraws the result panel for the stored
        /// outcome.
        /// </summary>
        public void SetBulkQuery(string[] seeds)
        {
            this.IsBulkQuery = (seeds != null);
            this.SetSearchBar();

            if (seeds != null)
            {
                this.queryWords = seeds;
                this.DoQuery();
            }
            else
                this.ShowDetailCtl();
        }

        private void SetSearchBar()
        {
            // Clears the previous search control before a new one is added, so the panel holds one
            // search control at a time.
            if (this.panelKRSearch.Controls != null)
            {
                this.panelKRSearch.Controls.Clear();
            }

            if (false == this.IsBulkQuery)
            {
                this.LoadQuickSearchCtrl();
            }
            else
            {
                this.LoadBulkRecommendInfoCtrl();
            }
        }

        private void LoadQuickSearchCtrl()
        {
            // SetSize is what adds the box's inner button and text box, so without that call the
            // control would be empty.
            var quickSearcher = new QuickSearch();
            quickSearcher.UsedForKR = true;
            quickSearcher.Comment = SR.KR_KEYWORD_QUERY_TEXT_HINT;
            quickSearcher.SetSize(new Size(180, 20));
            quickSearcher.Location = new System.Drawing.Point(10, 7);
            this.panelKRSearch.Controls.Add(quickSearcher);
            // Searches from the box arrive in GetKRResult, which ignores empty text.
            quickSearcher.QueryHandler += GetKRResult;
        }

        private void LoadBulkRecommendInfoCtrl()
        {
            var bulkInfo = new BulkRecommendInfo();
            bulkInfo.Dock = DockStyle.Fill;
            this.panelKRSearch.Controls.Add(bulkInfo);
            // Cancelling leaves bulk mode and restores the quick search box. The result panel and
            // queryWords keep their current contents.
            bulkInfo.OnCancel += (s, e) =>
            {
                this.IsBulkQuery = false;
                if (this.panelKRSearch.Controls != null)
                {
                    this.panelKRSearch.Controls.Clear();
                }
                this.LoadQuickSearchCtrl();
            };
        }
        #endregion

        /// <summary>
        /// Shown while krQueryResultType is Unkonwn, which lasts from the moment DoQuery queues the
        /// work until the worker finishes.
        /// </summary>
        private void LoadKRQueryInfoCtrl()
        {
            var queryInfo = new QueryInfo();
            queryInfo.QueryInfoText = SR.KT_KR_FetchKRWords_Info;
            queryInfo.SetSize(new Size(200, 446));
            queryInfo.Dock = DockStyle.Fill;
            this.panelKRResult.Controls.Add(queryInfo);
        }

        private void LoadKRQuerySucceedCtrl()
        {
            var querySucceed = new KRQuerySucceed();
            querySucceed.Dock = DockStyle.Fill;
            this.panelKRResult.Controls.Add(querySucceed);
            // The result list is filtered so that words already under the current category are
            // hidden. Adding keywords is allowed only when that category is a SecondCategory.
            querySucceed.SetKRResultSet(this.FilterKRResult(KRFinder.Instance.KeywordQueryResult));
            querySucceed.CanAddKeywords = (this.GetCurrentCategory().ObjectType == SEMObjectType.SecondCategory);
            querySucceed.AddKeywordsHandler += this.OnAddMultiKeywords;
        }

        private void LoadKRQueryNoResultCtrl()
        {
            var noResult = new KRFetchNoResult();
            noResult.Dock = DockStyle.Fill;
            this.panelKRResult.Controls.Add(noResult);
        }

        private void LoadKRFailedCtrl()
        {
            var queryFailed = new KRFetchFailed();
            queryFailed.Dock = DockStyle.Fill;
            this.panelKRResult.Controls.Add(queryFailed);
            // Retry runs DoQuery again with the same queryWords, including the password check.
            queryFailed.OnRetry = this.DoQuery;
        }

        private void LoadKRQueryFailedWithoutPSDCtrl()
        {
            var queryFailedWithoutPSD = new KRFetchFailedWithoutPSD();
            queryFailedWithoutPSD.Dock = DockStyle.Fill;
            this.panelKRResult.Controls.Add(queryFailedWithoutPSD);
        }

        private void LoadKRQueryFailedWithErrorPSDCtrl()
        {
            var queryFailedWithoutPSD = new KRFetchFailedWithErrorPSD();
            queryFailedWithoutPSD.Dock = DockStyle.Fill;
            this.panelKRResult.Controls.Add(queryFailedWithoutPSD);
            queryFailedWithoutPSD.OnRetry = this.DoQuery;
        }

        private void SetKRResult()
        {
        }

        /// <summary>
        /// Wraps one typed query as the word list. Null or empty text does nothing and leaves the
        /// current results shown.
        /// </summary>
        private void GetKRResult(string queryStr)
        {
            if (string.IsNullOrEmpty(queryStr))
            {
                return;
            }

            this.queryWords = new string[] { queryStr };
            DoQuery();
        }

        private void DoQuery()
        {
            // 检查账户
            if (SyncCheckUtil.CheckPassword() == false)
            {
                // When the password check fails, no query is queued and the result panel is left
                // untouched.
                return;
            }

            // This is set to Unkonwn before queuing so the worker's outcome cannot be overwritten
            // afterwards, and so the ShowDetailCtl call below shows the info control. The worker
            // later replaces the value and calls ShowDetailCtl again.
            this.krQueryResultType = KRQueryResultType.Unkonwn;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoQueryCallBack), this);
            this.ShowDetailCtl();
        }

        private void DoQueryCallBack(Object dt)
        {
            try
            {
                // A thread-pool thread has its own culture, so the application culture from
                // CultureChanger is applied before the query runs.
                Thread.CurrentThread.CurrentCulture =
                    Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                this.ActualQuery();
            }
            catch (Exception exception)
            {
                // Any exception from the query becomes Failed, which shows the control offering a
                // retry.
                ExceptionHandler.LogError(exception);
                this.krQueryResultType = KRQueryResultType.Failed;
            }
            // Runs after both success and failure. ShowDetailCtl moves the work back to the UI
            // thread itself.
            this.ShowDetailCtl();
        }

        protected void ActualQuery()
        {
            // With null queryWords the outcome stays Unkonwn, so the info control remains shown.
            if (this.queryWords != null)
            {
                this.krQueryResultType = KRFinder.Instance.KeywordQuery(this.queryWords);
            }
        }

        private void ShowDetailCtl()
        {
            // This method is called from both the UI thread and the worker. Off the UI thread it
            // re-enters itself through Invoke, which blocks the worker until the panel is rebuilt,
            // and any exception from Invoke is swallowed.
            if (base.InvokeRequired)
            {
                try
                {
                    if (!base.IsDisposed)
                    {
                        var act = new Action(this.ShowDetailCtl);
                        Invoke(act);
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Removes the previous result control, which leaves the success control at
                // Controls[0] where OnCategoryChanged looks for it.
                if (this.panelKRResult.Controls != null)
                {
                    this.panelKRResult.Controls.Clear();
                }
                try
                {
                    // There is one branch per outcome. An exception while building a result
                    // control is swallowed, which can leave the panel empty.
                    if (this.krQueryResultType == KRQueryResultType.Unkonwn)
                    {
                        this.LoadKRQueryInfoCtrl();
                    }
                    else if (this.krQueryResultType == KRQueryResultType.Successed)
                    {
                        this.LoadKRQuerySucceedCtrl();
                    }
                    else if (this.krQueryResultType == KRQueryResultType.NoResult)
                    {
                        this.LoadKRQueryNoResultCtrl();
                    }
                    else if (this.krQueryResultType == KRQueryResultType.Failed)
                    {
                        this.LoadKRFailedCtrl();
                    }
                    else if (this.krQueryResultType == KRQueryResultType.FailedWithoutPSd)
                    {
                        this.LoadKRQueryFailedWithoutPSDCtrl();
                    }
                    else if (this.krQueryResultType == KRQueryResultType.FailedWithErrorPSd)
                    {
                        this.LoadKRQueryFailedWithErrorPSDCtrl();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Forwards the keywords picked in the success view to the host, if the host has assigned a
        /// handler.
        /// </summary>
        private void OnAddMultiKeywords(string[] keywords)
        {
            if (this.AddMultiKeywords != null)
            {
                this.AddMultiKeywords(keywords);
            }
        }

        /// <summary>
        /// Returns null for null or empty input. Otherwise it keeps the first result for each Word
        /// and, when the current category is a SecondCategory, removes words matching its
        /// children's Keyword. For example, results "a","b","a" with a child "b" leave the single
        /// "a" entry.
        /// </summary>
        private KRUserResult[] FilterKRResult(KRUserResult[] krResults)
        {
            if (krResults == null || krResults.Length == 0)
            {
                return null;
            }

            var dic = new Dictionary<string, KRUserResult>();
            foreach (var krResult in krResults)
            {
                if (!dic.ContainsKey(krResult.Word))
                {
                    dic.Add(krResult.Word, krResult);
                }
            }

            // Only the children of a SecondCategory are compared; for other category types every
            // distinct word is returned.
            SEMCategoryBase category = this.GetCurrentCategory();
            if (category.ObjectType == SEMObjectType.SecondCategory)
            {
                foreach (SEMObjectBase item in category.Children)
                {
                    KTLocalKeyword localKeyword = item as KTLocalKeyword;
                    if (dic.ContainsKey(localKeyword.Keyword))
                    {
                        dic.Remove(localKeyword.Keyword);
                    }
                }
            }

            return dic.Values.ToArray();
        }

        /// <summary>
        /// Re-filters the shown results when the host's category changes, and acts only when the
        /// last query succeeded. The CanAddKeywords check uses the category passed in, while the
        /// filtering calls GetCurrentCategory.
        /// </summary>
        public void OnCategoryChanged(SEMCategoryBase category)
        {
            if (this.krQueryResultType == KRQueryResultType.Successed)
            {
                KRQuerySucceed querySucceed = this.panelKRResult.Controls[0] as KRQuerySucceed;
                querySucceed.SetKRResultSet(this.FilterKRResult(KRFinder.Instance.KeywordQueryResult));
                querySucceed.CanAddKeywords = (category.ObjectType == SEMObjectType.SecondCategory);
            }
        }
    }
}
