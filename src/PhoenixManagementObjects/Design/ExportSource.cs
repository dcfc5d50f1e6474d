/*
 * Describes which part of an account an export covers. An empty selection means the whole account;
 * otherwise only the campaigns added through AppendObject count, each with its own ad-group list.
 * GetCampaigns and GetAdGroups apply that fallback and cast the results to the caller's type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// 描述输出对象的来源
    /// </summary>
    public class ExportSource
    {
        private Dictionary<SEMObjects.SEMCampaignBase, IEnumerable<SEMObjects.SEMAdGroupBase>> specifiedObjects;

        public SEMObjects.SEMAccountBase Account { get; private set; }

        public IEnumerable<KeyValuePair<SEMObjects.SEMCampaignBase, IEnumerable<SEMObjects.SEMAdGroupBase>>> SpecifiedObjects
        {
            get { return this.specifiedObjects; }
        }

        public ExportSource(SEMObjects.SEMAccountBase account)
        {
            if (account == null)
            {
                throw new ArgumentNullException();
            }
            this.Account = account;
            this.specifiedObjects = new Dictionary<SEMObjects.SEMCampaignBase, IEnumerable<SEMObjects.SEMAdGroupBase>>();
        }

        public void AppendObject(SEMObjects.SEMCampaignBase campaign, IEnumerable<SEMObjects.SEMAdGroupBase> adGroups)
        {
            // Dictionary.Add throws if the same campaign is appended twice. A null adGroups list
            // is accepted and later reads as all of that campaign's ad groups.
            specifiedObjects.Add(campaign, adGroups);
        }

        public IEnumerable<T> GetCampaigns<T>()
        {
            if (this.specifiedObjects.Count == 0)
            {
                return this.Account.Campaigns.Cast<T>();
            }
            return this.specifiedObjects.Keys.Cast<T>();
        }

        public IEnumerable<T> GetAdGroups<T>(SEMObjects.SEMCampaignBase campaign)
        {
            IEnumerable<SEMObjects.SEMAdGroupBase> adGroups = null;
            // Returns every ad group of the campaign when nothing was selected, when this campaign
            // was not appended, or when it was appended with null.
            if (this.specifiedObjects.Count == 0 || !this.specifiedObjects.TryGetValue(campaign, out adGroups) || adGroups == null)
            {
                return campaign.AdGroups.Cast<T>();
            }
            return adGroups.Cast<T>();
        }
    }
}
