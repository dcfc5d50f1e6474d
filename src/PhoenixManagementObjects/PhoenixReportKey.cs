using System;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Names one row of a Phoenix report: account, campaign, ad group and either an ad or a
    /// keyword (the other slot is 0). Equal ids give equal keys, so it keys the report caches.
    /// </summary>
    public class PhoenixReportKey : IEquatable<PhoenixReportKey>
    {
        public PhoenixReportKey(long accountId, long campaignId, long adGroupId, long adId, long keywordId)
        {
            AccountID = accountId;
            CampaignID = campaignId;
            AdGroupID = adGroupId;
            AdID = adId;
            KeywordID = keywordId;
        }

        public long AccountID { get; private set; }

        public long CampaignID { get; private set; }

        public long AdGroupID { get; private set; }

        public long AdID { get; private set; }

        public long KeywordID { get; private set; }

        /// <summary>
        /// The key of a local account, campaign, ad group, keyword or ad, built from its own id and those of
        /// its parents.
        /// </summary>
        public static PhoenixReportKey CreateReportKey(SEMObjectBase semObj)
        {
            long adId = semObj is PhoenixAd ? semObj.ID : 0;
            long keywordId = semObj is PhoenixOrderItem ? semObj.ID : 0;
            return new PhoenixReportKey(IdOf(semObj as PhoenixAccount ?? semObj.GetParentByParentType<PhoenixAccount>()),
                IdOf(semObj as PhoenixCampaign ?? semObj.GetParentByParentType<PhoenixCampaign>()),
                IdOf(semObj as PhoenixAdGroup ?? semObj.GetParentByParentType<PhoenixAdGroup>()),
                adId, keywordId);
        }

        private static long IdOf(SEMObjectBase semObj)
        {
            return semObj == null ? 0 : semObj.ID;
        }

        public bool Equals(PhoenixReportKey other)
        {
            return other != null
                && AccountID == other.AccountID
                && CampaignID == other.CampaignID
                && AdGroupID == other.AdGroupID
                && AdID == other.AdID
                && KeywordID == other.KeywordID;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PhoenixReportKey);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = AccountID.GetHashCode();
                hash = hash * 31 + CampaignID.GetHashCode();
                hash = hash * 31 + AdGroupID.GetHashCode();
                hash = hash * 31 + AdID.GetHashCode();
                return hash * 31 + KeywordID.GetHashCode();
            }
        }
    }
}
