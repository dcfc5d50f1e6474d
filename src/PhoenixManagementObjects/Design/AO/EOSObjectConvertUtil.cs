/*
 * Turns an EOS recommendation schema into a list of new Phoenix campaign objects for an account.
 * Each recommended plan becomes a campaign, and each of its units becomes an ad group. Each unit's
 * words become keywords and its ideas become ads. Objects are built top-down, and each ad group,
 * keyword and ad has its Parent set to the object just created above it. Campaign names are
 * adjusted so they do not overlap with names of the account's existing children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects.AO;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects.AO.Online;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public class EOSObjectConvertUtil
    {
        public static List<SEMObjectBase> ConvertEosSchemaToPhoenixCampaigns(SEMAccountBase account, EosSchemaRes schema)
        {
            List<SEMObjectBase> returnValue = new List<SEMObjectBase>();
            // A null schema or a plan count of zero gives an empty list, and the plan list itself
            // is not read in that case.
            if (schema == null || schema.recmplancount == 0)
            {
                return returnValue;
            }
            foreach (var plan in schema.recmplanlist)
            {
                SEMObjectBase campaign = CreateCampaign(account, plan);
                returnValue.Add(campaign);
            }
            return returnValue;
        }

        private static PhoenixCampaign CreateCampaign(SEMAccountBase account, EosPlan2Dr plan)
        {
            PhoenixCampaign campaign = PhoenixObjectUtils.CreateCampaign(account, false);
            campaign.Name = GetUniqueName(account, plan.recmplanname);
            if (plan.recmunitlist != null && plan.recmunitlist.Count > 0)
            {
                foreach (var unit in plan.recmunitlist)
                {
                    campaign.Children.Add(CreateAdgroup(campaign, unit));
                }
            }
            return campaign;
        }

        private static string GetUniqueName(SEMAccountBase account, string planName)
        {
            string uniqueName = planName;
            if (account != null)
            {
                int number = 1;
                // Matching is by substring, not equality. With plan name "Shoes" and an existing
                // child "Summer Shoes", "Shoes" counts as taken, so "Shoes1" is tried, then
                // "Shoes2", until no child name contains the candidate. With a null account the
                // plan name is kept unchanged.
                while (account.Children.ToList().Exists(x => { return x.Name.Contains(uniqueName); }))
                {
                    uniqueName = planName + number++;
                }
            }
            return uniqueName;
        }

        private static PhoenixAdGroup CreateAdgroup(SEMObjectBase parent, EosUnit2Dr unit)
        {
            PhoenixAdGroup adgroup = PhoenixObjectUtils.CreateAdGroup(parent, false);
            adgroup.Pause = false;
            // The unit bid becomes the group's maximum price, while each keyword carries its own
            // bid as Price in CreateKeyword.
            adgroup.MaxPrice = unit.recmunitbid;
            adgroup.Name = unit.recmunitname;
            adgroup.Parent = parent;
            if (unit.recmwordlist != null && unit.recmwordlist.Count > 0)
            {
                foreach (var word in unit.recmwordlist)
                {
                    // Words whose isdel equals 1 are dropped, and any other value keeps the
                    // keyword. Ideas below are added without such a filter.
                    if (word.isdel != 1)
                    {
                        adgroup.Keywords.Add(CreateKeyword(adgroup, word));
                    }
                }
            }
            if (unit.recmidealist != null && unit.recmidealist.Count > 0)
            {
                foreach (var idea in unit.recmidealist)
                {
                    adgroup.Ads.Add(CreateAd(adgroup, idea));
                }
            }

            return adgroup;
        }

        private static PhoenixAd CreateAd(SEMObjectBase parent, EosIdea2Dr idea)
        {
            PhoenixAd ad = PhoenixObjectUtils.CreateAd();
            ad.Parent = parent;
            ad.Title = idea.title;
            ad.Description1 = idea.desc1;
            ad.Description2 = idea.desc2;
            return ad;
        }

        private static PhoenixOrderItem CreateKeyword(SEMObjectBase parent, GarveRel.PhoenixManagementObjects.AO.Online.EosRecmWord word)
        {
            PhoenixOrderItem keyword = PhoenixObjectUtils.CreateKeyword();
            keyword.Name = word.showword;
            keyword.Pause = false;
            keyword.Price = word.bid;
            keyword.MatchType = ConvertToMatchType(word.wmatch);
            keyword.Parent = parent;
            return keyword;
        }

        /// <summary>
        /// Maps the numeric wmatch to a match type: 15 gives PhraseMatch, 31 gives BroadDq and 63
        /// gives AbroadMatch.
        /// </summary>
        private static com.phoenix.v2.KeywordTypeMatchType ConvertToMatchType(int wmatch)
        {
            switch (wmatch)
            {
                case 15:
                    return com.phoenix.v2.KeywordTypeMatchType.PhraseMatch;
                case 31:
                    return com.phoenix.v2.KeywordTypeMatchType.BroadDq;
                case 63:
                    return com.phoenix.v2.KeywordTypeMatchType.AbroadMatch;
                // Any other value, including 0, falls back to PhraseMatch, the same result as 15.
                default:
                    return com.phoenix.v2.KeywordTypeMatchType.PhraseMatch;
            }
        }
    }
}
