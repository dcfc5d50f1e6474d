/*
 * Builds the column maps a delete of keywords works from, keyed by lower-cased localized header
 * and giving the keyword property each header fills. The campaign-level flag is set in the
 * constructor before the maps are built. It removes the ad group column from the full map. The map
 * without parents always holds just keyword text and match type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class DeletedPhoenixKeywordManager : DeleteManagerBase
    {
        private bool isNegative;

        /// <summary>
        /// The default is not negative and not campaign level, so the full map includes the ad
        /// group column.
        /// </summary>
        public DeletedPhoenixKeywordManager()
            : this(false, false)
        { 
        }

        /// <summary>
        /// CampaignLevel is set before CreateNeedColumns because that call reads it to decide on
        /// the ad group column.
        /// </summary>
        public DeletedPhoenixKeywordManager(bool negative,bool campaignLevel)
        {
            isNegative = negative;
            this.CampaignLevel = campaignLevel;
            
            CreateNeedColumns();
        }

        /// <summary>
        /// True gives campaign, ad group unless campaign level, keyword and match type. False gives
        /// only keyword and match type.
        /// </summary>
        public override Dictionary<string, string> GetNeedColumnsWithParent(bool includeParent)
        {
            if (includeParent)
                return this.NeedColumns;
            else
                return this.NeedColumnExcludeParent;
        }

        /// <summary>
        /// Example: at ad group level with parents this is 4, at campaign level with parents 3, and
        /// without parents always 2.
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
            this.NeedColumns = new Dictionary<string, string>();
            this.NeedColumns.Add(SR.Campaign_Column_Name.ToLower(), PhoenixKeywordProperty.CampaignName.ToString());
            // At campaign level a keyword has no ad group, so that header is left out.
            if (!CampaignLevel)
            {
                this.NeedColumns.Add(SR.AdGroup_Column_Name.ToLower(), PhoenixKeywordProperty.AdGroupName.ToString());
            }
            this.NeedColumns.Add(SR.Keyword_Column_Name.ToLower(), PhoenixKeywordProperty.Keyword.ToString());
            this.NeedColumns.Add(SR.Keyword_Column_Type.ToLower(), PhoenixKeywordProperty.MatchType.ToString());
          

            this.NeedColumnExcludeParent = new Dictionary<string, string>();
            this.NeedColumnExcludeParent.Add(SR.Keyword_Column_Name.ToLower(), PhoenixKeywordProperty.Keyword.ToString());
            this.NeedColumnExcludeParent.Add(SR.Keyword_Column_Type.ToLower(), PhoenixKeywordProperty.MatchType.ToString());

            // A keyword's name is its keyword text.
            NameColumn = PhoenixKeywordProperty.Keyword.ToString();
        }

    }
}
