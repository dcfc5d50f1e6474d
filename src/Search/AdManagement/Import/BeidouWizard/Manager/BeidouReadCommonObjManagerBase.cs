/*
 * Resolves the campaign and ad group that an imported Beidou row belongs to. It looks first among
 * existing objects and then among objects created earlier in this import. The inherited
 * dictionaries map a campaign name to a dictionary from group name to group. DictExistParent and
 * DictExistCampaign hold existing objects, and DictNewParent and DictNewCampaign hold new ones.
 * FindParent creates missing campaigns and groups and records them in NewCampaigns and
 * NewAdGroups, so later rows with the same names reuse the same objects.
 */
using System.Collections.Generic;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    /// <summary>
    /// 北斗读取公用对象的管理器基类。
    /// </summary>
    public class BeidouReadCommonObjManagerBase : ReadExcelManagerBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="expara">扩展参数对象</param>
        public BeidouReadCommonObjManagerBase(ExParameter expara)
            : base(expara) { }

        #region Methods

        /// <summary>
        /// 在已存在对象中查找父级对象函数。
        /// </summary>
        /// <param name="parent">档案默认父级对象（推广计划/推广组）</param>
        /// <param name="campaignName">推广计划名称（非查询条件）</param>
        /// <param name="adGroupName">推广组名称（查询条件）</param>
        /// <param name="existeCam">找父级对象时是否使用了已存在推广计划</param>
        /// <returns>父级对象</returns>
        public SEMObjectBase BeidouFindParent(SEMObjectBase parent, string campaignName, string adGroupName, out bool existeCam) {
            // Only existing objects are searched. existeCam is true whenever the campaign name is
            // found there, even if the group is not. A null or empty name of either kind gives
            // null.
            existeCam = false;
            if (string.IsNullOrEmpty(campaignName) || string.IsNullOrEmpty(adGroupName))
                return null;
            if (DictExistParent.ContainsKey(campaignName)) {
                existeCam = true;
                var dict = DictExistParent[campaignName];
                var cam = DictExistCampaign[campaignName];
                if (dict.ContainsKey(adGroupName))
                    return dict[adGroupName];
            }
            return null;
        }

        /// <summary>
        /// 查找父级对象函数，找不到时新建推广计划和推广组。
        /// </summary>
        /// <param name="parent">档案默认父级对象（推广组）</param>
        /// <param name="campaignName">推广计划名称（非查询条件）</param>
        /// <param name="adGroupName">推广组名称（查询条件）</param>
        /// <returns>父级对象</returns>
        public override SEMObjectBase FindParent(SEMObjectBase parent, string campaignName, string adGroupName)
        {
            BeidouCampaign camp = null;
            BeidouAdGroup grp = null;
            if (DictExistParent.ContainsKey(campaignName))
            {
                var dict = DictExistParent[campaignName];
                camp = DictExistCampaign[campaignName] as BeidouCampaign;
                if (dict.ContainsKey(adGroupName))
                    return dict[adGroupName];
            }
            // If the campaign name is known both as existing and as new, camp ends up holding the
            // new campaign.
            if (DictNewParent.ContainsKey(campaignName))
            {
                var dict = DictNewParent[campaignName];
                camp = DictNewCampaign[campaignName] as BeidouCampaign;
                if (dict.ContainsKey(adGroupName))
                    return dict[adGroupName];
            }
            if (grp == null)
            {
                // A new campaign is made only when neither the existing nor the new dictionaries
                // know the name. It is registered at once, so the check further down finds it and
                // skips the second Add.
                if (camp == null)
                {
                    camp = BeidouObjectUtils.CreateCampaign(parent, false);
                    camp.Name = campaignName;
                    camp.Parent = parent;
                    this.NewCampaigns.Add(camp);
                    DictNewParent.Add(campaignName, new Dictionary<string, SEMObjectBase>());
                    DictNewCampaign.Add(campaignName, camp);
                }
                // The new group is parented to camp, even when camp is an existing campaign.
                grp = BeidouObjectUtils.CreateAdGroup(parent, false);
                grp.Name = adGroupName;
                if (grp != null && camp != null)
                    grp.Parent = camp;
                this.NewAdGroups.Add(grp);
                // This branch is reached when camp came from the existing campaigns. That existing
                // campaign is then also registered in the new dictionaries, so later groups under
                // the same name are found there.
                if (!DictNewParent.ContainsKey(campaignName))
                {
                    DictNewParent.Add(campaignName, new Dictionary<string, SEMObjectBase>());
                    DictNewCampaign.Add(campaignName, camp);
                }
                DictNewParent[campaignName].Add(adGroupName, grp);
            }
            return grp;
        }

        #endregion
    }
}
