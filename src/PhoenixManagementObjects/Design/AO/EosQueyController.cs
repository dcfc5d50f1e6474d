using System;
using System.Collections.Generic;
using GarveRel.PhoenixManagementObjects.AO.Online;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Runs the account-building queries (recommended trades and keywords) for the current
    /// account and keeps their last results for the wizard pages, with the campaigns built from
    /// the last schema.
    /// </summary>
    public class EosQueyController
    {
        private static readonly EosQueyController controller = new EosQueyController();

        private EosQueyController()
        {
        }

        public static EosQueyController Controller
        {
            get { return controller; }
        }

        /// <summary>
        /// The exception of the last query, or null when it reached the service.
        /// </summary>
        public Exception LastException { get; private set; }

        /// <summary>
        /// The trades of the last successful trade query.
        /// </summary>
        public List<GarveRel.PhoenixManagementObjects.EosSecondTrade> SecondTradeList { get; private set; }

        /// <summary>
        /// The result of the last successful keyword query (first page or more words).
        /// </summary>
        public EosRecmWordResult LastRecmWordResult { get; private set; }

        /// <summary>
        /// The campaigns stored from the last schema.
        /// </summary>
        public List<SEMObjectBase> Campaigns { get; set; }

        public EosQueryResultType GetRecmTrade(EosRecmTradeRequest request)
        {
            EosSecondTradeResult result = Query(account => EosDataManager.Instance.GetRecmTrade(account, request));
            EosQueryResultType type = ToQueryResultType(result);
            if (type == EosQueryResultType.Successed)
            {
                SecondTradeList = result.Trades;
            }
            return type;
        }

        public EosQueryResultType GetRecmWords(EosRecmWordRequest request)
        {
            return KeepWordResult(Query(account => EosDataManager.Instance.GetRecmWord(account, request)));
        }

        public EosQueryResultType GetMoreRecmWords(EosRecmMoreWordRequest request)
        {
            return KeepWordResult(Query(account => EosDataManager.Instance.GetRecmMoreWord(account, request)));
        }

        /// <summary>
        /// Forgets every result, so the next wizard starts empty.
        /// </summary>
        public void Clear()
        {
            LastException = null;
            SecondTradeList = null;
            LastRecmWordResult = null;
            Campaigns = null;
        }

        private EosQueryResultType KeepWordResult(EosRecmWordResult result)
        {
            EosQueryResultType type = ToQueryResultType(result);
            if (type == EosQueryResultType.Successed)
            {
                LastRecmWordResult = result;
            }
            return type;
        }

        private T Query<T>(Func<SEMAccountBase, T> query) where T : EosResult
        {
            LastException = null;
            try
            {
                return query(SEMObjectManagementManager.Manager.CurrentAccount);
            }
            catch (Exception ex)
            {
                LastException = ex;
                return null;
            }
        }

        /// <summary>
        /// OK and PartOK are successes; a service asking for a validation code, or refusing the
        /// code given, is told apart from any other failure.
        /// </summary>
        internal static EosQueryResultType ToQueryResultType(EosResult result)
        {
            if (result == null)
            {
                return EosQueryResultType.Failed;
            }
            switch (result.Status)
            {
                case EosResStatus.OK:
                case EosResStatus.PartOK:
                    return EosQueryResultType.Successed;
                case EosResStatus.NeedValidationCode:
                    return EosQueryResultType.NeedVCode;
                case EosResStatus.ValidationCodeError:
                    return EosQueryResultType.FailedByVCode;
                default:
                    return EosQueryResultType.Failed;
            }
        }
    }
}
