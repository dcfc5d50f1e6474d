/*
 * Plain data classes for a keyword recommendation call. The request carries a seed string, an
 * optional group id and lists of regions and pack ids. The response holds recommended word results
 * plus related word strings, and BeidouRecommWordVo adds no members of its own to BeidouKRResult.
 */
using System;
using System.Web.Services.Protocols;

namespace GarveRel.Beidou.OnlineService.Util
{   
    public class BeidouGetKRBySeedRequest
    {
        public string seed;
        public Nullable<long> groupId;
        public int[] regionList;
        public int targetType;
        public int aliveDays;
        public int[] packIds;
        public string reserved;
    }

    public class BeidouKRResult
    {
        public string word;
        public long avgShowCnt;
        public long uv;
        public int cmpDegree;
        public string kwRoot;
        public long reasonId;

    }

    public class BeidouKRResponse
    {
        public BeidouKRResult[] RecommWords;

        public string[] RelatedWords;
    }

    public class BeidouRecommWordVo : BeidouKRResult
    {
    }

    public class BeidouRelatedWordVo
    {
        public string relatedWord;
    }

}
