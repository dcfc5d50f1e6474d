using System;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// Runs one kind of keyword-recommendation query off the UI thread and shows its outcome in
    /// the result panel: the result grid, the no-result message or the failure message. The
    /// subclass runs the query (ActualQuery sets krQueryResultType) and builds the result views.
    /// </summary>
    public abstract class KRQueryBaseService : UserControl
    {
        protected KRQueryType krQueryType = KRQueryType.Unknown;
        protected KRQueryResultType krQueryResultType = KRQueryResultType.Unkonwn;
        /// <summary>
        /// Whether this service's result panel is the one shown.
        /// </summary>
        protected bool isShowDetail;
        /// <summary>
        /// A query to run again the next time the panel is shown.
        /// </summary>
        protected bool hasTaskInQueue;
        /// <summary>
        /// Set when the same words were queried again with other advanced settings.
        /// </summary>
        protected bool isAdvanceChanged;
        /// <summary>
        /// Set once the form closes; results arriving later are dropped.
        /// </summary>
        protected bool isClosed;

        protected Panel pnlKRQueryResult;
        protected KRQuerySucceed ctlKRQuerySucceed;
        protected Control ctlKRQueryNoResult;
        protected Control ctlKRQueryFailedWithoutPSD;
        private KRKeywordQueryFailedWithoutPSD ctlFailed;
        private KT.QueryInfo ctlQuerying;

        /// <summary>
        /// Given the words to add to the target, and the words to query recommendations for.
        /// </summary>
        public Action<string[]> AddKeywordsHandler;
        public Action<string[]> RecommendKeywordsHandler;

        protected KRQueryBaseService()
        {
            pnlKRQueryResult = new Panel();
            pnlKRQueryResult.Dock = DockStyle.Fill;
            this.Controls.Add(pnlKRQueryResult);
        }

        public KRQueryType QueryType
        {
            get { return krQueryType; }
        }

        /// <summary>
        /// Called when the query settings changed; a subclass decides whether to query again.
        /// </summary>
        public abstract void UpdateKRQuery();
        protected abstract void InitKRQuerySucceedControl();
        protected abstract void InitKRQueryNoResultControl();
        protected abstract void InitKRQueryFailedWithoutPSDControl();
        protected abstract void ActualQuery();
        protected abstract void SetKRQuerySucceedCtlData();

        /// <summary>
        /// Runs the query on a worker thread and shows its outcome. Unless the password was
        /// checked by the caller, a missing password shows the password message and queries
        /// nothing.
        /// </summary>
        public void DoQuery(bool passwordChecked)
        {
            if (isClosed)
            {
                return;
            }
            hasTaskInQueue = false;
            if (!passwordChecked && !KRUtil.HasRightPassword())
            {
                krQueryResultType = KRQueryResultType.FailedWithoutPSd;
                ShowDetail();
                return;
            }
            krQueryResultType = KRQueryResultType.Unkonwn;
            ShowDetail();
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoQueryCallBack), this);
        }

        private void DoQueryCallBack(object state)
        {
            try
            {
                Thread.CurrentThread.CurrentCulture =
                    Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                ActualQuery();
            }
            catch (Exception exception)
            {
                ExceptionHandler.LogError(exception);
                krQueryResultType = KRQueryResultType.Failed;
            }
            ShowDetail();
        }

        /// <summary>
        /// Shows this service's panel with the view of the last outcome, running first a query
        /// queued while it was hidden.
        /// </summary>
        public void ShowDetail()
        {
            if (InvokeRequired)
            {
                try
                {
                    if (!IsDisposed)
                    {
                        Invoke(new Action(ShowDetail));
                    }
                }
                catch (Exception)
                {
                }
                return;
            }
            if (isClosed)
            {
                return;
            }
            isShowDetail = true;
            this.Visible = true;
            if (hasTaskInQueue)
            {
                DoQuery(false);
                return;
            }
            foreach (Control ctl in pnlKRQueryResult.Controls)
            {
                ctl.Visible = false;
            }
            switch (krQueryResultType)
            {
                case KRQueryResultType.Unkonwn:
                    if (ctlQuerying == null)
                    {
                        ctlQuerying = new KT.QueryInfo();
                        ctlQuerying.QueryInfoText = SR.KT_KR_FetchKRWords_Info;
                        ctlQuerying.Dock = DockStyle.Fill;
                        pnlKRQueryResult.Controls.Add(ctlQuerying);
                    }
                    ctlQuerying.SetSize(pnlKRQueryResult.Size);
                    ctlQuerying.Visible = true;
                    break;
                case KRQueryResultType.Successed:
                    SetKRQuerySucceedCtlData();
                    if (ctlKRQuerySucceed != null)
                    {
                        ctlKRQuerySucceed.Visible = true;
                    }
                    break;
                case KRQueryResultType.NoResult:
                    if (ctlKRQueryNoResult == null)
                    {
                        InitKRQueryNoResultControl();
                    }
                    ctlKRQueryNoResult.Visible = true;
                    break;
                default:
                    if (ctlKRQueryFailedWithoutPSD == null)
                    {
                        InitKRQueryFailedWithoutPSDControl();
                        ctlFailed = ctlKRQueryFailedWithoutPSD as KRKeywordQueryFailedWithoutPSD;
                        if (ctlFailed != null)
                        {
                            ctlFailed.OnRetry = Retry;
                        }
                    }
                    if (ctlFailed != null)
                    {
                        ctlFailed.SetResultType(krQueryResultType);
                    }
                    ctlKRQueryFailedWithoutPSD.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Hides this service's panel while another kind of query is shown.
        /// </summary>
        public void HideDetail()
        {
            isShowDetail = false;
            this.Visible = false;
        }

        /// <summary>
        /// Shows the current results again, e.g. after keywords were added to the target.
        /// </summary>
        public void RefreshResult()
        {
            if (krQueryResultType == KRQueryResultType.Successed && ctlKRQuerySucceed != null)
            {
                ctlKRQuerySucceed.RefreshResultSet();
            }
        }

        public int GetSelectedRowCount()
        {
            if (krQueryResultType != KRQueryResultType.Successed || ctlKRQuerySucceed == null)
            {
                return 0;
            }
            return ctlKRQuerySucceed.GetSelectedRowCount();
        }

        /// <summary>
        /// Drops every later result; called when the form closes.
        /// </summary>
        public void Close()
        {
            isClosed = true;
        }

        private void Retry()
        {
            if (KRUtil.VerifydPassword())
            {
                DoQuery(true);
            }
        }
    }
}
