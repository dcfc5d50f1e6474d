/*
 * Gets keyword suggestions from the online AO service by running a subclass's fetch on TaskRunner
 * and blocking the caller until it ends. WordModelBase builds the shared request from the current
 * account and its parent's role, tags each returned item with a keyword target, and saves the
 * result and any error. MoreWordModel asks for more keywords past those an existing idea already
 * holds. SearchWordModel asks for keywords matching a search word and returns its cached result
 * when the same word is searched again after a fetch with no error.
 */
using System;
using System.Collections.Generic;
using GarveRel.PhoenixManagementObjects.AO.Online;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;
using GarveRel.Shared.CultureChanger;
using static GarveRel.Shared.TaskRunner;
using System.Threading;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public abstract class WordModelBase
    {
        /// <summary>
        /// Error from the last GetSuggestion run; it is cleared at the start of each run and read
        /// through IsFailed and GetException.
        /// </summary>
        private Exception e;
        protected abstract AOIdeaBase GetOnlineSuggestion();

        public AOIdeaBase LastResult { get; set; }
        public Exception GetException()
        {
            return e;
        }

        public bool IsFailed
        {
            get
            {
                return e != null;
            }
        }

        public bool IsCanceled { get; set; }

        public AOIdeaBase GetSuggestion()
        {
            IsCanceled = false;
            // Results and errors of an earlier call are reset first, so IsFailed and IsCanceled
            // describe only this run.
            e = null;
            AutoResetEvent waitHandle = new AutoResetEvent(false);
            TaskRunnerInstance.RunAction(() =>
            {
                // Gives the worker thread the app's chosen culture, so culture-dependent work
                // there, such as the SR message lookup, follows CultureChanger.
                System.Threading.Thread.CurrentThread.CurrentUICulture =
    System.Threading.Thread.CurrentThread.CurrentCulture =
    CultureChanger.CurrentCultureInfo;
                TaskRunnerInstance.ReportMessage(null, SR.AO_AddWords_Get_Suggestion);
                // Progress moves to 40 before the online call and to 100 only on success; after an
                // error it stays at 40.
                TaskRunnerInstance.ReportProgress(40, 100);
                try
                {
                    LastResult = GetOnlineSuggestion();
                    DataBind(LastResult);
                    TaskRunnerInstance.ReportProgress(100, 100);
                }
                catch (Exception ex)
                {
                    // Errors are stored instead of thrown, so callers must check IsFailed after
                    // GetSuggestion returns.
                    e = ex;
                }
                finally
                {
                    // Signalling in finally lets WaitOne below return whether the fetch succeeded
                    // or threw.
                    waitHandle.Set();
                }
            }, true, true, true);
            waitHandle.WaitOne();
            waitHandle.Close();
            // Read after the wait, so it shows whether a cancel was pending by the time the
            // background work finished.
            IsCanceled = TaskRunnerInstance.IsCancelPending;

            return LastResult;
        }
        /// <summary>
        /// Needs a current account, since its ParentID goes into optid; subclasses call this and
        /// then add their own conditions.
        /// </summary>
        protected virtual AoDetailRequest GetAODetailRequest()
        {
            AoDetailRequest request = new AoDetailRequest();
            request.level = "useracct";
            request.condition = new Dictionary<string, string>(); request.condition.Add("client", "editor");
            request.condition.Add("optid", SEMObjectManagementManager.Manager.CurrentAccount.ParentID.ToString());

            request.condition.Add("ucType", GetUCType().ToString());
            return request;
        }

        /// <summary>
        /// Maps the parent user's role to the numeric ucType sent in the request; any role not
        /// listed is sent as 2, the same as SEM_AGENT.
        /// </summary>
        private int GetUCType()
        {
            RoleType userType = SEMObjectManagementManager.Manager.GetUserType(SEMObjectManagementManager.Manager.CurrentAccount.Parent as SEMUserBase);
            switch (userType)
            {
                case RoleType.SEM_SALE:
                    return 1;
                case RoleType.SEM_AGENT:
                    return 2;
                case RoleType.SEM_MASTER:
                    return 3;
                default:
                    return 2;
            }
        }
        /// <summary>
        /// Sets each item's Target to a keyword built from that item; a null result is left as it
        /// is.
        /// </summary>
        private void DataBind(AOIdeaBase idea)
        {
            if (idea == null)
            {
                return;
            }
            foreach (AOIdeaItemBase item in idea.DataItems)
            {
                item.Target = PhoenixUtility.CreateKeyword(item);
            }
        }
    }

    class MoreWordModel : WordModelBase
    {
        private AOIdeaBase original;
        public MoreWordModel(AOIdeaBase idea)
        {
            original = idea;
        }
        protected override AOIdeaBase GetOnlineSuggestion()
        {
            return AOOnlineDataManager.Instance.GetMoreRecmKeywords(SEMObjectManagementManager.Manager.CurrentAccount,
                GetAODetailRequest());
        }
        protected override AoDetailRequest GetAODetailRequest()
        {
            AoDetailRequest request = base.GetAODetailRequest();
            if (original != null)
            {
                request.opttypeid = original.ID;
                // Asks for items starting after those already held: with 20 items in the original,
                // startindex is "20" and endindex "4999". With no original, the request has no
                // opttypeid or index range.
                request.condition.Add("startindex", original.DataItems.Count.ToString());
                request.condition.Add("endindex", "4999");
            }
            return request;
        }
    }
    class SearchWordModel : WordModelBase
    {
        public string SearchText { get; set; }
        public AOIdeaBase GetSearchSuggestion(string query)
        {
            if (string.IsNullOrEmpty(query))
            {
                return null;
            }
            // Returns the cached result only for the same non-empty query whose last fetch gave a
            // result and no error, so searching "shoes" twice calls the service once.
            if (!string.IsNullOrEmpty(SearchText) && SearchText.Equals(query) && LastResult != null && GetException() == null)
            {
                return LastResult;
            }
            // Saved before GetSuggestion because GetAODetailRequest reads SearchText to fill the
            // searchword condition.
            SearchText = query;
            return GetSuggestion();
        }

        protected override AOIdeaBase GetOnlineSuggestion()
        {
            return AOOnlineDataManager.Instance.GetSearchKeywords(SEMObjectManagementManager.Manager.CurrentAccount,
                GetAODetailRequest());

        }

        protected override AoDetailRequest GetAODetailRequest()
        {
            AoDetailRequest request = base.GetAODetailRequest();
            request.opttypeid = 505;
            request.condition.Add("searchword", SearchText);
            return request;
        }
    }
}
