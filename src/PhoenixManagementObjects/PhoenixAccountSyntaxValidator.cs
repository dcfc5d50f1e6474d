/*
 * Checks a Phoenix account's budget range and live campaign count before changes are accepted. The
 * whole-object TryValidate skips accounts whose LocalStatus is Original. It checks the budget
 * through the per-property overload and adds an error when the number of live campaigns exceeds
 * MaxCampaignCount. Both overloads return false together with the collected errors, or true with a
 * null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    public class PhoenixAccountSyntaxValidator : SEMObjectBaseValidator
    {
        /// <summary>
        /// MinPrice and MaxPrice are the allowed daily budget range. The _weekBudget pair is the
        /// allowed range when BudgetType is weekly (2).
        /// </summary>
        public const double MaxPrice = 300000;
        public const double MinPrice = 50;
        public const double MaxPrice_weekBudget = 2100000;
        public const double MinPrice_weekBudget = 388;

        public PhoenixAccountSyntaxValidator()
            : base()
        {
        }

        /// <summary>
        /// The highest allowed number of live campaigns; 101 counted campaigns produce an error,
        /// 100 do not.
        /// </summary>
        public const int MaxCampaignCount = 100;

        #region IValidator 成员

        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            PhoenixAccount account = semComponent as PhoenixAccount;
            IEnumerable<SEMObjectValidationResult> budgetResults;
            List<SEMObjectValidationResult> results = new List<SEMObjectValidationResult>(10);

            // An account still in Original status passes without any checks, and its result stays
            // null.
            if (SEMObjectStatus.Original == account.LocalStatus)
                return true;

            // Passes the account's own Budget, so a null budget skips the range check in the
            // per-property overload.
            if (!this.TryValidate(semComponent, "Budget", account.Budget, out budgetResults))
                results.AddRange(budgetResults);
           
            if (account.Campaigns.Count(delegate (SEMObjectBase item)
            {
                // Server-deleted campaigns are not counted, and neither are campaigns with both
                // the New and Deleted flags set. For example, 101 campaigns of which one is marked
                // New|Deleted count as 100 and pass.
                return !item.IsServerDeleted && (((byte)item.LocalStatus & (byte)(SEMObjectStatus.New | SEMObjectStatus.Deleted)) != ((byte)(SEMObjectStatus.New | SEMObjectStatus.Deleted)));
            }) > MaxCampaignCount)
            {
                results.Add(new SEMObjectValidationError(SR.AccountCampaignCountError, semComponent, null));
            }
            
            if (results.Count > 0)
            {
                result = results;
                return false;
            }
            return true;
        }

        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            PhoenixAccount account = semComponent as PhoenixAccount;

            switch (propertyName) 
            {
                case "Budget":
                    // Range checks run only when the supplied value is non-null and the account
                    // already has a budget. Any BudgetType other than 1 or 2, such as 0, skips
                    // them.
                    if (propertyValue != null)
                    {
                        //按天预算下的小额原则、按周预算下的小额原则
                        if (account.Budget.HasValue)
                        {
                            // A daily value of 40 falls below MinPrice and fails. A weekly value
                            // of 400 lies within MinPrice_weekBudget and MaxPrice_weekBudget and
                            // passes.
                            if (1 == account.BudgetType)
                            {
                                if ((double)propertyValue > MaxPrice || (double)propertyValue < MinPrice)
                                    result = new SEMObjectValidationResult[] { 
                                        new SEMObjectValidationError(SR.AccountBudgetError1(MinPrice.ToString(), MaxPrice.ToString()), 
                                            semComponent, 
                                            propertyName) };
                            }
                            else if (2 == account.BudgetType)
                            {
                                if ((double)propertyValue > MaxPrice_weekBudget || (double)propertyValue < MinPrice_weekBudget)
                                    result = new SEMObjectValidationResult[] {   new SEMObjectValidationError(SR.AccountBudgetError2(MinPrice_weekBudget.ToString(), MaxPrice_weekBudget.ToString()), 
                                        semComponent, 
                                        propertyName) };
                            }
                        } 
                        
                    }
                    break;
          }

            // Property names other than Budget never set result, so they always validate as true.
            if (result == null)
                return true;
            else
                return false;
        }

        #endregion

    }
}
