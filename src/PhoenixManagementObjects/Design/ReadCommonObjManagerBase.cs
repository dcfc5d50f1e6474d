/*
 * Resolves, or creates, the campaign and ad group that each imported row belongs to. It looks
 * names up in the Exist dictionaries, holding objects already present, and then in the New
 * dictionaries, holding objects made during this read. Both are keyed by campaign name and then ad
 * group name. Created objects are also added to NewCampaigns or NewAdGroups. It also returns
 * objects in DuplicateInAccount to the unrecognized table through an overridable row filler, and
 * reports the device of the target campaign.
 */
using System.Collections.Generic;
using System.Data;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// 读取基类
    /// </summary>
    public class ReadCommonObjManagerBase : ReadExcelManagerBase
    {
        public ReadCommonObjManagerBase(ExParameter expara) : base(expara)
        {
        }

        /// <summary>
        /// 找到父层级;如果不存在，则创建。
        /// </summary>
        public override SEMObjectBase FindParent(SEMObjectBase parent, string campaignName, string adGroupName)
        {
            // An empty ad group name means the row attaches directly to a campaign.
            if (string.IsNullOrEmpty(adGroupName))
            {
                return FindParentCampaign(parent, campaignName);
            }
            else
            {
                return FindParentAdGroup(parent, campaignName, adGroupName);
            }
        }

        /// <summary>
        /// 查找父计划
        /// </summary>
        SEMObjectBase FindParentAdGroup(SEMObjectBase parent, string campaignName, string adGroupName)
        {
            PhoenixCampaign findParentCampaign = null;
            PhoenixAdGroup findAdGroup = null;

            // Existing objects are checked first, then new ones; the first ad group found by name
            // is returned. If only the campaign is found, it is remembered, and a match in the New
            // dictionaries overrides one from the Exist dictionaries.
            if (DictExistParent.ContainsKey(campaignName))
            {
                Dictionary<string, SEMObjectBase> adGroups = DictExistParent[campaignName];
                findParentCampaign = DictExistCampaign[campaignName] as PhoenixCampaign;
                if (adGroups.ContainsKey(adGroupName))
                {
                    return adGroups[adGroupName];
                }
            }

            if (DictNewParent.ContainsKey(campaignName))
            {
                Dictionary<string, SEMObjectBase> adGroups = DictNewParent[campaignName];
                findParentCampaign = DictNewCampaign[campaignName] as PhoenixCampaign;
                if (adGroups.ContainsKey(adGroupName))
                {
                    return adGroups[adGroupName];
                }
            }

            // A campaign is created only when neither dictionary knows its name. It is registered
            // in both New dictionaries so later rows reuse it.
            if (findParentCampaign == null)
            {
                findParentCampaign = PhoenixObjectUtils.CreateCampaign(parent, false);
                findParentCampaign.Name = campaignName;
                findParentCampaign.Parent = parent;
                NewCampaigns.Add(findParentCampaign);

                DictNewParent.Add(campaignName, new Dictionary<string, SEMObjectBase>());
                DictNewCampaign.Add(campaignName, findParentCampaign);
            }

            // The ad group is created against the original parent and then reattached to the
            // resolved campaign.
            findAdGroup = (PhoenixAdGroup)PhoenixObjectUtils.CreateAdGroup(parent, false);
            findAdGroup.Name = adGroupName;
            if (findAdGroup != null && findParentCampaign != null)
            {
                findAdGroup.Parent = findParentCampaign;
            }

            NewAdGroups.Add(findAdGroup);

            // Covers a campaign found only among existing objects. A New entry pointing at that
            // existing campaign is made, so the next row naming the same campaign and ad group
            // finds this ad group at the DictNewParent lookup. The earlier lookups ensure the ad
            // group name is not yet in this inner dictionary, so Add does not hit a duplicate key.
            if (!DictNewParent.ContainsKey(campaignName))
            {
                DictNewParent.Add(campaignName, new Dictionary<string, SEMObjectBase>());
                DictNewCampaign.Add(campaignName, findParentCampaign);
            }
            DictNewParent[campaignName].Add(adGroupName, findAdGroup);

            return findAdGroup;
        }

        /// <summary>
        /// 查找父单元
        /// </summary>
        SEMObjectBase FindParentCampaign(SEMObjectBase parent, string campaignName)
        {
            PhoenixCampaign findParentCampaign = null;

            // Same lookup order as for ad groups, with a match in the New dictionaries winning;
            // the campaign is created and registered only when both miss.
            if (DictExistParent.ContainsKey(campaignName))
            {
                Dictionary<string, SEMObjectBase> adGroups = DictExistParent[campaignName];
                findParentCampaign = DictExistCampaign[campaignName] as PhoenixCampaign;
            }

            if (DictNewParent.ContainsKey(campaignName))
            {
                Dictionary<string, SEMObjectBase> adGroups = DictNewParent[campaignName];
                findParentCampaign = DictNewCampaign[campaignName] as PhoenixCampaign;
            }

            if (findParentCampaign == null)
            {
                findParentCampaign = PhoenixObjectUtils.CreateCampaign(parent, false);
                findParentCampaign.Name = campaignName;
                findParentCampaign.Parent = parent;
                NewCampaigns.Add(findParentCampaign);

                DictNewParent.Add(campaignName, new Dictionary<string, SEMObjectBase>());
                DictNewCampaign.Add(campaignName, findParentCampaign);
            }

            return findParentCampaign;
        }

        public override void RevertIgnoredObject(string message)
        {
            // Does nothing, and leaves DuplicateInAccount untouched, when the table is missing or
            // empty, or when it has fewer than GetColumnLength() + 1 columns.
            if (ReadObject.UnRecognizedTable == null
                || ReadObject.UnRecognizedTable.Rows.Count == 0
                || (ReadObject.UnRecognizedTable.Columns.Count - 1) < GetColumnLength())
            {
                return;
            }

            foreach (SEMObjectBase semObjectBase in ReadObject.DuplicateInAccount)
            {
                DataRow newRow = ReadObject.UnRecognizedTable.NewRow();
                // A row is added only when the filler reports success. The base filler always
                // returns false, so without an override no rows are added.
                if (FillUnRecognizedRow(newRow, semObjectBase, message))
                {
                    ReadObject.UnRecognizedTable.Rows.Add(newRow);
                }
            }
            // The duplicates list is cleared whether or not rows were added, so a second call does
            // not re-add them.
            ReadObject.DuplicateInAccount.Clear();
        }

        /// <summary>
        /// Default for readers that cannot map an object to table columns; subclasses override it
        /// to fill the row and return true.
        /// </summary>
        protected virtual bool FillUnRecognizedRow(DataRow row, SEMObjectBase semObjectBase, string message)
        {
            return false;
        }

        protected DeviceStatus GetTargetCampaignDevice()
        {
            // Defaults to All. The device of the parent of DestParent is used only when parents
            // are not included in the template and that parent is a PhoenixCampaign.
            DeviceStatus deviceStatus = DeviceStatus.All;
            if (!TemplateParameter.IncludeParent && TemplateParameter.DestParent != null)
            {
                PhoenixCampaign parentCampaign = TemplateParameter.DestParent.Parent as PhoenixCampaign;
                if (parentCampaign != null)
                {
                    deviceStatus = parentCampaign.Device;
                }
            }

            return deviceStatus;
        }



    }
}
