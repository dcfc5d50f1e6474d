/*
 * Data classes for JSON exchanges. MaterSuiteResultPlus is one page of AdTypeForJson entries, each
 * carrying a list of AdSuite width, height and url values. GetMixedListRequest carries a user id,
 * group types and a page number and size.
 */
using System.Collections.Generic;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace GarveRel.Beidou.OnlineService.Util
{
    public class MaterSuiteResultPlus
    {
        public int sumpage;
        public int count;
        public List<AdTypeForJson> list; 
    }

    public class AdSuite
    {
        public int width;
        public int height;
        public string url;
    }

    public class AdTypeForJson
    {
        public int amId;
        public string amName;
        public string abbUrl;
        public List<AdSuite> suite;
    }

    public class GetMixedListRequest
    {
        public int userId;
        public int[] groupTypes;
        public int page;
        public int pageSize;
    }
        
}
