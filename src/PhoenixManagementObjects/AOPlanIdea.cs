/*
 * Builds the display text and the display filtering for campaign-level suggestions, branching on
 * idea IDs 103, 104, 106 and 202. DisplayText fills a template from AOIdeaDisplayMappings with the
 * count of items or sub-ideas; when there are no sub-ideas, it looks up the negated ID and fills
 * that template from the first data item's properties. IsSatisfiedForDisplay first rejects filters
 * aimed at another object type. It then keeps only the items (106) or sub-ideas (103, 104, 202)
 * that pass IsAOIdeaItemForShow, and returns a CopyTo copy holding them. IsAOIdeaItemForShow adds
 * a per-ID check on schedule overlap, pause state or budget.
 */
using GarveRel.SEMObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects
{
    [Serializable]
    public class AOPlanIdea : AOIdeaBase
    {
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixCampaign; }
        }

        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.Campaign; }
        }

        public override string DisplayText
        {
            get
            {
                // ID 106 shows only the number of data items.
                if (this.ID == 106)
                {
                    return string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(this.ID), this.DataItems.Count);
                }
                if (this.ID == 103)
                {
                    // With sub-ideas the template gets their count; without them, the -103
                    // template is filled from the first data item's plan name, off time as a short
                    // time string and budget text, so DataItems must hold at least one item.
                    if (this.ExistingSubAOIdeas())
                    {
                        return string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(this.ID), this.SubIdeaList.Count);
                    }
                    else
                    {
                        return string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(-103), (string)this.DataItems[0].Properties[GarveRel.SEMObjects.AOIdeaPropertyConstants.Plan_Property_Name],
                        ((DateTime)this.DataItems[0].Properties[GarveRel.SEMObjects.AOIdeaPropertyConstants.Common_Property_OffTime]).ToShortTimeString(), GetBudgetDisplayText(this.DataItems[0]));
                    }
                }
                else if (this.ID == 104)
                {
                    if (this.ExistingSubAOIdeas())
                    {
                        return string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(this.ID), this.SubIdeaList.Count);
                    }
                    else
                    {
                        return string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(-104), this.DataItems[0].Target.Name);
                    }
                }
                else if (this.ID == 202)
                {
                    if (this.ExistingSubAOIdeas())
                    {
                        // Totals the ClickLost value of each sub-idea's first data item; each
                        // value must be stored as a boxed int, or the cast throws.
                        var overdraftBudget = this.SubIdeaList.Sum(x => (int)x.DataItems[0].Properties[GarveRel.SEMObjects.AOIdeaPropertyConstants.Common_Property_ClickLost]);
                        var displayText = string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(this.ID), overdraftBudget, this.SubIdeaList.Count);
                        // With a zero total, everything from the first SR.AO_Colon to the last one
                        // is replaced by a single SR.AO_Colon; .* is greedy, so text of the form
                        // X, colon, Y, colon, Z becomes X, colon, Z.
                        if (overdraftBudget == 0)
                        {
                            displayText = Regex.Replace(displayText, string.Format("{0}.*{1}", SR.AO_Colon, SR.AO_Colon), SR.AO_Colon);
                        }
                        return displayText;
                    }
                    else
                    {
                        // Single-item form: the target name, ClickLost, ModelCount and budget text
                        // fill the -202 template, then two regex passes trim parts for zero
                        // values.
                        string itemDisplayText = string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(-202), this.DataItems[0].Target.Name, (int)this.DataItems[0].Properties[GarveRel.SEMObjects.AOIdeaPropertyConstants.Common_Property_ClickLost],
                            (int)this.DataItems[0].Properties[GarveRel.SEMObjects.AOIdeaPropertyConstants.Common_Property_ModelCount], GetBudgetDisplayText(this.DataItems[0]));
                        int modelCount = (int)this.DataItems[0].Properties[GarveRel.SEMObjects.AOIdeaPropertyConstants.Common_Property_ModelCount];
                        // A zero model count removes the span from a literal "(<B>0</B>" through
                        // the last ")" in the text.
                        itemDisplayText = modelCount == 0 ? Regex.Replace(itemDisplayText, "\\(\\<B\\>0\\</B\\>.*\\)", "") : itemDisplayText;
                        int budgetLack = (int)this.DataItems[0].Properties[GarveRel.SEMObjects.AOIdeaPropertyConstants.Common_Property_ClickLost];
                        // A zero ClickLost collapses the text between the first and last
                        // SR.AO_Colon, as in the sub-idea branch.
                        itemDisplayText = budgetLack == 0 ? Regex.Replace(itemDisplayText, string.Format("{0}.*{1}", SR.AO_Colon, SR.AO_Colon), SR.AO_Colon) : itemDisplayText;
                        return itemDisplayText;
                    }
                }
                // IDs other than 103, 104, 106 and 202 get no text.
                return string.Empty;
            }
        }

        public override bool IsSatisfiedForDisplay(AOFilter filter, out AOIdeaBase idea)
        {
            idea = null;
            // A filter with no detail type, or with Unknown, accepts any kind; every other type
            // except PhoenixCampaign rejects this idea.
            if (filter.ObjectDetailType.HasValue && filter.ObjectDetailType != SEMObjectDetailType.Unknown && filter.ObjectDetailType != SEMObjectDetailType.PhoenixCampaign)
            {
                return false;
            }
            if (this.ID == 106)
            {
                List<AOIdeaItemBase> filteredItems = new List<AOIdeaItemBase>();
                foreach (var item in this.DataItems)
                {
                    if (IsAOIdeaItemForShow(filter, item))
                    {
                        filteredItems.Add(item);
                    }
                }
                if (filteredItems.Count == 0)
                {
                    return false;
                }
                // CopyTo fills a fresh AOPlanIdea, and the filtered items are appended to it, with
                // the list created first if CopyTo left it null.
                idea = CopyTo(new AOPlanIdea());
                if (idea.DataItems == null)
                {
                    idea.DataItems = new List<AOIdeaItemBase>();
                }
                idea.DataItems.AddRange(filteredItems);
            }
            else if (this.ID == 104 || this.ID == 103 || this.ID == 202)
            {
                // Deferred LINQ query that keeps a sub-idea when any of its items passes; both
                // Count() and AddRange enumerate it, so the predicate runs on both passes.
                var filteredInnerIdeas = from x in this.SubIdeaList
                                         where x.DataItems.Any(y => IsAOIdeaItemForShow(filter, y))
                                         select x;
                if (filteredInnerIdeas == null || filteredInnerIdeas.Count() == 0)
                {
                    return false;
                }
                idea = CopyTo(new AOPlanIdea());
                if (idea.SubIdeaList == null)
                {
                    idea.SubIdeaList = new List<AOIdeaBase>();
                }
                idea.SubIdeaList.AddRange(filteredInnerIdeas);
            }
            // For IDs outside these two branches, the method returns true while idea stays null.
            return true;
        }

        protected override bool IsAOIdeaItemForShow(AOFilter filter, AOIdeaItemBase item)
        {
            // The base check must pass before any ID-specific rule is applied.
            bool baseValue = base.IsAOIdeaItemForShow(filter, item);
            if (!baseValue)
            {
                return false;
            }
            // 103 and 202 share the budget rule; any other ID passes on the base check alone.
            switch (base.ID)
            {
                case 104: return NeedModifySchedule(item.Target as PhoenixCampaign, item);
                case 106: return NeedModifyPause(item.Target as PhoenixCampaign, item);
                case 103: 
                case 202: return NeedModifyBudget(item.Target as PhoenixCampaign, item);
            }
            return true;
        }

        /// <summary>
        /// Shows a budget suggestion only when the campaign has a budget. A weekly type never shows
        /// and an unlimited type always does. A daily type shows only when the current budget is
        /// below the suggestion: for example, 100 against 150 shows, while 200 against 150 does
        /// not.
        /// </summary>
        private bool NeedModifyBudget(PhoenixCampaign sourceCamp, AOIdeaItemBase item)
        {
            if (!sourceCamp.Budget.HasValue)
            {
                return false;
            }
            // The suggested budget must be a boxed double; the budget type is stored as an int and
            // defaults to Daily when it is absent.
            double budget = (double)item.Properties[GarveRel.SEMObjects.AOIdeaPropertyConstants.Common_Property_Suggest_Budget];
            BudgetType bgttype = BudgetType.Daily;
            if (item.Properties.ContainsKey(GarveRel.SEMObjects.AOIdeaPropertyConstants.Common_Property_Budget_Type))
            {
                bgttype = (BudgetType)((int)item.Properties[GarveRel.SEMObjects.AOIdeaPropertyConstants.Common_Property_Budget_Type]);
            }
            if (bgttype == BudgetType.Weekly)
                return false;
            if (bgttype == BudgetType.Unlimited)
                return true;
            if (bgttype == BudgetType.Daily)
            {
                if (sourceCamp.Budget.Value >= budget)
                    return false;
            }
            // Any budget type not handled above also leads to showing.
            return true;
        }

        /// <summary>
        /// Shown when the campaign's current schedule shares at least one hour with the suggested
        /// one; a null or empty current schedule never matches.
        /// </summary>
        private bool NeedModifySchedule(PhoenixCampaign sourceCamp, AOIdeaItemBase item)
        {
            return ScheduleUtil.HasIntersectCollection(sourceCamp.Schedule, (ScheduleTypeSchedule[])item.Properties[GarveRel.SEMObjects.AOIdeaPropertyConstants.Plan_Property_Suggest_Schedule]);
        }

        /// <summary>
        /// Shown when the campaign is paused or its pause flag is unset.
        /// </summary>
        private bool NeedModifyPause(PhoenixCampaign sourceCamp, AOIdeaItemBase item)
        {
            if (!sourceCamp.Pause.HasValue)
            {
                return true;
            }
            return sourceCamp.Pause.Value;
        }

        /// <summary>
        /// A weekly budget type yields an empty string, because only Unlimited and Daily have
        /// text.
        /// </summary>
        private string GetBudgetDisplayText(AOIdeaItemBase item)
        {
            // A missing budget type means Daily, the same default NeedModifyBudget applies.
            BudgetType bgttype = BudgetType.Daily;
            if (item.Properties.ContainsKey(GarveRel.SEMObjects.AOIdeaPropertyConstants.Common_Property_Budget_Type))
            {
                bgttype = (BudgetType)((int)item.Properties[GarveRel.SEMObjects.AOIdeaPropertyConstants.Common_Property_Budget_Type]);
            }
            string budgetDisplayText = string.Empty;
            if (bgttype == BudgetType.Unlimited)
                budgetDisplayText = SR.AO_Suggestions_Display_NotLimit_Budget;
            else if (bgttype == BudgetType.Daily)
                budgetDisplayText = string.Format(SR.AO_Suggestions_Display_Budget, (double)item.Properties[GarveRel.SEMObjects.AOIdeaPropertyConstants.Common_Property_Suggest_Budget]);
            return budgetDisplayText;
        }
    }
}
