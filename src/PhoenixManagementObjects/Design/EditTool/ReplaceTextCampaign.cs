/*
 * Limits the advanced replace-text edit on campaigns to the campaign name; everything else comes
 * from AdvancedReplaceTextObject<PhoenixCampaign>.
 */
using System.Collections.Generic;

using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    public class ReplaceTextCampaign : AdvancedReplaceTextObject<PhoenixCampaign>
    {
        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            return new List<EditPropertyObject>
            {
                new EditPropertyObject(SR.EditTool_AdvancedEdit_CampaignName, PhoenixCampaignProperty.Name.ToString())
            };
        }
    }
}
