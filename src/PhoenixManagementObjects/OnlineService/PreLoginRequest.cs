using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Request of the login service's preLogin: it carries nothing beyond the post header.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class PreLoginRequest
    {
    }
}
