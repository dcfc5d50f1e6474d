/*
 * Runs keyword queries for the KR tool through one shared KRFinder and keeps the latest results on
 * it. KeywordQuery checks a precondition, builds a KRUserQuery with the configured match type,
 * takes the first account of the current KT user, asks KRKeywordDataManager for results and then
 * maps the outcome to a KRQueryResultType. Callers read KeywordQueryResult after the call.
 * ReleaseResource clears it and drops the shared instance, so the next Instance access creates a
 * fresh one.
 */
using System;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.KR;
using GarveRel.SEMObjectManagement.KR;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.Design.KT.KRTool
{
    public class KRFinder
    {
        /// <summary>
        /// Created lazily on the first Instance access and set back to null by ReleaseResource.
        /// </summary>
        private static KRFinder _instance;
        public static KRFinder Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both passed the outer test from each
                // creating an instance.
                if (_instance == null)
                {
                    lock (typeof(KRFinder))
                    {
                        if (_instance == null)
                            _instance = new KRFinder();
                    }
                }
                return _instance;
            }
        }

        private KRFinder()
        {
        }

        /// <summary>
        /// Set by KeywordQuery; null after null or empty input, and after any outcome set in its
        /// catch or finally blocks.
        /// </summary>
        public KRUserResult[] KeywordQueryResult { get; set; }

        public KRQueryResultType KeywordQuery(string[] queryWords)
        {
            if (!SyncCheckUtil.HasRightPassword())
                return KRQueryResultType.FailedWithErrorPSd;
            
            // Empty input returns NoResult without building a query or contacting the service.
            if (queryWords == null || queryWords.Length == 0)
            {
                this.KeywordQueryResult = null;
                return KRQueryResultType.NoResult;
            }
            var krQueryResultType = KRQueryResultType.Successed;
            try 
            { 
                var userQuery = CreateKRUserQuery();
                userQuery.UserSeed.Keyword = queryWords;

                SEMAccountBase account = null;
                var currentUser = KTObjectManagementManager.Manager.CurrentUser;
                if (currentUser != null && currentUser.Children.Count > 0)
                    account = currentUser.Accounts[0] as SEMAccountBase;
                // If the current user has no account, no query is sent and the PSD failure status
                // is returned.
                if (account == null)
                    return KRQueryResultType.FailedWithErrorPSd;

                this.KeywordQueryResult = KRKeywordDataManager.Instance.GetKRUserResults(account, userQuery);
            }
            catch(Exception ex)
            {
                ExceptionHandler.LogError(ex);
                // The logged error is still sorted, so the caller can tell an online service PSD
                // error from any other failure.
                if (ex is SEMObjectOnlineServiceErroPSDException)
                    krQueryResultType = KRQueryResultType.FailedWithErrorPSd;
                else
                    krQueryResultType = KRQueryResultType.Failed;
            }
            finally 
            {
                // A query that ran without an exception but returned a null or empty array is
                // reported as NoResult. Any status other than Successed in krQueryResultType then
                // clears KeywordQueryResult.
                if (krQueryResultType == KRQueryResultType.Successed)
                {
                    if (this.KeywordQueryResult == null || this.KeywordQueryResult.Length == 0)
                        krQueryResultType = KRQueryResultType.NoResult;
                }
                if (krQueryResultType != KRQueryResultType.Successed)
                    this.KeywordQueryResult = null;
            } 
            return krQueryResultType;
            
        }

        protected KRUserQuery CreateKRUserQuery()
        {
            return new KRUserQuery()
            {
                UserSeedFilter = { MatchType = KRQueryUtil.KRQueryMatchType, MatchTypeSpecified = true }
            };
        }

        public void ReleaseResource()
        {   
            this.KeywordQueryResult = null;
            if (_instance != null)
            {
                // Locks on the same type object as Instance, so releasing and creating the
                // instance do not interleave.
                lock (typeof(KRFinder))
                {
                    if (_instance != null)
                        _instance = null;
                }
            }
        } 

    }
}
