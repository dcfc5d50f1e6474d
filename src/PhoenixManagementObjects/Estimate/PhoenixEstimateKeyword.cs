/*
 * Builds a keyword for estimate requests out of an existing order item. Clone copies a
 * PhoenixOrderItem's identity, state and keyword fields into a new PhoenixEstimateKeyword. It also
 * turns the item's campaign and ad group ancestors into PlanID and UnitID. KeywordPrice gives the
 * bid, falling back to the parent ad group's MaxPrice when the keyword has none. RegionTarget and
 * phoenixEstimateResult are plain holders with no logic here.
 */
using System;

using GarveRel.SEMObjects;
using com.phoenix.v2;
namespace GarveRel.PhoenixManagementObjects.Estimate
{
    public class PhoenixEstimateKeyword : PhoenixOrderItem
    {
        public long PlanID { get; set; }

        /// <summary>
        /// True only when Clone found a positive campaign ancestor ID; otherwise PlanID stays 0 and
        /// this flag stays false.
        /// </summary>
        public bool PlanIDSpecified { get; set; }

        public long UnitID { get; set; }

        public bool UnitIDSpecified { get; set; }

        /// <summary>
        /// Price reads null when the native price is unset or not positive, so a keyword priced 0
        /// takes the fallback. For example, with a parent ad group whose MaxPrice is 1.5 the result
        /// is 1.5, and with no MaxPrice it is 0.
        /// </summary>
        public double KeywordPrice
        {
            get
            {
                if (Price == null && this.Parent is PhoenixAdGroup)
                {
                    if ((this.Parent as PhoenixAdGroup).MaxPrice != null)
                    {
                        return (this.Parent as PhoenixAdGroup).MaxPrice.Value;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return this.Price.Value;
                }
            }
        }

        public string[] RegionTarget { get; set; }

        public PhoenixEstimateResult phoenixEstimateResult { get; set; }

        /// <summary>
        /// 克隆关键词
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static PhoenixEstimateKeyword Clone(SEMObjectBase source)
        {
            PhoenixEstimateKeyword keyword = new PhoenixEstimateKeyword();
            PhoenixOrderItem orderItem = source as PhoenixOrderItem;

            if (orderItem != null)
            {
                keyword.LocalState = SEMObjectStates.Normal;
                keyword.LocalStatus = SEMObjectStatus.Original;
                keyword.ID = orderItem.ID;
                keyword.AccountId = orderItem.AccountId;
                keyword.ParentID = orderItem.ParentID;
                keyword.Name = orderItem.Name;
                keyword.LastUpdateTime = orderItem.LastUpdateTime;
                keyword.TrackingId = orderItem.TrackingId;

                if (orderItem.Parent != null)
                {
                    keyword.Parent = orderItem.Parent;
                }

                keyword.LinkUrl = orderItem.LinkUrl;
                keyword.MobileLinkUrl = orderItem.MobileLinkUrl;
                keyword.MatchType = orderItem.MatchType;
                keyword.Keyword = orderItem.Keyword;
                // This goes through the Price setter, so a null source price is stored as 0,
                // marked specified, and still reads back as null.
                keyword.Price = orderItem.Price;
                keyword.Pause = orderItem.Pause;
                keyword.Status = orderItem.Status;
                keyword.Quality = orderItem.Quality;
                keyword.MobileQuality = orderItem.MobileQuality;
                keyword.Performance = orderItem.Performance;
                keyword.Monitors = orderItem.Monitors;

                Int64 parentId;
                // One out variable serves both lookups. Each ID and its Specified flag are set
                // only when the lookup succeeds with a positive value.
                if (orderItem.TryGetAncestor(SEMObjectType.Campaign, out parentId))
                {
                    if (parentId > 0)
                    {
                        keyword.PlanID = parentId;
                        keyword.PlanIDSpecified = true;
                    }
                }
                if (orderItem.TryGetAncestor(SEMObjectType.AdGroup, out parentId))
                {
                    if (parentId > 0)
                    {
                        keyword.UnitID = parentId;
                        keyword.UnitIDSpecified = true;
                    }
                }


            }

            return keyword;
        }

    }
}
