using System;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// Parents to be created for recommended keywords being saved; both may be set.
    /// </summary>
    [Flags]
    public enum NewObjectType
    {
        None = 0,
        NewCampaign = 1,
        NewAdGroup = 2,
        Always = 3
    }
}
