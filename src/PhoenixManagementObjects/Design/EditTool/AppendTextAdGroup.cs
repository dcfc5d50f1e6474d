/*
 * Limits the advanced append-text edit on ad groups to the group name; everything else comes from
 * AdvancedAppendTextObject<PhoenixAdGroup>.
 */
using System.Collections.Generic;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    public class AppendTextAdGroup : AdvancedAppendTextObject<PhoenixAdGroup>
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
