/*
 * Moves the shared current-parent selection to a given object, and decides whether a page of a
 * given object type may be added under the current parent. JumpToCurrentParent writes the object
 * into the QuickEditorSourceObject singleton, then selects what the singleton holds in the
 * ad-object tree. Beidou_CheckCanAdd branches first on the target type and then on whether the
 * current parent is an account, campaign or ad group. It scans account → campaigns → ad groups, or
 * campaign → ad groups, for at least one ad group that meets the rule for that type. When none
 * qualifies it shows a notice box and returns false; every other path returns true.
 */
using GarveRel.Beidou.Entity;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using System;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    public partial class BeidouEditorPanel : MainEditorPanel
    {
        /// <summary>
        /// The singleton is written first so that the tree selection on the next line reads the new
        /// parent. The node selected is whatever the singleton returns after the assignment, not
        /// the argument itself.
        /// </summary>
        public void JumpToCurrentParent(SEMObjectBase obj)
        {
            QuickEditorSourceObject.Instance.CurrentParent = obj;
            beidouTreePanel.AdObjTree.SelectTreeNode(QuickEditorSourceObject.Instance.CurrentParent);
        }

        /// <summary>
        /// Returns false, after showing a notice, only when no ad group in scope meets the rule for
        /// targetPageType. Target types not listed here, and parents that are not an account,
        /// campaign or ad group, leave canAdd true and are allowed.
        /// </summary>
        bool Beidou_CheckCanAdd(SEMObjectType targetPageType)
        {
            // For keywords an ad group qualifies only when its TargetRangeType is Custom. Account
            // scope needs one such group in any campaign; campaign scope needs one among the
            // campaign's own children.
            if (targetPageType == SEMObjectType.BeidouKeyword)
            {
                var canAdd = true;
                string messagePrefix = null;
                switch (sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        // The inner Where/Count counts the qualifying ad groups in one campaign,
                        // and the outer one counts campaigns with at least one. Example: two
                        // campaigns, one empty and one holding a Custom group, give inner counts 0
                        // and 1 and an outer count of 1, so canAdd is true. Each child is cast
                        // with as, so every child at this level must be a BeidouAdGroup or the
                        // member access throws.
                        canAdd = sourceObject.CurrentParent.Children.Where((cam) =>
                        {
                            return cam.Children.Where((adgroup) =>
                            {
                                return (adgroup as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.Custom;
                            }).Count() > 0;
                        }).Count() > 0;
                        messagePrefix = "账户下没有";
                        break;
                    case SEMObjectType.Campaign:
                        // Same test one level down: the campaign's direct children are treated as
                        // ad groups, and one Custom group is enough.
                        canAdd = sourceObject.CurrentParent.Children.Where((adgroup) =>
                        {
                            return (adgroup as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.Custom;
                        }).Count() > 0;
                        messagePrefix = "推广计划下没有";
                        break;
                    case SEMObjectType.AdGroup:
                        // For an ad group the check runs on that group alone, and messagePrefix stays null.
                        // The message then starts with the bare phrase and has no account or
                        // campaign prefix.
                        canAdd = (sourceObject.CurrentParent as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.Custom;
                        break;
                    default:
                        break;
                }

                if (!canAdd)
                {
                    // messagePrefix ends in a negative ("has no"), so the message reads as "there is no ad
                    // group whose network is the whole network", which is the reverse of the
                    // Partial condition tested above. Keep the wording in step with the predicate.
                    SageMessageBox.Show(messagePrefix + "投放网络为全网的推广组，无法设置" + SEMObjectUtils.GetObjectTypeText(targetPageType) + "。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            else if (targetPageType == SEMObjectType.QTWord)
            {
                // QT words need a Custom range and also a DisplayType other than Spot. A Custom
                // group with Spot display does not count, and the message names both exclusions:
                // whole network or spot display.
                var canAdd = true;
                string messagePrefix = null;
                switch (sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        canAdd = sourceObject.CurrentParent.Children.Where((cam) =>
                        {
                            return cam.Children.Where((adgroup) =>
                            {
                                return (adgroup as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.Custom &&
                                    !((adgroup as BeidouAdGroup).DisplayType == AdgroupDisplayTypes.Spot);
                            }).Count() > 0;
                        }).Count() > 0;
                        messagePrefix = "账户下没有";
                        break;
                    case SEMObjectType.Campaign:
                        canAdd = sourceObject.CurrentParent.Children.Where((adgroup) =>
                        {
                            return (adgroup as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.Custom &&
                                    !((adgroup as BeidouAdGroup).DisplayType == AdgroupDisplayTypes.Spot);
                        }).Count() > 0;
                        messagePrefix = "推广计划下没有";
                        break;
                    case SEMObjectType.AdGroup:
                        // The as cast gives null if the parent is not a BeidouAdGroup, and the
                        // next line then throws, as in the other ad-group cases.
                        var adgroup = sourceObject.CurrentParent as BeidouAdGroup;
                        canAdd = adgroup.TargetRangeType == AdgroupTargetRangeType.Custom
                            && !(adgroup.DisplayType == AdgroupDisplayTypes.Spot);
                        break;
                    default:
                        break;
                }

                if (!canAdd)
                {
                    SageMessageBox.Show(messagePrefix + "投放网络为全网或展现类型为贴片的推广组，无法设置" + SEMObjectUtils.GetObjectTypeText(targetPageType) + "。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            else if (targetPageType == SEMObjectType.BD_TopicKeywordPage)
            {
                // Topic keyword pages test AdGroupTargetType == Special instead of the range type.
                // The prefixes here carry no negative because the fixed text that follows begins
                // with "has no" itself.
                var canAdd = true;
                string messagePrefix = null;
                switch (sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        canAdd = sourceObject.CurrentParent.Children.Where((cam) =>
                        {
                            return cam.Children.Where((adgroup) =>
                            {
                                return (adgroup as BeidouAdGroup).AdGroupTargetType == AdgroupTargetInfoType.Special;
                            }).Count() > 0;
                        }).Count() > 0;
                        messagePrefix = "账户下";
                        break;
                    case SEMObjectType.Campaign:
                        canAdd = sourceObject.CurrentParent.Children.Where((adgroup) =>
                        {
                            return (adgroup as BeidouAdGroup).AdGroupTargetType == AdgroupTargetInfoType.Special;
                        }).Count() > 0;
                        messagePrefix = "推广计划下";
                        break;
                    case SEMObjectType.AdGroup:
                        canAdd = (sourceObject.CurrentParent as BeidouAdGroup).AdGroupTargetType == AdgroupTargetInfoType.Special;
                        break;
                    default:
                        break;
                }

                if (!canAdd)
                {
                    // The notice reads as "(account/campaign) has no ad group whose behaviour is
                    // following specified keywords, cannot add keywords". With an ad-group parent
                    // the prefix is null and only the fixed text is shown.
                    SageMessageBox.Show(messagePrefix + "没有行为是关注指定关键词的推广组，无法添加关键词。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            else if (targetPageType == SEMObjectType.ImageAd)
            {
                var canAdd = true;
                string messagePrefix = null;
                // Image ads need any ad group whose DisplayType is anything but Mobile. The notice
                // says only that there are no ad groups, so it also appears when groups exist but
                // all of them are Mobile.
                switch (sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        canAdd = sourceObject.CurrentParent.Children.Where((cam) =>
                        {
                            return cam.Children.Where((adgroup) =>
                            {
                                return (adgroup as BeidouAdGroup).DisplayType != AdgroupDisplayTypes.Mobile;
                            }).Count() > 0;
                        }).Count() > 0;
                        messagePrefix = "账户下";
                        break;
                    case SEMObjectType.Campaign:
                        canAdd = sourceObject.CurrentParent.Children.Where((adgroup) =>
                        {
                            return (adgroup as BeidouAdGroup).DisplayType != AdgroupDisplayTypes.Mobile;
                        }).Count() > 0;
                        messagePrefix = "推广计划下";
                        break;
                    case SEMObjectType.AdGroup:
                        canAdd = (sourceObject.CurrentParent as BeidouAdGroup).DisplayType != AdgroupDisplayTypes.Mobile;
                        break;
                    default:
                        break;
                }

                if (!canAdd)
                {
                    SageMessageBox.Show(messagePrefix + "没有推广组，无法添加图片创意。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            else if (targetPageType == SEMObjectType.WordAd)
            {
                var canAdd = true;
                string messagePrefix = null;
                // Word ads test only the lowest bit of DisplayType's integer value, so more than
                // one enum value can pass. Example: an underlying value of 3 gives 3 & 1 = 1 and
                // qualifies, while 2 gives 0 and does not. The cast to short keeps the 0-or-1
                // result unchanged.
                switch (sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        canAdd = sourceObject.CurrentParent.Children.Where((cam) =>
                        {
                            return cam.Children.Where((adgroup) =>
                            {
                                return (short)((int)(adgroup as BeidouAdGroup).DisplayType & 1) == 1;
                            }).Count() > 0;
                        }).Count() > 0;
                        messagePrefix = "账户下";
                        break;
                    case SEMObjectType.Campaign:
                        canAdd = sourceObject.CurrentParent.Children.Where((adgroup) =>
                        {
                            return (short)((int)(adgroup as BeidouAdGroup).DisplayType & 1) == 1;
                        }).Count() > 0;
                        messagePrefix = "推广计划下";
                        break;
                    case SEMObjectType.AdGroup:
                        canAdd = (short)((int)(sourceObject.CurrentParent as BeidouAdGroup).DisplayType & 1) == 1;
                        break;
                    default:
                        break;
                }

                if (!canAdd)
                {
                    // The notice text says "no ad group whose display type is fixed". It
                    // corresponds to the low-bit test above, not to a single enum value.
                    SageMessageBox.Show(messagePrefix + "没有展现类型为固定的推广组，无法添加文字创意。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            else if (targetPageType == SEMObjectType.SiteDel
                || targetPageType == SEMObjectType.QtWordDel)
            {
                var canAdd = true;
                string messagePrefix = null;
                // There is no ad-group case here. With an ad group as parent, canAdd stays true, so
                // filter sites and excluded keywords are always allowed.
                switch (sourceObject.CurrentParentType)
                {
                    // Filter sites and excluded keywords only need some ad group to exist. Under
                    // an account that means any campaign with at least one child; under a
                    // campaign, at least one child. Children are only counted, not cast, so no
                    // BeidouAdGroup type is assumed in this branch.
                    case SEMObjectType.Account:
                        canAdd = sourceObject.CurrentParent.Children.Where((cam) =>
                        {
                            return cam.Children.Count() > 0;
                        }).Count() > 0;
                        messagePrefix = "账户下";
                        break;
                    case SEMObjectType.Campaign:
                        canAdd = sourceObject.CurrentParent.Children.Count() > 0;
                        messagePrefix = "推广计划下";
                        break;
                    default:
                        break;
                }

                if (!canAdd)
                {
                    // Both types share one check and differ only in the message. The outer
                    // condition admits only these two types, so one of the two Show calls always
                    // runs before the return.
                    if (targetPageType == SEMObjectType.SiteDel)
                    {
                        SageMessageBox.Show(messagePrefix + "没有推广组，无法添加过滤网站。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (targetPageType == SEMObjectType.QtWordDel)
                    {
                        SageMessageBox.Show(messagePrefix + "没有推广组，无法添加排除关键词。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // Returns false for either type after its own message has been shown.
                    return false;
                }
            }

            // Reached when no branch rejected the add, including every target type that has no
            // rule above.
            return true;
        }
    }
}
