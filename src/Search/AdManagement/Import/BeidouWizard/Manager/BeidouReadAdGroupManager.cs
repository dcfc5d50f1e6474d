/*
 * Reads ad group rows from an Excel import into BeidouAdGroup objects. CreateNeedColumns maps
 * headers to properties for templates with and without the campaign column, and for the
 * ignored-rows view, which adds a reason column. BeidouConvert walks one row through
 * IndexToPropertyMapping, validates cells, fills a group and records in InputFlags which
 * properties were present. It then resolves the campaign, and either attaches the group to it or
 * records the group, its reason and its parent in the read object's ignore lists. Update copies
 * only flagged properties onto an existing group, and RevertIgnoredObject writes account
 * duplicates into the unrecognized table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design;
using GarveRel.SEMObjects.Design;
using System.Data;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    public class BeidouReadAdGroupManager : ReadExcelManagerBase
    {
        public BeidouReadAdGroupManager(ExParameter expara)
            : base(expara)
        {
            // Matches the two headers that GetRequiredColumns returns when parents are included.
            requiredColumnCountIncludeParent = 2;
        }

        public override void CreateNeedColumns()
        {
            base.NeedColumns = new Dictionary<string, string>();
            base.NeedColumns.Add("推广计划", BeidouAdGroupProperty.CampaignName.ToString());
            base.NeedColumns.Add("推广组", BeidouAdGroupProperty.Name.ToString());
            base.NeedColumns.Add("启用/暂停", BeidouAdGroupProperty.Pause.ToString());
            base.NeedColumns.Add("展现类型", BeidouAdGroupProperty.DisplayType.ToString());
            base.NeedColumns.Add("投放网络", BeidouAdGroupProperty.TargetRangeType.ToString());
            base.NeedColumns.Add("行为", BeidouAdGroupProperty.AdGroupTargetType.ToString());
            base.NeedColumns.Add("出价", BeidouAdGroupProperty.Price.ToString());

            base.NeedColumnExcludeParent = new Dictionary<string, string>();
            base.NeedColumnExcludeParent.Add("推广组", BeidouAdGroupProperty.Name.ToString());
            base.NeedColumnExcludeParent.Add("启用/暂停", BeidouAdGroupProperty.Pause.ToString());
            base.NeedColumnExcludeParent.Add("展现类型", BeidouAdGroupProperty.DisplayType.ToString());
            base.NeedColumnExcludeParent.Add("投放网络", BeidouAdGroupProperty.TargetRangeType.ToString());
            base.NeedColumnExcludeParent.Add("行为", BeidouAdGroupProperty.AdGroupTargetType.ToString());
            base.NeedColumnExcludeParent.Add("出价", BeidouAdGroupProperty.Price.ToString());

            // Lists all seven property columns plus a final reason column keyed to
            // ReadExcelEngine.IgnoreReasons; RevertIgnoredObject fills table rows in this same
            // order, with the message in the last cell.
            base.IgnoreViewColumns = new Dictionary<string, string>();
            base.IgnoreViewColumns.Add("推广计划", BeidouAdGroupProperty.CampaignName.ToString());
            base.IgnoreViewColumns.Add("推广组", BeidouAdGroupProperty.Name.ToString());
            base.IgnoreViewColumns.Add("启用/暂停", BeidouAdGroupProperty.Pause.ToString());
            base.IgnoreViewColumns.Add("展现类型", BeidouAdGroupProperty.DisplayType.ToString());
            base.IgnoreViewColumns.Add("投放网络", BeidouAdGroupProperty.TargetRangeType.ToString());
            base.IgnoreViewColumns.Add("行为", BeidouAdGroupProperty.AdGroupTargetType.ToString());
            base.IgnoreViewColumns.Add("出价", BeidouAdGroupProperty.Price.ToString());
            base.IgnoreViewColumns.Add("原因", ReadExcelEngine.IgnoreReasons);
        }

        /// <summary>
        /// 将Excel中的数据与对象模型进行绑定。Excel文件导入。
        /// </summary>
        /// <param name="parent">总是为用户帐号对象。用户帐号对象包含计划组对象。</param>
        /// <param name="array">Excel中的一行数据。</param>
        /// <param name="row">当前行数。</param>
        /// <param name="startColumn">起始列数。此列下方的单元格中存储的为推广中的对象数据。</param>
        public override SEMObjectBase BeidouConvert(SEMObjectBase parent, Array array, int row, int startColumn, out ValidationResult result)
        {
            List<string> list = new List<string>();
            BeidouAdGroup adGroup = BeidouObjectUtils.CreateAdGroup();
            // Pause is set to null, so a template without a pause column leaves it null instead of
            // keeping whatever CreateAdGroup set.
            adGroup.Pause = null;
            // The loop covers the larger of the template's column count and the array's second
            // dimension, so template columns past the array's end still run, with empty content.
            int columnLength = Math.Max(base.GetColumnLength(), array.GetLength(1));

            result = new ValidationResult();
            result.Success = true;
            adGroup.Name = string.Empty;
            string parentName = string.Empty;
            string grandParentName = string.Empty;
            StringBuilder invalidReasons = new StringBuilder();
            bool isValid = true;
            string reason = string.Empty;
            string mobileReason = string.Empty;
            SEMObjectBase resolvedParent = parent;
            bool isInvalid = false;

            // Mapping keys are 1-based positions counted from startColumn: with startColumn 3,
            // array column 3 looks up key 1 and column 4 looks up key 2.
            for (int col = startColumn; col < columnLength + startColumn; col++)
            {
                if (this.IndexToPropertyMapping.ContainsKey(col - startColumn + 1))
                {
                    // Enum.Parse throws ArgumentException if a mapped name is not a
                    // BeidouAdGroupProperty member.
                    BeidouAdGroupProperty property = (BeidouAdGroupProperty)Enum.Parse(typeof(BeidouAdGroupProperty), this.IndexToPropertyMapping[col - startColumn + 1]);
                    string content = string.Empty;
                    // A cell beyond the array's width stays an empty string, a null cell becomes
                    // empty, and any other value is trimmed.
                    if (array.GetLength(1) > col)
                    {
                        content = array.GetValue(row, col) == null ? string.Empty : array.GetValue(row, col).ToString().Trim();
                    }
                    // Once a cell fails, isInvalid stops further checks, so later cells are still
                    // parsed but at most one cell reason is recorded per row.
                    if (!isInvalid && !BeidouImportValidation.IsValidBeidouAdGroup(property, content, out reason))
                    {
                        isValid = false;
                        invalidReasons.AppendLine(reason);
                        isInvalid = true;
                    }
                    switch (property)
                    {
                        case BeidouAdGroupProperty.CampaignName:
                            // Each recognized column sets its InputFlags entry, which Update reads
                            // to choose which fields to overwrite; nothing here clears a flag, so
                            // it stays set for later rows.
                            this.InputFlags[property.ToString()] = true;
                            grandParentName = content;
                            break;

                        case BeidouAdGroupProperty.Name:
                            this.InputFlags[property.ToString()] = true;
                            adGroup.Name = content;
                            // parentName goes to both parent finders below, and both look up
                            // campaigns by campaignName only.
                            parentName = null;
                            break;

                        case BeidouAdGroupProperty.Pause:
                            this.InputFlags[property.ToString()] = true;
                            // The cell is parsed with GetPausedAllowNull and written back to the
                            // array in the form that GetPaused gives; the write-back is skipped
                            // when the column lies beyond the array.
                            adGroup.Pause = BeidouObjectUtils.GetPausedAllowNull(content);
                            if (array.GetLength(1) > col)
                            {
                                array.SetValue(BeidouObjectUtils.GetPaused(adGroup.Pause), row, col);
                            }
                            break;

                        case BeidouAdGroupProperty.DisplayType:
                            this.InputFlags[property.ToString()] = true;
                            adGroup.DisplayType = BeidouObjectUtils.GetDisplayType(content);
                            break;

                        case BeidouAdGroupProperty.TargetRangeType:
                            this.InputFlags[property.ToString()] = true;
                            adGroup.TargetRangeType = BeidouObjectUtils.GetRangeType(content);
                            break;

                        case BeidouAdGroupProperty.AdGroupTargetType:
                            this.InputFlags[property.ToString()] = true;
                            adGroup.AdGroupTargetType = BeidouObjectUtils.GetTargetInfoType(content);
                            break;

                        case BeidouAdGroupProperty.Price:
                            this.InputFlags[property.ToString()] = true;
                            adGroup.Price = BeidouObjectUtils.GetPrice(content);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Parent lookup happens only for templates that include the campaign column; otherwise
            // resolvedParent stays the parent that was passed in.
            if (base.TemplateParameter.IncludeParent)
            {
                // BeidouFindParent looks for an exact, case-sensitive name match among the
                // destination's children.
                resolvedParent = BeidouFindParent(base.TemplateParameter.DestParent, grandParentName, parentName);
                // This records a reason but leaves isInvalid false, so the device check below can
                // still run against the fallback campaign.
                if (!isInvalid && resolvedParent == null)
                {
                    isValid = false;
                    invalidReasons.AppendLine(SR.BeidouImport_NotExisteCampaign);
                }

                if (resolvedParent != null)
                {
                    // DestParents is created on first use and collects each distinct existing
                    // campaign that received a row; Contains keeps a campaign from being added
                    // twice.
                    if (base.TemplateParameter.DestParents == null)
                    {
                        base.TemplateParameter.DestParents = new List<SEMObjectBase>();
                    }

                    if (!base.TemplateParameter.DestParents.Contains(resolvedParent))
                    {
                        base.TemplateParameter.DestParents.Add(resolvedParent);
                    }
                }
                else
                {
                    // With no exact match, FindParent still supplies a campaign, and the ignore
                    // list records it as this row's parent.
                    resolvedParent = FindParent(base.TemplateParameter.DestParent, grandParentName, parentName);
                }
            }

            BeidouCampaign campaign = resolvedParent as BeidouCampaign;
            // The device check needs a campaign parent and is skipped once an earlier check has
            // failed.
            if (campaign != null && !isInvalid && !BeidouImportValidation.IsValidBeidouAdGroupForMobile(adGroup, campaign.Device, out mobileReason))
            {
                isValid = false;
                invalidReasons.AppendLine(mobileReason);
                isInvalid = true;
            }

            result.Success = isValid;
            if (!result.Success)
            {
                // The key is the count before insertion, so keys run 0, 1, 2 as failing rows
                // accumulate; the same key ties the reason in InvalidReasons to the parent in
                // BeidouIgnoreParents.
                int key = base.InvalidReasons.Count;
                base.InvalidReasons.Add(key, invalidReasons.ToString());

                base.ReadObject.BeidouIgnoreObjects.Add(adGroup);
                base.ReadObject.BeidouIgnoreParents.Add(key, resolvedParent);
            }
            else
            {
                // Only a row that passed every check is attached to its parent here.
                adGroup.Parent = resolvedParent;
            }

            // The group is returned whether or not it is valid, so callers must check
            // result.Success.
            return adGroup;
        }

        private SEMObjectBase BeidouFindParent(SEMObjectBase parent, string campaignName, string adGroupName)
        {
            // The adGroupName argument is not read.
            SEMObjectBase campaign = null;

            campaign = parent.Children.Where(j => j.Name == campaignName).FirstOrDefault();
            return campaign;
        }

        /// <summary>
        /// 查找当前计划，如果没有将新建
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="campaignName"></param>
        /// <param name="adGroupName"></param>
        /// <returns></returns>
        public override SEMObjectBase FindParent(SEMObjectBase parent, string campaignName, string adGroupName)
        {
            BeidouCampaign campaign = null;
            // Matches names case-insensitively under the current culture, and the first matching
            // child wins.
            List<SEMObjectBase> campaignList = new List<SEMObjectBase>(parent.Children.Where(c => c.Name.Equals(campaignName, StringComparison.CurrentCultureIgnoreCase)));
            if (campaignList != null && campaignList.Count > 0)
            {
                // The cast throws InvalidCastException if the matching child is not a
                // BeidouCampaign.
                campaign = (BeidouCampaign)campaignList[0];
            }

            // Lookup order is an existing child, then a campaign created for an earlier row, then
            // a new campaign. The new campaign is added to NewCampaigns, so later rows naming it
            // can find it through FindFromNewCampaigns.
            if (campaign == null)
            {
                SEMObjectBase newCampaign = base.FindFromNewCampaigns(campaignName);
                if (newCampaign != null)
                {
                    campaign = newCampaign as BeidouCampaign;
                }
                else
                {
                    campaign = BeidouObjectUtils.CreateCampaign(parent);
                    campaign.Name = campaignName;
                    campaign.Parent = parent;
                    base.NewCampaigns.Add(campaign);
                }
            }

            return campaign;
        }

        public override void Update(SEMObjectBase oldObj, SEMObjectBase newObj)
        {
            BeidouAdGroup oldAdGroup = (BeidouAdGroup)oldObj;
            BeidouAdGroup newAdGroup = (BeidouAdGroup)newObj;

            // Only properties whose columns appeared in the import overwrite the existing group; a
            // sheet without a price column leaves the old price as it was.
            if (base.InputFlags[BeidouAdGroupProperty.Name.ToString()])
            {
                oldAdGroup.Name = newAdGroup.Name;
            }

            if (base.InputFlags[BeidouAdGroupProperty.Pause.ToString()])
            {
                oldAdGroup.Pause = newAdGroup.Pause;
            }

            if (base.InputFlags[BeidouAdGroupProperty.DisplayType.ToString()])
            {
                oldAdGroup.DisplayType = newAdGroup.DisplayType;
            }

            if (base.InputFlags[BeidouAdGroupProperty.TargetRangeType.ToString()])
            {
                oldAdGroup.TargetRangeType = newAdGroup.TargetRangeType;
            }

            if (base.InputFlags[BeidouAdGroupProperty.AdGroupTargetType.ToString()])
            {
                oldAdGroup.AdGroupTargetType = newAdGroup.AdGroupTargetType;
            }

            if (base.InputFlags[BeidouAdGroupProperty.Price.ToString()])
            {
                oldAdGroup.Price = newAdGroup.Price;
            }

            // LocalState is copied in every case, whatever the flags say.
            oldAdGroup.LocalState = newAdGroup.LocalState;
        }

        public override void RevertIgnoredObject(string message)
        {
            // Returns early when there is no table, the table has no rows, or the table has fewer
            // columns than the template's properties plus the reason column; with parents
            // included, that means fewer than 8 columns.
            if (base.ReadObject.UnRecognizedTable == null ||
                base.ReadObject.UnRecognizedTable.Rows.Count == 0 ||
                base.ReadObject.UnRecognizedTable.Columns.Count - 1 <
                    (base.TemplateParameter.IncludeParent ? base.NeedColumns.Count : base.NeedColumnExcludeParent.Count))
            {
                return;
            }

            // Each duplicate that is a BeidouAdGroup becomes one row in the IgnoreViewColumns
            // order; objects of other types are skipped.
            foreach (SEMObjectBase ae in base.ReadObject.DuplicateInAccount)
            {
                BeidouAdGroup aeBeidou = ae as BeidouAdGroup;
                if (aeBeidou != null)
                {
                    int lastIndex = 0;
                    DataRow row = base.ReadObject.UnRecognizedTable.NewRow();
                    if (base.TemplateParameter.IncludeParent)
                    {
                        // The only parent column of an ad group is its campaign.
                        row[lastIndex++] = aeBeidou.Parent.Name;
                    }
                    row[lastIndex++] = aeBeidou.Name;

                    // Pause is written in the form that GetPaused gives, the same form that
                    // BeidouConvert writes back to the sheet.
                    row[lastIndex++] = BeidouObjectUtils.GetPaused(aeBeidou.Pause);
                    row[lastIndex++] = aeBeidou.DisplayType;
                    row[lastIndex++] = aeBeidou.TargetRangeType;
                    row[lastIndex++] = aeBeidou.AdGroupTargetType;

                    row[lastIndex++] = aeBeidou.Price;
                    // The message goes in the cell after the last property, which is the reason
                    // column.
                    row[lastIndex] = message;

                    base.ReadObject.UnRecognizedTable.Rows.Add(row);
                }
            }

            // The list is cleared once its groups are copied, so a second call adds no rows for
            // the same duplicates.
            base.ReadObject.DuplicateInAccount.Clear();
        }

        public override string[] GetRequiredColumns()
        {
            // Only the name columns are required; the settings columns are optional.
            if (base.TemplateParameter.IncludeParent)
            {
                return new string[] { "推广计划", "推广组" };
            }
            else
            {
                return new string[] { "推广组" };
            }
        }
    }
}
