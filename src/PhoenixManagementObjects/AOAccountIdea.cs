/*
 * An account-level idea that reads its first data item's property bag to build display text and to
 * decide whether it is shown. DisplayText picks a template from AOIdeaDisplayMappings by idea ID
 * and fills it with budget text and counts. IsSatisfiedForDisplay applies the filter and compares
 * the account's budget with the suggested budget. When the idea is shown, it returns a copy that
 * holds the same data items.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    [Serializable]
    public class AOAccountIdea : AOIdeaBase
    {
        #region Override Methods

        public override string DisplayText
        {
            get
            {
                AOIdeaItemBase idea = base.DataItems[0];
                // Budget type defaults to Daily when the item has no "bgttype" entry. The stored
                // value is cast to int before the enum cast.
                BudgetType budgetType = BudgetType.Daily;
                if (idea.Properties.ContainsKey("bgttype"))
                    budgetType = (BudgetType)(int)(idea.Properties["bgttype"]);
                // Budget text stays empty for any budget type other than Unlimited or Daily, such
                // as Weekly.
                string budget = string.Empty;
                if (budgetType == BudgetType.Unlimited)
                    budget = SR.AO_Suggestions_Display_NotLimit_Budget;
                else if (budgetType == BudgetType.Daily)
                    budget = string.Format(SR.AO_Suggestions_Display_Budget, (double)idea.Properties["suggestbudget"]);
                if (base.ID == 201)
                {
                    string result = string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(base.ID), (int)idea.Properties["clklost"], (int)idea.Properties["modelcount"], budget);
                    int modelCount = (int)idea.Properties["modelcount"];
                    // With a model count of zero, a bolded 0 in parentheses is removed from the
                    // text, together with everything up to the last closing parenthesis.
                    result = modelCount == 0 ? Regex.Replace(result, @"\(\<B\>0\</B\>.*\)", "") : result;
                    int clkLost = (int)idea.Properties["clklost"];
                    // With no lost clicks, the greedy pattern collapses everything from the first
                    // colon string to the last one into a single colon.
                    result = clkLost == 0 ? Regex.Replace(result,
                        string.Format(@"{0}.*{1}", SR.AO_Colon, SR.AO_Colon), SR.AO_Colon) : result;
                    return result;
                }
                else if (base.ID == 102)
                    return string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(base.ID), ((DateTime)idea.Properties["offtime"]).ToShortTimeString(), budget);
                else
                    return string.Empty;
            }
        }

        public override bool IsSatisfiedForDisplay(AOFilter filter, out AOIdeaBase idea)
        {
            idea = null;
            if (base.DataItems == null || base.DataItems.Count == 0)
                return false;
            if (!IsAOIdeaItemForShow(filter, base.DataItems[0]))
                return false;
            var account = base.DataItems[0].Target as PhoenixAccount;
            double suggestBudget = (double)base.DataItems[0].Properties["suggestbudget"];
            BudgetType budgetType = BudgetType.Daily;
            if (base.DataItems[0].Properties.ContainsKey("bgttype"))
                budgetType = (BudgetType)(int)(base.DataItems[0].Properties["bgttype"]);
            // No budget hides the idea, and so does a weekly budget or a daily budget already at
            // or above the suggestion. Unlimited budgets still pass.
            if (account.Budget == null)
                return false;
            else
                if (budgetType == BudgetType.Weekly)
                    return false;
                else if (budgetType == BudgetType.Daily)
                    if (account.Budget.Value >= suggestBudget)
                        return false;
            // The data items are added to the copy's list by reference.
            idea = CopyTo(new AOAccountIdea());
            idea.DataItems.AddRange(base.DataItems);
            return true;
        }

        /// <summary>
        /// to congigure the idea item detail type
        /// </summary>
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixAccount; }
        }

        /// <summary>
        /// to configure the idea item type
        /// </summary>
        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.Account; }
        }

        #endregion
    }
}
