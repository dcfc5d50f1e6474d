/*
 * Limits the advanced append-text edit on campaigns to the campaign name; everything else comes
 * from AdvancedAppendTextObject<PhoenixCampaign>.
 */
using System.Collections.Generic;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    public class AppendTextCampaign : AdvancedAppendTextObject<PhoenixCampaign>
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
