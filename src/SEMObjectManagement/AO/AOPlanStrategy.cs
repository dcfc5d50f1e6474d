/*
 * Applies one optimization suggestion to campaigns. Optimize switches on the idea's suggestion
 * type, writes the suggested budget, schedule or pause state through the shared
 * SEMObjectManagementManager.Manager, and then marks the handled items Finished. Budget and
 * Schedule read only the first data item, while FinishPlan updates every item in one batch call.
 * The two private checks compare a campaign's current budget or schedule with the suggestion and
 * mark the item Finished when the suggestion no longer applies.
 */
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using System.Linq;
namespace GarveRel.SEMObjectManagement.AO
{
    public  class AOPlanStrategy : IOptimizeStrategy
    {
        #region IOptimizeStrategy Members

        public void Optimize(AOIdeaBase idea)
        {
            AOIdeaItemBase item = null;
            switch (idea.SuggestType)
            {
                case SuggestType.Budget:
                    // Only the first data item is used, so DataItems must hold at least one entry.
                    item = idea.DataItems[0];                    
                     BudgetType type=BudgetType.Daily;
                    // A missing "bgttype" entry leaves the budget type as Daily.
                    if (item.Properties.ContainsKey("bgttype"))
                    {
                       type = (BudgetType)item.Properties["bgttype"];
                    }

                    // Unlimited clears the budget by writing null, and Daily writes
                    // "suggestbudget", which is cast straight to double. Any other budget type
                    // writes nothing, but the item is still marked Finished below.
                    if (type == BudgetType.Unlimited)//无限预算
                    {
                        SEMObjectManagementManager.Manager.UpdateObject(item.Target, PhoenixCampaignProperty.Budget.ToString(), null);
                    }
                    else if(type == BudgetType.Daily)//有限预算
                    {
                      SEMObjectManagementManager.Manager.UpdateObject(item.Target, PhoenixCampaignProperty.Budget.ToString(), (double)item.Properties["suggestbudget"]);
                    }
                     // The status is set only after the update call returns, so a throwing update
                     // leaves the item unfinished.
                     item.Status = OptimizeStatus.Finished; 
                    break;
                case SuggestType.Schedule:
                    item = idea.DataItems[0];
                    var campaign = item.Target as PhoenixCampaign;
                    // If the target is not a PhoenixCampaign, the method returns early and leaves
                    // the item's status unchanged.
                    if (campaign == null)
                    {
                        return;
                    }
                    // ScheduleUtil builds the new schedule from the campaign's current schedule
                    // and the suggested "suggestcyc" array.
                    SEMObjectManagementManager.Manager.UpdateObject(item.Target
                        , PhoenixCampaignProperty.Schedule.ToString()
                        , ScheduleUtil.GetScheduleAfterRecommend(campaign.Schedule,(com.phoenix.v2.ScheduleTypeSchedule[])item.Properties["suggestcyc"]));
                    item.Status = OptimizeStatus.Finished;
                    break;
                case SuggestType.FinishPlan:
                    // The paused campaigns (idea 106) are set running, Pause false, in one batch call,
                    // and only then are the items marked.
                    SEMObjectManagementManager.Manager.UpdateObjects(idea.DataItems.Select(x => x.Target), PhoenixCampaignProperty.Pause.ToString(), false);
                    idea.DataItems.ForEach(x => { x.Status = OptimizeStatus.Finished; });
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Marks the item Finished when the campaign has no budget or its budget already reaches
        /// the suggestion. For example, a budget of 500 against a suggestion of 300 finishes the
        /// item, but 200 against 300 does not. The target is assumed to be a PhoenixCampaign.
        /// </summary>
        private void CheckPlanBudget(AOIdeaItemBase item)
        {
            var campaign = item.Target as PhoenixCampaign;
            if (campaign.Budget==null||campaign.Budget.Value >= (double)item.Properties["suggestbudget"])
            {
                item.Status = OptimizeStatus.Finished;
            }
        }

        /// <summary>
        /// Marks the item Finished when the campaign has no schedule, or when its schedule shares
        /// no period with the suggested "suggestcyc" cycles.
        /// </summary>
        private void CheckPlanSchedule(AOIdeaItemBase item)
        {
            var campaign = item.Target as PhoenixCampaign;
            if (campaign.Schedule == null ||!ScheduleUtil.HasIntersectCollection(campaign.Schedule,(com.phoenix.v2.ScheduleTypeSchedule[])item.Properties["suggestcyc"]))
            {
                item.Status = OptimizeStatus.Finished;
            }
        }

        #endregion
    }
}
