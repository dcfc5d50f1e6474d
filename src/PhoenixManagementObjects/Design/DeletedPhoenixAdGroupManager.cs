using System.Collections.Generic;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Builds the column map used when ad groups are deleted, keyed by lower-cased localized
    /// header text and pointing to PhoenixAdGroupProperty names.
    /// </summary>
    public class DeletedPhoenixAdGroupManager : DeleteManagerBase
    {
        public DeletedPhoenixAdGroupManager()
        {
            CreateNeedColumns();
        }

        /// <summary>
        /// Passing false leaves out the campaign column, which is for imports where the parent
        /// campaign is already known.
        /// </summary>
        public override Dictionary<string, string> GetNeedColumnsWithParent(bool includeParent)
        {
            if (includeParent)
                return this.NeedColumns;
            else
                return this.NeedColumnExcludeParent;
        }

        public override int GetColumnLength(bool includeParent)
        {
            if (includeParent)
                return this.NeedColumns.Count;
            else
                return this.NeedColumnExcludeParent.Count;
        }

        public override void CreateNeedColumns()
        {
            this.NeedColumns = new Dictionary<string, string>();
            this.NeedColumns.Add(SR.Campaign_Column_Name.ToLower(), PhoenixAdGroupProperty.CampaignName.ToString());
            this.NeedColumns.Add(SR.AdGroup_Column_Name.ToLower(), PhoenixAdGroupProperty.Name.ToString());

            this.NeedColumnExcludeParent = new Dictionary<string, string>();
            this.NeedColumnExcludeParent.Add(SR.AdGroup_Column_Name.ToLower(), PhoenixAdGroupProperty.Name.ToString());

            // The ad group name names each row.
            NameColumn = PhoenixAdGroupProperty.Name.ToString();
        }
    }
}
