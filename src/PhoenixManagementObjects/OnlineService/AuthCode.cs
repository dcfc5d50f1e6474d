using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// The captcha the login service sends: image type, image data and the id of its session.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class AuthCode
    {
        [DataMemberAttribute]
        public string imgtype;
        [DataMemberAttribute]
        public string imgdata;
        [DataMemberAttribute]
        public string imgssid;
    }
}
