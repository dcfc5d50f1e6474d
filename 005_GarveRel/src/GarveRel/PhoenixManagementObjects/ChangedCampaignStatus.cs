namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Operator codes of a changed-campaign entry (ChangedCampaignIdType.operator). The codes up to
    /// 3 are changes of the campaign itself; the others name the level below that changed, in
    /// ranges: ad groups, keywords and creatives, new creatives.
    /// </summary>
    public class ChangedCampaignStatus
    {
        public enum operationTypes
        {
            ADD = 1,
            DEL = 3,
            ADGROUP = 4,
            ADGROUPPLUSMETHOD = 5,
            CREATIVE = 6,
            KEYWORDSADD = 7,
            NEWCREATIVE = 8,
            NEWCREATIVEPLUSNEWCREATIVE = 9
        }
    }
}
