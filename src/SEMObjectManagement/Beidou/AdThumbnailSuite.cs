/*
 * Carries a list of ad thumbnails with a total count and an error message; the constructor starts
 * the list empty, so it is not null before anything is assigned.
 */
using System;
using System.Collections.Generic;

using GarveRel.SEMObjects;
using GarveRel.Shared;


namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// 创意缩略图
    /// </summary>
    [Serializable]
    public class AdThumbnailSuite
    {
        public AdThumbnailSuite()
        {
            AdThumbnailList = new List<AdThumbnail>();
        }

        public List<AdThumbnail> AdThumbnailList { get; set; }

        public int Total { get; set; }

        public string ErrorMessage { get; set; }
    }
}
