/*
 * Checks a campaign's syntax rules: its name, its budget, how many live ad groups it has and, for
 * new campaigns, how many exclude IPs it lists. The whole-campaign TryValidate sends Name and
 * Budget through the per-property overload, which passes the parent account to the static
 * overload. The static overload picks a check by property name. The campaign-level limits are
 * checked inline. Errors are gathered into one list, and result is set only when that list is
 * non-empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.OptionConfig;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// 推广计划语法校验
    /// </summary>
    public class PhoenixCampaignSyntaxValidator : SEMObjectBaseValidator
    {
        /// <summary>
        /// Budget bounds are inclusive: 50 and 300000 pass, while 49.99 or 300000.01 fail.
        /// </summary>
        public const double MaxBudget = 300000;
        public const double MinBudget = 50;
        public const double MaxCproPrice = 999.99;
        public const double MinCproPrice = 0.01;

        /// <summary>
        /// Compared only against ad groups that are not flagged Deleted; exactly 1000 live groups
        /// still passes.
        /// </summary>
        public const int MaxAdGroupCount = 1000;



        public PhoenixCampaignSyntaxValidator()
        {
        }

        /// <summary>
        /// try validate
        /// </summary>
        /// <param name="semComponent"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            PhoenixCampaign cam = semComponent as PhoenixCampaign;

            IEnumerable<SEMObjectValidationResult> errors;
            List<SEMObjectValidationResult> validateResult = new List<SEMObjectValidationResult>(10);

            // This is an exact equality test, so a campaign whose status combines Deleted with
            // other bits is still validated here.
            if (cam.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }

            //--- 验证名称-----------------
            if (!TryValidate(cam, "Name", cam.Name, out errors))
            {
                // Errors are accumulated instead of stopping at the first failure, so one call can
                // report name, budget and count problems together.
                validateResult.AddRange(errors);
            }

            //--- 预算 -------------------

            if (!TryValidate(cam, "Budget", cam.Budget, out errors))
            {
                validateResult.AddRange(errors);
            }


            //--- 最后检查adgroup的个数

            if (cam.AdGroups.Count(item => (item.LocalStatus & SEMObjectStatus.Deleted) != SEMObjectStatus.Deleted) > MaxAdGroupCount)
            {
                // A null property name marks this as a campaign-level error rather than one tied
                // to a field.
                validateResult.Add(new SEMObjectValidationError(SR.CampaignAdgroupCountError, semComponent, null));
            }


            // 排除IP不能超过20个
            if (cam.LocalStatus == SEMObjectStatus.New && cam.ExcludeIp != null && cam.ExcludeIp.Length > 20)
            {
                // Applies only when the status is exactly New; an array of 21 entries fails and 20
                // passes.
                validateResult.Add(new SEMObjectValidationError(SR.Campaign_IPExcludeOver, semComponent, null));
            }

            // On success result stays null, so callers must not enumerate it after a true return.
            if (validateResult.Count > 0)
            {
                result = validateResult;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 一一校验内部的语法问题
        /// </summary>
        /// <param name="semComponent">校验的对象</param>
        /// <param name="propertyName">属性名字</param>
        /// <param name="propertyValue">属性值</param>
        /// <param name="result">真实返回的结果</param>
        /// <returns>如果为false表示语法错误，否则表示语法正确</returns>
        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            PhoenixCampaign cam = semComponent as PhoenixCampaign;

            // The parent is cast with as, so a missing or differently typed parent gives a null
            // account, which the static overload uses only in its log text.
            return PhoenixCampaignSyntaxValidator.TryValidate(cam, propertyName, propertyValue, cam == null ? null : cam.Parent as PhoenixAccount, out result);
        }

        /// <summary>
        /// 一一校验内部的语法问题
        /// </summary>
        /// <param name="cam">校验的计划</param>
        /// <param name="propertyName">属性名字</param>
        /// <param name="propertyValue">属性值</param>
        /// <param name="account">计划所在的账户</param>
        /// <param name="result">真实返回的结果</param>
        /// <returns>如果为false表示语法错误，否则表示语法正确</returns>
        public static bool TryValidate(PhoenixCampaign cam, string propertyName, object propertyValue, PhoenixAccount account, out IEnumerable<SEMObjectValidationResult> result)
        {
            if (cam == null)
            {
                Shared.LogUtil.Info("用于捕获语言切换时，发生系统异常的log，内容为：" + ((cam == null) ? "计划为空" : cam.Name) + " " + propertyName + " " + ((account == null) ? "账户为空" : account.Name));
                // A null campaign, including a component that is not a PhoenixCampaign, is logged
                // and then rejected, and result is never assigned.
                throw new ArgumentException();
            }

            result = null;

            switch (propertyName)
            {
                // 校验名称
                case "Name":
                    // Any non-null return from the helper counts as a failure, because success is
                    // decided by result being null.
                    result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(cam, propertyName, propertyValue, 1, 30);
                    break;
                case "Budget":
                    if (propertyValue != null)
                    {
                        // The unboxing cast needs a boxed double; a boxed int would throw
                        // InvalidCastException. A null budget skips the check and passes.
                        if ((double)propertyValue < PhoenixCampaignSyntaxValidator.MinBudget || (double)propertyValue > PhoenixCampaignSyntaxValidator.MaxBudget)
                            result = new SEMObjectValidationResult[]{new SEMObjectValidationError(
                    SR.CampaignBudgetError1(PhoenixCampaignSyntaxValidator.MinBudget.ToString(),PhoenixCampaignSyntaxValidator.MaxBudget.ToString()),cam, propertyName)};
                    }
                    break;
                // Property names other than Name and Budget always validate as correct.
                default:
                    break;
            }
            return result == null;
        }
    }
}
