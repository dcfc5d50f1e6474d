/*
 * Builds the two column maps a delete of ads works from. Each map goes from a lower-cased
 * localized column header to the name of the ad property it fills. The constructor builds both
 * maps once, and the two getters choose between them: the full map adds campaign and ad group name
 * columns, and the other holds only the ad's own columns.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class DeletePhoenixAdManager : DeleteManagerBase
    {
        public DeletePhoenixAdManager()            
        {
            // The getters read the maps this call builds, so it has to run before either getter is
            // used.
            CreateNeedColumns();
        }
        /// <summary>
        /// Passing true returns the seven-column map, which has the campaign and ad group names
        /// first. Passing false returns the five columns that belong to the ad itself.
        /// </summary>
        public override Dictionary<string, string> GetNeedColumnsWithParent(bool includeParent)
        {
            if (includeParent)
                return this.NeedColumns;
            else
                return this.NeedColumnExcludeParent;
        }

        /// <summary>
        /// With the maps as built below, this gives 7 with parents and 5 without.
        /// </summary>
        public override int GetColumnLength(bool includeParent)
        {
            if (includeParent)
                return this.NeedColumns.Count;
            else
                return this.NeedColumnExcludeParent.Count;


        }
        public override void CreateNeedColumns()
        {
            // Keys are lower-cased. Dictionary.Add throws if two localized headers lower-case to
            // the same text.
            this.NeedColumns = new Dictionary<string, string>();
            this.NeedColumns.Add(SR.Campaign_Column_Name.ToLower(), PhoenixAdProperty.CampaignName.ToString());
            this.NeedColumns.Add(SR.AdGroup_Column_Name.ToLower(), PhoenixAdProperty.AdGroupName.ToString());
            this.NeedColumns.Add(SR.Ad_Column_Title.ToLower(), PhoenixAdProperty.Title.ToString());
            this.NeedColumns.Add(SR.Ad_Column_Description1.ToLower(), PhoenixAdProperty.Description1.ToString());
            this.NeedColumns.Add(SR.Ad_Column_Description2.ToLower(), PhoenixAdProperty.Description2.ToString());
            this.NeedColumns.Add(SR.Ad_Column_ShowUrl.ToLower(), PhoenixAdProperty.PCShowUrl.ToString());
            this.NeedColumns.Add(SR.Ad_Column_LinkUrl.ToLower(), PhoenixAdProperty.PCLinkUrl.ToString());

            this.NeedColumnExcludeParent = new Dictionary<string, string>();
            this.NeedColumnExcludeParent.Add(SR.Ad_Column_Title.ToLower(), PhoenixAdProperty.Title.ToString());
            this.NeedColumnExcludeParent.Add(SR.Ad_Column_Description1.ToLower(), PhoenixAdProperty.Description1.ToString());
            this.NeedColumnExcludeParent.Add(SR.Ad_Column_Description2.ToLower(), PhoenixAdProperty.Description2.ToString());
            this.NeedColumnExcludeParent.Add(SR.Ad_Column_ShowUrl.ToLower(), PhoenixAdProperty.PCShowUrl.ToString());
            this.NeedColumnExcludeParent.Add(SR.Ad_Column_LinkUrl.ToLower(), PhoenixAdProperty.PCLinkUrl.ToString());

            // NameColumn holds the property used as the ad's name, which here is its title.
            NameColumn = PhoenixAdProperty.Title.ToString();
        }



    }
}
