/*
 * Checks a Beidou campaign's fields against fixed rules and reports errors and warnings. The
 * component overload skips campaigns flagged locally Deleted. It then runs the per-property checks
 * for Name, Budget and MobilePriceRatio, compares the start and end dates, and counts live ad
 * groups, gathering every result into one list. Per-property checks go through the instance
 * overload, which looks up the parent account and hands off to the static TryValidate that holds
 * the rules. Any result at all, warning or error, makes the component check return false.
 */
namespace GarveRel.Beidou.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using GarveRel.SEMObjects;
    using SR = GarveRel.Beidou.SR;
    using GarveRel.Shared;

    public class BeidouCampaignSyntaxValidator : SEMObjectBaseValidator
    {
        /// <summary>
        /// Budget bounds are inclusive: 10 and 100000 pass, while 9.99 and 100000.01 fail.
        /// </summary>
        public const double MaxBudget = 100000.00;
        public const double MinBudget = 10.00;
        /// <summary>
        /// Limit on ad groups not flagged Deleted: 1000 passes and 1001 raises an error.
        /// </summary>
        public const int MaxAdGroupCount = 1000;
        public BeidouCampaignSyntaxValidator()
        {
        }

        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            BeidouCampaign campaign = semComponent as BeidouCampaign;

            IEnumerable<SEMObjectValidationResult> oResult;
            List<SEMObjectValidationResult> results = new List<SEMObjectValidationResult>(50);
            // A locally deleted campaign passes with a null result and none of its fields checked.
            if (campaign.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }

            // Each property check reports at most its first failure; failures are appended, so one
            // call can return several results.
            if (!this.TryValidate(semComponent, "Name", campaign.Name, out oResult))
            {
                results.AddRange(oResult);
            }
            if (!this.TryValidate(semComponent, "Budget", campaign.Budget, out oResult))
            {
                results.AddRange(oResult);
            }

            #region 移动出价比例
            // Uses the derived MobilePriceRatio, so an OnlyM campaign is checked against -1 rather
            // than its stored ratio.
            if (!this.TryValidate(semComponent, BeidouCampaignProperty.MobilePriceRatio.ToString(), campaign.MobilePriceRatio, out oResult))
            {
                results.AddRange(oResult);
            }
            #endregion

            #region 起始时间结束时间
            // Dates are compared only when both are set: an end date one day before the start adds
            // an error, and equal dates pass.
            if (campaign.StartTime != null && campaign.EndTime != null)
            {
                if (campaign.EndTime < campaign.StartTime)
                {
                    results.Add(new SEMObjectValidationError("结束日期不得早于开始日期。", semComponent));
                }
            }

            #endregion

            #region 单元数量

            // A missing or empty child list only warns, but that warning still makes the method
            // return false.
            if (campaign.Children == null || campaign.Children.Count == 0)
            {
                results.Add(new SEMObjectValidationWarning("您的推广计划未包含任何有效的推广组。请制作一个新推广组，或将某个现有推广组的状态更改为有效。", semComponent));
            }
            else
            {
                // Only children not flagged Deleted count, so a campaign whose ad groups are
                // all deleted gets the same warning as an empty one.
                int count = campaign.Children
                    .Count(item =>
                        (item.LocalStatus & SEMObjectStatus.Deleted) != SEMObjectStatus.Deleted);
                if (count == 0)
                {
                    results.Add(new SEMObjectValidationWarning("您的推广计划未包含任何有效的推广组。请制作一个新推广组，或将某个现有推广组的状态更改为有效。", semComponent));
                }
                else if (count > MaxAdGroupCount)
                {
                    results.Add(new SEMObjectValidationError(SR.CampaignAdgroupCountError, semComponent));
                }
            }
            #endregion

            // The result stays null on success; on failure it holds the whole list.
            if (results.Count > 0)
            {
                result = results;
                return false;
            }

            return true;
        }

        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            BeidouCampaign campaign = semComponent as BeidouCampaign;

            // Passes the campaign's Parent as an account, or null when the component isn't a
            // BeidouCampaign, in which case the static method throws ArgumentException.
            return TryValidate(campaign, propertyName, propertyValue,
                campaign == null ? null : campaign.Parent as BeidouAccount,
                out result);
        }

        public static bool TryValidate(BeidouCampaign cam, string propertyName, object propertyValue, BeidouAccount account, out IEnumerable<SEMObjectValidationResult> result)
        {
            // A null campaign is logged with the property name and account name, then rejected
            // with ArgumentException; the account is used only in this log line.
            if (cam == null)
            {
                LogUtil.Info("：" + (cam == null ? "计划为空" : cam.Name) + " " + propertyName + " " + (account == null ? "账户为空" : account.Name));
                throw new ArgumentException();
            }
            result = null;
            // Property names match case-sensitively; any name without a case here passes with a
            // null result.
            switch (propertyName)
            {
                case "Name":
                    // A null name passes without any check.
                    if (propertyValue != null)
                    {
                        string name = (string)propertyValue;
                        // Length is counted in GB2312 bytes, where a Chinese character takes two
                        // bytes and an ASCII character one, so the limit of 30 allows 30 ASCII
                        // characters or 15 Chinese ones.
                        int length = Encoding.GetEncoding("GB2312").GetByteCount(name);
                        if (length < 1)
                        {
                            result = new SEMObjectValidationResult[] { new SEMObjectValidationError(SR.TextEmptyError(cam.GetPropertyName(propertyName)), cam, propertyName) };
                        }
                        else if (length > 30)
                        {
                            result = new SEMObjectValidationResult[] { new SEMObjectValidationError(SR.TextFieldLengthError(cam.GetPropertyName(propertyName), "30"), cam, propertyName) };
                        }
                        else if (!Regex.IsMatch(name, "^[a-zA-Z_0-9一-龥-]+$"))
                        {
                            // Allowed characters are ASCII letters, digits, underscore, hyphen and
                            // the CJK range 一 to 龥, so a space or punctuation mark fails here.
                            result = new SEMObjectValidationResult[] { new SEMObjectValidationError(SR.TextVaildError, cam, propertyName) };
                        }
                    }
                    break;
                case "Budget":
                    // A null budget fails with the same range message as an out-of-range one.
                    if (propertyValue != null)
                    {
                        if ((double)propertyValue < MinBudget || (double)propertyValue > MaxBudget)
                        {
                            result = new SEMObjectValidationResult[] { new SEMObjectValidationError(SR.CampaignBudgetError1(MinBudget.ToString(), MaxBudget.ToString()), cam, propertyName) };
                        }
                    }
                    else
                    {
                        result = new SEMObjectValidationResult[] { new SEMObjectValidationError(SR.CampaignBudgetError1(MinBudget.ToString(), MaxBudget.ToString()), cam, propertyName) };
                    }
                    break;
                case "MobilePriceRatio":
                    if (propertyValue != null)
                    {
                        // Valid ratios lie from 0.1 to 1 inclusive, but an out-of-range value is
                        // an error only when Device is All; for example 1.5 with any other device
                        // passes.
                        if ((double)propertyValue < 0.1 || (double)propertyValue > 1.00)
                        {
                            if (cam.Device == DeviceType.All)
                            {
                                result = new SEMObjectValidationResult[] { new SEMObjectValidationError("推广计划移动出价比例必须大于等于0.1，小于等于1", cam, propertyName) };
                            }
                        }
                    }
                    break;
            }
            // Success is reported exactly when no result was set.
            return result == null;
        }
    }
}
