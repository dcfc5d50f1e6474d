using GarveRel.PhoenixManagementObjects.OnlineService;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Operator codes of a changed-campaign entry (ChangedCampaignIdType.operator), as
    /// ChangedIdOperatorType numbers them: the codes up to 3 are changes of the campaign itself (ADD
    /// the first, DEL its deletion); the others name the level below that changed, in ranges from
    /// the first to the last code of a level: ad groups, keywords and creatives, new creatives.
    /// </summary>
    public class ChangedCampaignStatus
    {
        public enum operationTypes
        {
            ADD = (int)ChangedIdOperatorType.CampaignAdded,
            DEL = (int)ChangedIdOperatorType.CampaignDeleted,
            ADGROUP = (int)ChangedIdOperatorType.AdgroupAdded,
            ADGROUPPLUSMETHOD = (int)ChangedIdOperatorType.AdgroupUpdated,
            CREATIVE = (int)ChangedIdOperatorType.ItemAdded,
            KEYWORDSADD = (int)ChangedIdOperatorType.ItemUpdated,
            NEWCREATIVE = (int)ChangedIdOperatorType.SublinkAdAdded,
            NEWCREATIVEPLUSNEWCREATIVE = (int)ChangedIdOperatorType.SublinkAdUpdated
        }
    }
}
