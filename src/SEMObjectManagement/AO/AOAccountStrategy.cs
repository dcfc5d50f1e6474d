using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using com.phoenix.v2;

namespace GarveRel.SEMObjectManagement.AO
{
    public class AOAccountStrategy : IOptimizeStrategy
    {
        /// <summary>
        /// Only the first data item is used; the idea must hold at least one item.
        /// </summary>
        public void Optimize(AOIdeaBase idea)
        {
            var ideaItem = idea.DataItems[0];

            // A missing budget type property counts as Daily, which then requires suggestBudget
            // to be present.
            BudgetType budgetType = BudgetType.Daily;
            if (ideaItem.Properties.ContainsKey(AOItemProperties.budgetTypeProperty))
            {
                budgetType = (BudgetType)ideaItem.Properties[AOItemProperties.budgetTypeProperty];
            }

            // An unlimited budget is applied by clearing the budget to null; any other type than Unlimited or
            // Daily changes nothing but is still marked optimized.
            if (budgetType == BudgetType.Unlimited)
            {
                SEMObjectManagementManager.Manager.UpdateObject(ideaItem.Target, PhoenixAccountProperty.Budget.ToString(), null);
            }
            else if (budgetType == BudgetType.Daily)
            {
                SEMObjectManagementManager.Manager.UpdateObject(
                    ideaItem.Target, PhoenixAccountProperty.Budget.ToString(),
                     (double)ideaItem.Properties[AOItemProperties.suggestBudget]);
            }

            ideaItem.Status = OptimizeStatus.Finished;

        }
    }
}
