using GarveRel.PhoenixManagementObjects.KR;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// Result panel of a seed-keyword query in the editor. Words already added locally under the
    /// target parent (KRUtil.TargetParent) and not yet uploaded are left out of the list.
    /// </summary>
    public class KRKeywordQuerySucceed : KRQuerySucceed
    {
        private KRUserResult[] queryResults;

        /// <summary>
        /// Shows new query results. When only the advanced settings changed for the same words,
        /// the rows selected before stay selected; otherwise the selection starts empty.
        /// </summary>
        public void SetKRQueryResults(KRUserResult[] results, bool isAdvanceChanged)
        {
            queryResults = results;
            KRUserResult[] shown = KRUtil.LocalFilterKRQueryResult(KRUtil.TargetParent, results);
            if (isAdvanceChanged)
            {
                SetKRResultSetKeepSelection(shown);
            }
            else
            {
                SetKRResultSet(shown);
            }
        }

        /// <summary>
        /// Filters the last results again against the current target parent, keeping the
        /// selection.
        /// </summary>
        public override void RefreshResultSet()
        {
            SetKRQueryResults(queryResults, true);
        }
    }
}
