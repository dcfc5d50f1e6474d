/*
 * Runs a keyword query on a list of words and shows the outcome in result controls that sit in a
 * shared result panel. A caller stores the words with SetQueryKeywords; ActualQuery then records
 * whether the words repeat the previous query and sends them to the KR controller, which returns
 * the result type. SetKRQuerySucceedCtlData later hands the controller's results to the success
 * control on the UI thread. The queryWords, lastQueryWords and isAdvanceChanged fields carry state
 * from the query step to the display step.
 */
using GarveRel.PhoenixManagementObjects.KR;
using GarveRel.SEMObjects;
using System;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    public class KRKeywordQueryService : KRQueryBaseService
    {
        string[] queryWords;
        private string[] lastQueryWords;

        /// <summary>
        /// A value of -1 means no height was given, so the success control keeps its default size
        /// and docking.
        /// </summary>
        private int height = -1;

        public void SetHeight(int height)
        {
            this.height = height;
        }

        public KRKeywordQueryService()
        {
            krQueryType = KRQueryType.KRKeywordQuery;
            // The service starts in the "failed without PSd" state until a query has run.
            krQueryResultType = KRQueryResultType.FailedWithoutPSd;
        }

        public void SetQueryKeywords(string[] strs)
        {
            lock (this)
            {
                queryWords = strs;
            }
        }

        public override void UpdateKRQuery()
        {
            // A task is queued only when the detail view is hidden and the last result was the
            // "failed with error PSd" state; in every other case this call changes nothing.
            if (!isShowDetail &&
                krQueryResultType == KRQueryResultType.FailedWithErrorPSd)
            {
                hasTaskInQueue = true;
            }
        }
        protected override void InitKRQuerySucceedControl()
        {
            ctlKRQuerySucceed = new KRKeywordQuerySucceed();
            ctlKRQuerySucceed.Visible = false;
            ctlKRQuerySucceed.Dock = DockStyle.Fill;
            ctlKRQuerySucceed.AddKeywordsHandler = AddKeywordsHandler;
            ctlKRQuerySucceed.RecommendKeywordsHandler = RecommendKeywordsHandler;
            pnlKRQueryResult.Controls.Add(ctlKRQuerySucceed);
            ctlKRQuerySucceed.Width = 680;
            ctlKRQuerySucceed.Height = 435;
            // A given height turns off fill docking so the panel and the control both take that
            // height, while the width stays at 680.
            if (height != -1)
            {
                ctlKRQuerySucceed.Dock = DockStyle.None;
                pnlKRQueryResult.Height = height;
                ctlKRQuerySucceed.Height = height;
            }
        }
        protected override void InitKRQueryNoResultControl()
        {
            ctlKRQueryNoResult = new KRKeywordQueryNoResults();
            ctlKRQueryNoResult.Visible = false;
            ctlKRQueryNoResult.Dock = DockStyle.Fill;
            pnlKRQueryResult.Controls.Add(ctlKRQueryNoResult);
        }

        protected override void InitKRQueryFailedWithoutPSDControl()
        {
            ctlKRQueryFailedWithoutPSD = new KRKeywordQueryFailedWithoutPSD();
            ctlKRQueryFailedWithoutPSD.Visible = false;
            ctlKRQueryFailedWithoutPSD.Dock = DockStyle.Fill;
            pnlKRQueryResult.Controls.Add(ctlKRQueryFailedWithoutPSD);
        }

        void UpdateAdvanceChangedFlag()
        {
            // The flag is set only when both word lists are non-empty, have the same length, and
            // each current word appears in the previous list. For example, ["a","b"] after
            // ["b","a"] sets it, but ["a"] after ["a","b"] does not. Because only containment is
            // checked, ["a","a"] after ["a","b"] also sets it.
            isAdvanceChanged = false;
            if (queryWords == null || queryWords.Length == 0 ||
            lastQueryWords == null || lastQueryWords.Length == 0 ||
            lastQueryWords.Length != queryWords.Length)
            {
                return;
            }

            foreach (var queryWord in queryWords)
            {
                if (!lastQueryWords.Contains(queryWord))
                {
                    return;
                }
            }
            isAdvanceChanged = true;
        }

        protected override void ActualQuery()
        {
            if (queryWords == null ||
               queryWords.Length == 0)
            {
                return;
            }

            // The comparison must run before lastQueryWords is overwritten on the next line, or it
            // would compare the list with itself.
            UpdateAdvanceChangedFlag();

            lastQueryWords = queryWords;
            krQueryResultType = KRController.Controller.KeywordQuery(queryWords);
        }

        protected override void SetKRQuerySucceedCtlData()
        {
            // When called from a worker thread, the call re-runs itself on the UI thread. Any
            // exception from Invoke, for example from a control disposed mid-call, is dropped.
            if (InvokeRequired)
            {
                try
                {
                    if (!IsDisposed)
                    {
                        Invoke(new Action(SetKRQuerySucceedCtlData));
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                if (isClosed)
                {
                    return;
                }
                if (ctlKRQuerySucceed == null)
                {
                    this.InitKRQuerySucceedControl();
                }

                lock (this)
                {
                    ((KRKeywordQuerySucceed)ctlKRQuerySucceed).SetKRQueryResults(KRController.Controller.KeywordQueryResult, isAdvanceChanged);
                }
                // The flag is cleared after each display so it applies to only one result set.
                isAdvanceChanged = false;
            }
        }
    }
}
