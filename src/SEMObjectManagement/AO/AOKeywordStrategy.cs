/*
 * Applies a keyword optimization idea to the account according to its suggestion type. Price and
 * match type suggestions write the recommended value onto each target keyword inside a
 * ChangedMapDisabler scope, then push all targets with one UpdateObjects call. Pause suggestions
 * send Pause=false through UpdateObjects directly. Word suggestions reuse or build a keyword for
 * each item, find or create its campaign and ad group, and create the keywords grouped by parent.
 * After each handled type every item is marked Finished and traced; DPA, MODIFY_BAD_KEYWORD and
 * unknown types leave the items untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using GarveRel.Shared.TraceManage;
using com.phoenix.v2;

namespace GarveRel.SEMObjectManagement.AO
{
    public class AOKeywordStrategy : IOptimizeStrategy
    {
        #region IOptimizeStrategy Members

        public void Optimize(AOIdeaBase idea)
        {
            switch (idea.SuggestType)
            {
                case SuggestType.Price:
                    {
                        // The assignments happen inside the disabler scope, and the update call
                        // comes after the scope ends. So the new values are already on the objects
                        // when UpdateObjects runs with a null property and value.
                        using (new ChangedMapDisabler())
                        {
                            idea.DataItems.ForEach(x =>
                            {
                                ((x.Target as PhoenixOrderItem)).Price = (double)x.Properties[AOItemProperties.recmbid];
                            });
                        }
                        SEMObjectManagementManager.Manager.UpdateObjects(idea.DataItems.Select(x => x.Target), null, null);
                        // The trace call sits inside ForEach, so idea.ID is traced once per item
                        // rather than once per idea: an idea with three items records three
                        // traces.
                        idea.DataItems.ForEach(x =>
                        {
                            x.Status = OptimizeStatus.Finished;
                            //跟踪推广方案优化
                            TraceUtils.GetInstance().TraceAccountOptimization(idea.ID);
                        });
                    }
                    break;
                case SuggestType.Pause:
                    {
                        // Here the keyword objects are not changed first; the property name and
                        // the value false are passed, so the update itself sets Pause to false on
                        // every target.
                        SEMObjectManagementManager.Manager.UpdateObjects(idea.DataItems.Select(x => x.Target), PhoenixKeywordProperty.Pause.ToString(), false);
                        idea.DataItems.ForEach(x =>
                        {
                            x.Status = OptimizeStatus.Finished;
                            //跟踪推广方案优化
                            TraceUtils.GetInstance().TraceAccountOptimization(idea.ID);
                        });
                    }
                    break;
                case SuggestType.MatchType:
                    {
                        using (new ChangedMapDisabler())
                        {
                            idea.DataItems.ForEach(x =>
                            {
                                ((x.Target as PhoenixOrderItem)).MatchType = (KeywordTypeMatchType)x.Properties[AOItemProperties.recmwmatch];
                            });
                        }
                        SEMObjectManagementManager.Manager.UpdateObjects(idea.DataItems.Select(x => x.Target), null, null);
                        idea.DataItems.ForEach(x =>
                        {
                            x.Status = OptimizeStatus.Finished;
                            //跟踪推广方案优化
                            TraceUtils.GetInstance().TraceAccountOptimization(idea.ID);
                        });
                    }
                    break;
                case SuggestType.DPA:
                case SuggestType.MODIFY_BAD_KEYWORD:
                    {
                        //这俩动作暂时不做优化
                    }
                    break;
                case SuggestType.Word:
                    {
                        // Select is lazy, so GetPhoenixKeyword runs only when the foreach in
                        // CreateKeywords enumerates the groups. Any campaign or ad group creation
                        // done in GetParent therefore also happens at that point, before the
                        // statuses below are set.
                        CreateKeywords(idea.DataItems.Select(x =>
                        {
                            return GetPhoenixKeyword(x);
                        }));

                        idea.DataItems.ForEach(x =>
                        {
                            x.Status = OptimizeStatus.Finished;
                            //跟踪推广方案优化
                            TraceUtils.GetInstance().TraceAccountOptimization(idea.ID);
                        });
                    }
                    break;
                default:
                    break;
            }
           
        }

        /// <summary>
        /// Groups keywords by their Parent reference, so each ad group gets one CreateObjects call
        /// holding all of its new keywords. GetPhoenixKeyword fills in the parent when one is
        /// missing.
        /// </summary>
        private void CreateKeywords(IEnumerable<SEMObjectBase> keywords)
        {
            var groups = keywords.GroupBy(x => x.Parent);

            foreach (var item in groups)
            {
                SEMObjectManagementManager.Manager.CreateObjects(item.Key, item);
            }
        }
        /// <summary>
        /// An existing target is reused as it is; otherwise a new keyword is built from the item's
        /// properties. Its parent is looked up only when it has none.
        /// </summary>
        private PhoenixOrderItem GetPhoenixKeyword(AOIdeaItemBase item)
        {
            PhoenixOrderItem keyword = null;
            if (item.Target != null)
            {
                keyword = item.Target as PhoenixOrderItem;
            }
            else
            {
                keyword = PhoenixUtility.CreateKeyword(item);
            }

            //只是关键词这种建议就不带建议的Parent了，直接在“任务对象主树中”寻找或新建Parent
            if (keyword.Parent == null)
            {
                keyword.Parent = GetParent(item);
            }

            return keyword;
        }     

        /// <summary>
        /// Finds the ad group for a suggested keyword in this order. First the recommended ad group
        /// by ID, if present and not deleted. Next the campaign by ID, then by exact name among the
        /// current account's campaigns; if none is usable, a new campaign and ad group are created
        /// at once and returned. Otherwise the ad group is matched by name inside that campaign,
        /// and created when it is missing or deleted. Each property must hold exactly the type it
        /// is cast to.
        /// </summary>
        private SEMObjectBase GetParent(AOIdeaItemBase item)
        {
            string showWord = (string)item.Properties[AOItemProperties.showWord];
            string campName = (string)item.Properties[AOItemProperties.recmplanname];
            string adgroupName = (string)item.Properties[AOItemProperties.recmunitname];
            long campId = (long)item.Properties[AOItemProperties.recmplanid];
            long adgroupId = (long)item.Properties[AOItemProperties.recmunitid];

            var adGroup = SEMObjectManagementManager.Manager.GetObject(adgroupId, SEMObjectDetailType.PhoenixAdGroup);
            if (adGroup != null && adGroup.LocalStatus != SEMObjectStatus.Delete)
            {
                return adGroup;
            }

            var campaign = SEMObjectManagementManager.Manager.GetObject(campId, SEMObjectDetailType.PhoenixCampaign);

            //利用订单ID找不到推荐计划，则利用建议的名字找一下（有序性的任务）
            if (campaign == null || campaign.LocalStatus == SEMObjectStatus.Delete)
            {
                // Only the first campaign with this exact, case-sensitive name is looked at, and
                // null or empty names never match.
                campaign = SEMObjectManagementManager.Manager.CurrentAccount.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(campName));
            }

            if (campaign == null || campaign.LocalStatus == SEMObjectStatus.Delete)
            {
                //新建，带入父Id（账户或计划Id）
                campaign = PhoenixUtility.CreateCampaign(campName);
                //立即创建
                SEMObjectManagementManager.Manager.CreateObject(SEMObjectManagementManager.Manager.CurrentAccount, campaign); //立即创建
                // The campaign is created under the current account first, and the ad group is
                // then created with that new campaign as its parent.
                adGroup = PhoenixUtility.CreateAdGroup(adgroupName);
                //立即创建
                SEMObjectManagementManager.Manager.CreateObject(campaign, adGroup);
                return adGroup;
            }

            // The same first-match, non-empty-name rule as for campaigns, applied here to the
            // campaign's children.
            adGroup = campaign.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(adgroupName));

            if (adGroup == null || adGroup.LocalStatus == SEMObjectStatus.Delete)
            {
                //新建推荐单元，带入父Id（账户或计划Id）
                adGroup = PhoenixUtility.CreateAdGroup(adgroupName);
                SEMObjectManagementManager.Manager.CreateObject(campaign, adGroup);
            }
            return adGroup;
        }

        #endregion
    }
}
