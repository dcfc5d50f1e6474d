/*
 * Limits the advanced replace-text edit on ad groups to the group name; everything else comes from
 * AdvancedReplaceTextObject<PhoenixAdGroup>.
 */
using System.Collections.Generic;

using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    public class ReplaceTextAdGroup : AdvancedReplaceTextObject<PhoenixAdGroup>
    {
        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            return new List<EditPropertyObject>
            {
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdGroupName, PhoenixAdGroupProperty.Name.ToString())
            };
        }
    }
}
