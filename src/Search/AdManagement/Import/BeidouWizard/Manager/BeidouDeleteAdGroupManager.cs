/*
 * Declares the spreadsheet column headers that an ad group deletion import expects, and maps each
 * header to the name of a BeidouAdGroupProperty member. There are two sets: one includes the
 * campaign column and one leaves it out. The constructor builds both sets, and each getter picks
 * one by its includeParent flag, returning either the dictionary or its size.
 */
using System.Collections.Generic;
using GarveRel.Beidou.Design;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou.Entity;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    public class BeidouDeleteAdGroupManager : DeleteManagerBase
    {
        public BeidouDeleteAdGroupManager()
            : base()
        {
            // Runs after the base constructor, so both dictionaries are filled before either
            // getter can read them.
            this.CreateNeedColumns();
        }

        /// <summary>
        /// With includeParent true, the campaign column is part of the set; with false, only the ad
        /// group's own columns remain.
        /// </summary>
        public override Dictionary<string, string> GetNeedColumnsWithParent(bool includeParent)
        {
            if (includeParent)
            {
                return base.NeedColumns;
            }
            else
            {
                return base.NeedColumnExcludeParent;
            }
        }

        /// <summary>
        /// As filled by CreateNeedColumns, this is 7 with the parent column and 6 without it.
        /// </summary>
        public override int GetColumnLength(bool includeParent)
        {
            if (includeParent)
            {
                return base.NeedColumns.Count;
            }
            else
            {
                return base.NeedColumnExcludeParent.Count;
            }
        }

        public override void CreateNeedColumns()
        {
            // Each call replaces both dictionaries with new ones, so calling it again resets the
            // columns instead of appending to them; a repeated header within one call would make
            // Dictionary.Add throw.
            base.NeedColumns = new Dictionary<string, string>();
            base.NeedColumns.Add("推广计划", BeidouAdGroupProperty.CampaignName.ToString());
            base.NeedColumns.Add("推广组", BeidouAdGroupProperty.Name.ToString());
            base.NeedColumns.Add("启用/暂停", BeidouAdGroupProperty.Pause.ToString());
            base.NeedColumns.Add("展现类型", BeidouAdGroupProperty.DisplayType.ToString());
            base.NeedColumns.Add("投放网络", BeidouAdGroupProperty.TargetRangeType.ToString());
            base.NeedColumns.Add("定向方式", BeidouAdGroupProperty.AdGroupTargetType.ToString());
            base.NeedColumns.Add("出价", BeidouAdGroupProperty.Price.ToString());

            // The parent-free set is the full set minus the campaign column, in the same order.
            base.NeedColumnExcludeParent = new Dictionary<string, string>();
            base.NeedColumnExcludeParent.Add("推广组", BeidouAdGroupProperty.Name.ToString());
            base.NeedColumnExcludeParent.Add("启用/暂停", BeidouAdGroupProperty.Pause.ToString());
            base.NeedColumnExcludeParent.Add("展现类型", BeidouAdGroupProperty.DisplayType.ToString());
            base.NeedColumnExcludeParent.Add("投放网络", BeidouAdGroupProperty.TargetRangeType.ToString());
            base.NeedColumnExcludeParent.Add("定向方式", BeidouAdGroupProperty.AdGroupTargetType.ToString());
            base.NeedColumnExcludeParent.Add("出价", BeidouAdGroupProperty.Price.ToString());

            // NameColumn stores a property name, not header text.
            base.NameColumn = BeidouAdGroupProperty.Name.ToString();
        }
    }
}
