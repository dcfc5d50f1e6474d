/*
 * Declares the spreadsheet column headers that a keyword deletion import expects, and maps each
 * header to the name of a BeidouQTWordProperty member. With parents, the set holds the campaign,
 * ad group and keyword columns; without parents, it holds only the keyword column. The constructor
 * builds both sets, and the two getters choose between them by includeParent.
 */
using System.Collections.Generic;
using GarveRel.Beidou.Design;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou.Entity;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    public class BeidouDeleteQTWordManager : DeleteManagerBase
    {
        public BeidouDeleteQTWordManager()
            : base()
        {
            this.CreateNeedColumns();
        }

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
        /// As filled by CreateNeedColumns, this is 3 with parents and 1 without.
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
            base.NeedColumns = new Dictionary<string, string>();
            base.NeedColumns.Add("推广计划", BeidouQTWordProperty.CampaignName.ToString());
            base.NeedColumns.Add("推广组", BeidouQTWordProperty.AdgroupName.ToString());
            base.NeedColumns.Add("关键词", BeidouQTWordProperty.Name.ToString());

            // Without parents, a row carries only the keyword text.
            base.NeedColumnExcludeParent = new Dictionary<string, string>();
            base.NeedColumnExcludeParent.Add("关键词", BeidouQTWordProperty.Name.ToString());

            // The keyword column is the one that names each row's object.
            base.NameColumn = BeidouQTWordProperty.Name.ToString();
        }
    }
}
