/*
 * Decides whether a keyword optimization idea should be shown under a filter and, if so, builds a
 * copy that keeps only the items still worth showing. IsSatisfiedForDisplay rejects ideas that
 * have no items, or whose filter names an object type other than a keyword. It then drops each
 * item whose positive ID points to a missing, deleted or parentless keyword, and applies a rule
 * chosen by the idea's ID. The private checks compare a keyword's live price, match type or pause
 * state with the recommendation stored in the item's properties. An idea that is shown is rebuilt
 * as a fresh instance of the same runtime type, and the kept items are added to that copy rather
 * than to the original.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using com.phoenix.v2;

namespace GarveRel.SEMObjectManagement.AO
{
    public class AOKeywordIdeaDisplayStrategy : IIdeaShow
    {
        #region IIdeaShow Members

        public bool IsSatisfiedForDisplay(AOIdeaBase original, AOFilter filter, out AOIdeaBase idea)
        {
            // The out value stays null on every false return, so callers may only use it when true
            // comes back.
            idea = null;

            if (original.DataItems == null || original.DataItems.Count == 0)
            {
                return false;
            }

            //目标对象类型不满足过滤条件
            if (filter.ObjectDetailType.HasValue && filter.ObjectDetailType.Value != SEMObjectDetailType.Unknown
                && filter.ObjectDetailType.Value != SEMObjectDetailType.PhoenixKeyword)
            {
                // The filter passes when it has no object type, or when its type is Unknown or
                // PhoenixKeyword.
                return false;
            }

            List<AOIdeaItemBase> items = new List<AOIdeaItemBase>();
            PhoenixOrderItem source;
            foreach (AOIdeaItemBase item in original.DataItems)
            {
                // When the target is not a PhoenixOrderItem the cast gives null, and the next
                // check acts on that only for items with a positive ID.
                source = item.Target as PhoenixOrderItem;

                // Items with an ID of zero or below skip this check and reach the switch even when
                // their target is null or deleted.
                if (item.ID > 0 && (source == null || source.LocalStatus == SEMObjectStatus.Delete || source.Parent == null))
                {
                    continue;
                }

                // The rule is picked by the idea's ID, not the item's, so every item of one idea
                // goes through the same test.
                switch (original.ID)
                {
                    // For price ideas an item is kept only while the keyword's current bid is
                    // below the recommended one.
                    case 111:
                    case 116:
                    case 203:
                        {
                            if (!NeedModifyPrice(source, item))
                            {
                                continue;
                            }
                            items.Add(item);
                        }
                        break;
                    // For these IDs the stored status decides, and items already marked Finished
                    // are dropped. The price, match type and pause groups above ignore Status and
                    // test the keyword's live state instead.
                    case 105:
                    case 204:
                        {
                            if (!NeedModifyMatchType(source, item))
                            {
                                continue;
                            }
                            items.Add(item);
                        }
                        break;
                    case 114:
                        {
                            if (!NeedModifyPause(source, item))
                            {
                                continue;
                            }
                            items.Add(item);
                        }
                        break;
                    case 107:
                    case 109:
                    case 110:
                    case 112:
                    case 113:
                    case 115:
                    case 205:
                    case 301:
                    case 501:
                    case 502:
                    case 503:
                    case 504:
                        {
                            if (item.Status == OptimizeStatus.Finished)
                            {
                                continue;
                            }
                            items.Add(item);
                        }
                        break;
                    // For these IDs every item that passed the target check is kept.
                    case 303:
                    case 401:
                        {
                            items.Add(item);
                        }
                        break;
                    // Unlisted IDs keep no items, so an idea with such an ID is never shown.
                    default:
                        continue;
                }

            }//end: foreach

            if (items.Count == 0)
            {
                return false;
            }

            // Activator needs a public parameterless constructor on the idea's runtime type.
            // CopyTo fills the fresh instance from the original, and the kept items are appended
            // afterwards.
            idea = original.CopyTo(Activator.CreateInstance(original.GetType()) as AOIdeaBase);
            idea.DataItems.AddRange(items);

            return true;
        }

        /// <summary>
        /// The effective bid is the keyword's own price or, when that is null, its ad group's
        /// MaxPrice. For example, with price null, MaxPrice 1.5 and recmbid 2.0, the test 1.5 &lt;
        /// 2.0 gives true; a price of 2.0 gives false, because an equal bid needs no change. The
        /// recmbid property must hold a boxed double for the cast to work.
        /// </summary>
        private bool NeedModifyPrice(PhoenixOrderItem source, AOIdeaItemBase item)
        {
            double bidPrice = (double)item.Properties[AOItemProperties.recmbid];

            return (source.Price.HasValue ? source.Price.Value : source.ParentAdGroup.MaxPrice.Value) < bidPrice;
        }

        /// <summary>
        /// Returns false only when the keyword already has an explicit match type equal to the
        /// recommended one. A null match type always counts as needing a change.
        /// </summary>
        private bool NeedModifyMatchType(PhoenixOrderItem source, AOIdeaItemBase item)
        {
            KeywordTypeMatchType matchType = (KeywordTypeMatchType)item.Properties[AOItemProperties.recmwmatch];

            //source.MatchType不为NULL就是自定义匹配，本身处于复杂状态，所以不进入此分支
            if (source.MatchType.HasValue && source.MatchType.Value == matchType)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null pause state counts as needing a change. Otherwise the pause flag itself is
        /// returned, so a paused keyword (true) is shown and a running one (false) is not.
        /// </summary>
        private bool NeedModifyPause(PhoenixOrderItem source, AOIdeaItemBase item)
        {
            if (source.Pause == null)
            {
                return true;
            }

            return source.Pause.GetValueOrDefault();
        }

        private bool NeedShowKeyword(AOIdeaItemBase item)
        {
            long accountId = (long)item.Properties[AOItemProperties.planid];//这里设为账户的实际id
            string campName = (string)item.Properties[AOItemProperties.planname];

            long groupId = (long)item.Properties[AOItemProperties.unitid];
            string unitName = (string)item.Properties[AOItemProperties.unitname];

            var campaignDetail = SEMObjectManagementManager.Manager.GetObject(accountId, SEMObjectDetailType.PhoenixCampaign);
            var adGroupDetail = SEMObjectManagementManager.Manager.GetObject(groupId, SEMObjectDetailType.PhoenixAdGroup);

            //如果实际id为正，但在任务详情里找不到对应的对象：过期任务
            if ((accountId > 0 && campaignDetail == null) || (groupId > 0 && adGroupDetail == null))
            {
                return false; 
            }

            //当实际id没有的时候就根据名字来匹配
            //如果找不到计划： 可能为过期任务，也否新建计划，均显示
            if (campaignDetail == null)
            {
                campaignDetail = SEMObjectManagementManager.Manager.CurrentAccount.Children.FirstOrDefault(x => x.Name == campName);
            }
            if (campaignDetail == null)
            {
                return true;
            }

            //如果实际id没有的时候就根据名字来匹配
            //如果找不到单元： 可能为过期任务，也否新建单元，均显示
            if (adGroupDetail == null)
            {
                adGroupDetail = campaignDetail.Children.FirstOrDefault(x => x.Name == unitName);
            }
            if (adGroupDetail == null)
            {
                return true;
            }

            var keyword = (adGroupDetail as PhoenixAdGroup).Keywords.FirstOrDefault(x => x.Name == (string)item.Properties[AOItemProperties.showWord]);

            if (keyword != null)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
