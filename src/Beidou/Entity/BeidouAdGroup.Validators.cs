/*
 * Defines the validation rules for Beidou ad groups, plus a small width-and-height value type. The
 * semantic validator accepts every component. The syntax validator first checks Name and Price
 * through the property overloads. It then checks creatives, the targeting mode, the placement
 * range, the exclusion lists and interests, adding errors and warnings to one shared list. Most
 * count checks only include items that are neither deleted on the server nor marked Deleted
 * locally. It returns false with that list when anything was found, and true with a null result
 * otherwise.
 */
using GarveRel.SEMObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// 推广组（Beidou)语义验证
    /// </summary>
    public class BeidouAdGroupSemanticValidator : SEMObjectBaseValidator
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BeidouAdGroupSemanticValidator()
            : base()
        {
        }

        /// <summary>
        /// 进行推广组(Beidou)的验证。
        /// </summary>
        /// <param name="semComponent">要验证的推广组</param>
        /// <param name="result">返回的验证错误，验证通过时返回null</param>
        /// <returns>验证成功返回true,验证失败返回false.</returns>
        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            // No semantic rules are checked here, so every component passes and callers receive a
            // null result.
            result = null;

            // Returning true together with the null result matches the contract that a null result
            // means the group passed.
            return true;
        }

        /// <summary>
        /// 尝试验证指定属性的值。
        /// </summary>
        /// <param name="semComponent">要验证属性值的推广组</param>
        /// <param name="propertyName">要验证的属性名</param>
        /// <param name="propertyValue">要验证的属性值</param>
        /// <param name="result">验证结果</param>
        /// <returns>验证成功返回true,验证失败返回false.</returns>
        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            // The property-level semantic check likewise accepts any property name and value
            // without inspecting them.
            result = null;

            // Always reports success, so only the syntax validator can reject a property value.
            return true;
        }
    }

    /// <summary>
    /// 推广组（Beidou）的语法验证器
    /// </summary>
    public class BeidouAdGroupSyntaxValidator : SEMObjectBaseValidator
    {
        /// <summary>
        /// 出价上限999.99
        /// </summary>
        public const double MaxBudget = 999.99;

        /// <summary>
        /// 出价下限0.05
        /// </summary>
        public const double MinBudget = 0.05;
        /// <summary>
        /// 推广组推词上限 5000
        /// </summary>
        public const int MaxQT = 5000;

        /// <summary>
        /// 推广组排除推词上限 1000
        /// </summary>
        public const int MaxExcludeQt = 1000;
        /// <summary>
        /// 推广组创意上限 100
        /// </summary>
        public const int MaxAdCount = 100;

        /// <summary>
        /// 推广组主题上限 10000
        /// </summary>
        public const int MaxCT = 10000;

        /// <summary>
        /// 推广组投放网址 3000
        /// </summary>
        public const int MaxSite = 3000;

        /// <summary>
        /// 推广组排除网址 20000
        /// </summary>
        public const int MaxExcludeSite = 20000;

        /// <summary>
        /// 推广组排除IP 50
        /// </summary>
        public const int MaxExcludeIp = 50;

        /// <summary>
        /// 推广组排除人群 300
        /// </summary>
        public const int MaxExcludePeople = 300;
        
        #region messages
        /// <summary>
        /// 您的推广组下未包含任何非删除状态创意，请为推广组添加，或更改现有创意状态。
        /// </summary>
        public const string NO_CREATIVE = "您的推广组下未包含任何非删除状态创意，请为推广组添加，或更改现有创意状态。";

        /// <summary>
        /// 主题词定向方式的推广组下未包含任何主题词。
        /// </summary>
        public const string NO_CONTENT = "主题词定向方式的推广组下未包含任何主题词。";

        /// <summary>
        /// 设置投放网络为自选的推广组没有添加相关行业或网站
        /// </summary>
        public const string NO_RANGE = "设置投放网络为自选的推广组没有添加相关行业或网站。";

        /// <summary>
        /// 您选择投放点击过搜索推广的受众，但未关联任何推广计划或单元，该推广组将无法正常投放。请添加推广计划或单元
        /// </summary>
        public const string NO_RT = "您选择投放点击过搜索推广的受众，但未关联任何推广计划或单元，该推广组将无法正常投放。请添加推广计划或单元。";

        /// <summary>
        /// 您选择投放到访过特定网页的受众，但未添加任何人群，该推广组将无法正常投放。请添加人群
        /// </summary>
        public const string NO_VT = "您选择投放到访过特定网页的受众，但未添加任何人群，该推广组将无法正常投放。请添加人群。";

        /// <summary>
        /// 您的推广组没有设定展现类型
        /// </summary>
        public const string NO_DISPLAY = "您的推广组没有设定展现类型。";

        /// <summary>
        /// 您选择投放关注指定关键词的受众,但该推广组下未包含任何非删除状态关键词，推广组无法正常投放，请为推广组添加，或更改现有关键词状态。
        /// </summary>
        public const string NO_QUERY_VALID = "您选择投放关注指定关键词的受众,但该推广组下未包含任何非删除状态关键词，推广组无法正常投放，请为推广组添加，或更改现有关键词状态。";

        /// <summary>
        /// 该推广组下未包含任何非删除状态的行业或网站，推广组无法正常投放，请为推广组添加，或更改现有行业/网站状态。
        /// </summary>
        public const string NO_RANGE_VALID = "该推广组下未包含任何非删除状态的行业或网站，推广组无法正常投放，请为推广组添加，或更改现有行业/网站状态。";

        /// <summary>
        /// 该主题词推广组下未包含任何非删除状态主题词，推广组无法正常投放，请为推广组添加，或更改现有主题词状态
        /// </summary>
        public const string NO_CONTENT_VALID = "该主题词推广组下未包含任何非删除状态主题词，推广组无法正常投放，请为推广组添加，或更改现有主题词状态。";

        /// <summary>
        ///您选择开启兴趣，但未添加任何兴趣/组合，推广组将无法投放，请添加兴趣/组合。
        /// </summary>
        public const string NO_INTEREST = "您选择开启兴趣，但未添加任何兴趣/组合，推广组将无法投放，请添加兴趣/组合。";

        /// <summary>
        /// 推广组已选择兴趣/组合为空，推广组无法正常投放，请为推广组添加。
        /// </summary>
        public const string NO_INTEREST_VALID = "推广组已选择兴趣/组合为空，推广组无法正常投放，请为推广组添加。";

        /// <summary>
        /// 添加的关键词过多，关键词数量超过5000后不允许上传
        /// </summary>
        public const string TOO_MUCH_QT = "添加的关键词过多，关键词数量超过5000后不允许上传。";

        /// <summary>
        /// 添加的排除关键词过多，排除关键词数量超过1000后不允许上传
        /// </summary>
        public const string TOO_MUCH_EXCLUDEQT = "添加的排除关键词过多，排除关键词数量超过1000后不允许上传。";

        /// <summary>
        /// 添加的主题词过多，主题词最多添加10000个。
        /// </summary>
        public const string TOO_MUCH_CT = "添加的主题词过多，主题词最多添加10000个。";

        /// <summary>
        /// 添加的投放网站过多，投放网站最多添加3000个。
        /// </summary>
        public const string TOO_MUCH_SITE = "添加的投放网站过多，投放网站最多添加3000个。";

        /// <summary>
        /// 添加的过滤网站过多，过滤网站最多添加20000个
        /// </summary>
        public const string TOO_MUCH_EXCLUDE_SITE = "添加的过滤网站过多，过滤网站最多添加20000个。";

        /// <summary>
        /// 添加的排除IP过多，排除IP最多添加50个
        /// </summary>
        public const string T00_MUCH_EXCLUDE_IP = "添加的排除IP过多，排除IP最多添加50个。";

        /// <summary>
        /// 添加的排除人群过多，排除人群最多添加300个
        /// </summary>
        public const string T00_MUCH_EXCLUDE_PEOPLE = "添加的排除人群过多，排除人群最多添加300个。";
        #endregion
        #region Ctor
        /// <summary>
        /// 构造函数
        /// </summary>
        public BeidouAdGroupSyntaxValidator()
            : base()
        {

        }
        #endregion

        #region Validate
        /// <summary>
        /// 进行推广组(Beidou)的验证。
        /// </summary>
        /// <param name="semComponent">要验证的推广组</param>
        /// <param name="result">返回的验证错误，验证通过时返回null</param>
        /// <returns>验证成功返回true,验证失败返回false.</returns>
        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            // The result stays null unless at least one problem is found, because callers treat
            // null as passing.
            result = null;
            // The component is cast with as, so anything other than a BeidouAdGroup becomes null
            // here.
            BeidouAdGroup adGroup = semComponent as BeidouAdGroup;
            IEnumerable<SEMObjectValidationResult> propertyResults;
            // Every check below appends to this one list rather than returning early, so a single
            // call reports all problems at once.
            List<SEMObjectValidationResult> allResults = new List<SEMObjectValidationResult>(10);
            // A group whose LocalStatus equals Deleted skips every check and passes. This is an
            // equality test, unlike the flag tests used for child items further down.
            if (adGroup.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }
            //名称
            if (!TryValidate(adGroup, "Name", adGroup.Name, out propertyResults))
            {
                allResults.AddRange(propertyResults);
            }
            //price
            if (!TryValidate(adGroup, "Price", adGroup.Price, out propertyResults))
            {
                allResults.AddRange(propertyResults);
            }
            //创意展现方式至少选择1种
            if (adGroup.DisplayType == AdgroupDisplayTypes.None)
            {
                allResults.Add(new SEMObjectValidationError(NO_DISPLAY, semComponent, null));
            }
            else if (((adGroup.Children == null || adGroup.Children.Count == 0) && (adGroup.ImageCreatives == null || adGroup.ImageCreatives.Count == 0)) || ((adGroup.DisplayType & AdgroupDisplayTypes.Text) != AdgroupDisplayTypes.Text && (adGroup.ImageCreatives == null || adGroup.ImageCreatives.Count == 0)))
            {
                allResults.Add(new SEMObjectValidationWarning(NO_CREATIVE, semComponent, null));
            }
            // 验证创意数量是否合法
            else
            {
                // Counts live creatives across both collections. An item is excluded if it is
                // server-deleted or has the Deleted flag set in LocalStatus, tested bitwise so
                // combined flags still count as deleted.
                int adCount = adGroup.Children.Count(item => { return !item.IsServerDeleted && (item.LocalStatus & SEMObjectStatus.Deleted) != SEMObjectStatus.Deleted; })
                    + adGroup.ImageCreatives.Count(item => { return !item.IsServerDeleted && (item.LocalStatus & SEMObjectStatus.Deleted) != SEMObjectStatus.Deleted; });
                // More than 100 live creatives is an error. For example, 60 text plus 41 image
                // creatives gives 101 and fails.
                if (adCount > MaxAdCount)
                {
                    allResults.Add(new SEMObjectValidationError(SR.AdGroupAdCountError, semComponent, null));
                }
                else if (adCount == 0)
                {
                    allResults.Add(new SEMObjectValidationWarning(NO_CREATIVE, semComponent, null));
                }
            }

            // 推广组定向方式是否合法
            if (adGroup.AdGroupTargetType == AdgroupTargetInfoType.Query)
            {
                // Counts live query-targeting keywords with the same deletion filter used for
                // creatives.
                int qtCount = adGroup.AdGroupQTTarget.Count(item => { return !item.IsServerDeleted && (item.LocalStatus & SEMObjectStatus.Deleted) != SEMObjectStatus.Deleted; });
                // Having no live keywords is only a warning, whereas the retargeting and visiting
                // checks below add errors.
                if (qtCount == 0)
                {
                    allResults.Add(new SEMObjectValidationWarning(NO_QUERY_VALID, semComponent, null));
                }
                else if (qtCount > MaxQT)
                {
                    // Going over 5000 is an error only if some keyword carries the New flag. A
                    // group already above the limit with no newly added keywords passes this
                    // check.
                    if (adGroup.AdGroupQTTarget.Any(x => (x.LocalStatus & SEMObjectStatus.New) == SEMObjectStatus.New))
                    {
                        allResults.Add(new SEMObjectValidationError(TOO_MUCH_QT, semComponent, null));
                    }
                }
            }
            else if (adGroup.AdGroupTargetType == AdgroupTargetInfoType.Retargeting)
            {
                // Retargeting needs at least one related campaign or unit entry. The check looks
                // only at whether the collection is empty, not at deletion status.
                if (adGroup.AdGroupRT == null || adGroup.AdGroupRT.Count == 0)
                {
                    // 选择点击过搜索推广推广的受众，但未做任何设置，该推广组将无法正常投放。请添加推广计划或单元
                    allResults.Add(new SEMObjectValidationError(NO_RT, semComponent, null));
                }
            }
            else if (adGroup.AdGroupTargetType == AdgroupTargetInfoType.Visiting)
            {
                // Visiting-based targeting needs at least one audience entry, again checked for
                // emptiness only.
                if (adGroup.AdGroupPeople == null || adGroup.AdGroupPeople.Count == 0)
                {
                    // 您选择投放到访过特定网页的受众，但该推广组下未添加任何人群，推广组无法正常投放。请添加人群。
                    allResults.Add(new SEMObjectValidationError(NO_VT, semComponent, null));
                }
            }

            //自选行业不为空
            if (adGroup.TargetRangeType == AdgroupTargetRangeType.Custom)
            {
                // Reports missing range when sites and trades are both empty. It also does so when
                // the display type is exactly Patch with no sites, or the device is OnlyM with no
                // trades. Patch is compared by equality, so combined display flags do not trigger
                // the second case.
                if (((adGroup.AdgroupSite == null || adGroup.AdgroupSite.Count == 0) &&
                     (adGroup.AdgroupTrade == null || adGroup.AdgroupTrade.Count == 0))
                    || ((adGroup.DisplayType == AdgroupDisplayTypes.Patch && (adGroup.AdgroupSite == null || adGroup.AdgroupSite.Count == 0))
                    || (adGroup.CampDevice == DeviceType.OnlyM && (adGroup.AdgroupTrade == null || adGroup.AdgroupTrade.Count == 0))
                    )
                    )
                {
                    allResults.Add(new SEMObjectValidationError(NO_RANGE, semComponent, null));
                }
                //自选行业中，必须选择至少一个有效网站或行业
                else
                {
                    // This branch is reached only when the condition above is false, and the live
                    // counts for sites and trades are taken separately here.
                    var siteCount = adGroup.AdgroupSite.Count(item => { return !item.IsServerDeleted && (item.LocalStatus & SEMObjectStatus.Deleted) != SEMObjectStatus.Deleted; });
                    var tradeCount = adGroup.AdgroupTrade.Count(item => { return !item.IsServerDeleted && (item.LocalStatus & SEMObjectStatus.Deleted) != SEMObjectStatus.Deleted; });
                    // If sites and trades exist but all are deleted, the total is zero and the
                    // group has no usable range.
                    if (siteCount + tradeCount == 0)
                    {
                        allResults.Add(new SEMObjectValidationError(NO_RANGE_VALID, semComponent, null));
                    }
                        //推广组选择投放网址大于3000
                    else if (siteCount > MaxSite && adGroup.CampDevice == DeviceType.All)
                    {
                        allResults.Add(new SEMObjectValidationError(TOO_MUCH_SITE, semComponent, null));
                    }
                }
            }

            //过滤网址不能大于20000
            var excludeSiteCount = adGroup.AdgroupExcludeSite.Count(item => { return !item.IsServerDeleted && (item.LocalStatus & SEMObjectStatus.Deleted) != SEMObjectStatus.Deleted; });
            if (excludeSiteCount > MaxExcludeSite)
            {
                allResults.Add(new SEMObjectValidationError(TOO_MUCH_EXCLUDE_SITE, semComponent, null));
            }

            // Excluded keywords are checked only when the collection is present, and the limit is
            // 1000 live entries.
            if (adGroup.AdGroupExWordTarget != null)
            {
                //排除关键词不能大于1000
                var excludeWordCount = adGroup.AdGroupExWordTarget.Count(item => { return !item.IsServerDeleted && (item.LocalStatus & SEMObjectStatus.Deleted) != SEMObjectStatus.Deleted; });
                if (excludeWordCount > MaxExcludeQt)
                {
                    allResults.Add(new SEMObjectValidationError(TOO_MUCH_EXCLUDEQT, semComponent, null));
                }
            }
            // Excluded IPs are capped at 50 live entries. For example, 51 fails.
            if (adGroup.AdGroupExcludeIp != null)
            {
                //推广组排除IP定向，IP最多50个
                var excludeIpCount = adGroup.AdGroupExcludeIp.Count(item => { return !item.IsServerDeleted && (item.LocalStatus & SEMObjectStatus.Deleted) != SEMObjectStatus.Deleted; });
                if (excludeIpCount > MaxExcludeIp)
                {
                    allResults.Add(new SEMObjectValidationError(T00_MUCH_EXCLUDE_IP, semComponent, null));
                }
            }
            // Excluded audiences are capped at 300 live entries, counted with the same deletion
            // filter.
            if (adGroup.AdgroupExcludePeople != null)
            {
                //推广组排除人群定向，人群最多300个
                var excludeIpCount = adGroup.AdgroupExcludePeople.Count(item => { return !item.IsServerDeleted && (item.LocalStatus & SEMObjectStatus.Deleted) != SEMObjectStatus.Deleted; });
                if (excludeIpCount > MaxExcludePeople)
                {
                    allResults.Add(new SEMObjectValidationError(T00_MUCH_EXCLUDE_PEOPLE, semComponent, null));
                }
            }
            //开启兴趣时需要添加兴趣
            if (adGroup.AdGroupInterestType == AdgroupInterestInfoType.Custom)
            {
                if (adGroup.AdgroupInterest == null || adGroup.AdgroupInterest.Count == 0)
                {
                    //当开启兴趣，未添加兴趣时，提示
                    allResults.Add(new SEMObjectValidationError(NO_INTEREST, semComponent, null));
                }
            }
            //当开启兴趣，添加了兴趣，需要验证兴趣是否可用
            var interests = adGroup.AdgroupInterest.Count(item => { return !item.IsServerDeleted && (item.LocalStatus & SEMObjectStatus.Deleted) != SEMObjectStatus.Deleted; });
            // This fires only when interests exist but none are live, so it never repeats the
            // empty-collection error above.
            if (adGroup.AdGroupInterestType == AdgroupInterestInfoType.Custom && adGroup.AdgroupInterest.Count != 0 && interests == 0)
            {
                allResults.Add(new SEMObjectValidationError(NO_INTEREST_VALID, semComponent, null));
            }
            // Any collected warning or error makes the whole validation fail. Warnings count the
            // same as errors for the return value.
            if (allResults.Count > 0)
            {
                result = allResults;
                return false;
            }
            return true;

        }

        /// <summary>
        /// 尝试验证指定属性的值。
        /// </summary>
        /// <param name="semComponent">要验证属性值的推广组</param>
        /// <param name="propertyName">要验证的属性名</param>
        /// <param name="propertyValue">要验证的属性值</param>
        /// <param name="result">验证结果</param>
        /// <returns>验证成功返回true,验证失败返回false.</returns>
        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            // A component that is not a BeidouAdGroup becomes null here and leads to the
            // ArgumentException thrown by the static overload.
            BeidouAdGroup adGroup = semComponent as BeidouAdGroup;
            // The campaign is taken from the group's Parent and is null when the parent is not a
            // BeidouCampaign.
            BeidouCampaign campaign = adGroup == null ? null : adGroup.Parent as BeidouCampaign;
            return TryValidate(adGroup, propertyName, propertyValue, campaign, out result);
        }

        /// <summary>
        /// 尝试验证指定属性的值。
        /// </summary>
        /// <param name="adGroup">要验证属性值的推广组</param>
        /// <param name="propertyName">要验证的属性名</param>
        /// <param name="propertyValue">要验证的属性值</param>
        /// <param name="campaign">推广计划</param>
        /// <param name="result">验证结果</param>
        /// <returns></returns>
        public static bool TryValidate(BeidouAdGroup adGroup, string propertyName, object propertyValue, BeidouCampaign campaign, out IEnumerable<SEMObjectValidationResult> result)
        {
            // A null group is rejected with an exception instead of a validation result, so
            // callers must pass a BeidouAdGroup.
            if (adGroup == null)
            {
                throw new ArgumentException();
            }
            // The result stays null for unknown property names and for values that pass, and the
            // return value is derived from that.
            result = null;
            switch (propertyName)
            {
                case "Name":
                    // A null name produces no error at all, so this case checks only names that
                    // are present.
                    if (propertyValue != null)
                    {
                        string name = propertyValue as string;
                        // Length is measured in GB2312 bytes, so each Chinese character counts as
                        // two bytes and each ASCII character as one. For example, 15 Chinese
                        // characters give 30 bytes and pass, while 16 give 32 bytes and fail.
                        var length = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(name);
                        // An empty string has zero bytes and gets the empty-text error before the
                        // length and character checks run.
                        if (length < 1)
                        {
                            result = new SEMObjectValidationError[] { new SEMObjectValidationError(SR.TextEmptyError(adGroup.GetPropertyName(propertyName)), adGroup, propertyName) };
                        }
                        else if (length > 30)
                        {
                            result = new SEMObjectValidationError[] { new SEMObjectValidationError(SR.TextFieldLengthError(adGroup.GetPropertyName(propertyName), "30"), adGroup, propertyName) };
                        }
                        else if (!System.Text.RegularExpressions.Regex.IsMatch(name, @"^[a-zA-Z_0-9一-龥-]+$"))
                        {
                            result = new SEMObjectValidationError[] { new SEMObjectValidationError("推广组名称支持的字符为：字母、数字、汉字、中划线和下划线。", adGroup, propertyName) };
                        }
                    }
                    break;

                case "Price":
                    if (propertyValue != null)
                    {
                        // The value is unboxed directly as a double, so callers must pass a boxed
                        // double for Price.
                        double bid = (double)propertyValue;
                        // Both bounds are inclusive. For example, 0.05 and 999.99 pass, while 0.04
                        // and 1000 fail.
                        if (bid >= MinBudget && bid <= MaxBudget)
                        {
                            // Breaking here skips the error below. A null price or an out-of-range
                            // price both fall through to it.
                            break;
                        }
                    }
                    result = new SEMObjectValidationResult[] { new SEMObjectValidationError(SR.AdGroupMaxPriceError1(MinBudget.ToString(), MaxBudget.ToString()), adGroup, propertyName) };
                    break;
                default:
                    break;
            }
            // Returns true exactly when no case set a result, so unrecognised property names
            // always validate.
            return result == null;
        }
        #endregion
    }

    /// <summary>
    /// Format
    /// </summary>
    public class Format
    {
        /// <summary>
        /// Width and height are set only in the constructor, so equality and the hash never change
        /// after a Format is created.
        /// </summary>
        private int width;
        private int height;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="w"></param>
        /// <param name="h"></param>
        public Format(int w, int h)
        {
            width = w;
            height = h;
        }

        /// <summary>
        /// override equals method
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Casting with as makes a null or a non-Format argument compare unequal instead of
            // throwing.
            Format f = obj as Format;

            // Two formats are equal when both width and height match. This is the same pair of
            // fields the hash uses, so equal formats hash alike.
            return (f != null) && f.width == width && f.height == height;
        }
        /// <summary>
        /// override hash code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Width is shifted into the upper 16 bits and XORed with height. For 300 by 250, 300
            // << 16 is 19660800, and XOR with 250 gives 19661050.
            return (width << 16) ^ height;
        }

    }
}
