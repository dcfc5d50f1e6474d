/*
 * Serializable description of one ad template. It holds the display name, the preview image URL
 * and its local path, the URLs, local paths and sizes of each size variant, and the block page
 * number that chooses its image folder. The constructor starts both URL lists empty, and the width
 * and height lists stay null until they are set.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.SEMObjectManagement.Beidou
{
    [Serializable]
    public class AdThumbnail
    {
        public AdThumbnail() 
        {
            AdOnlineUrls = new List<string>();
            AdNativeUrls = new List<string>();
        }

        /// <summary>
        /// The local file path for the preview image, placed by the builder inside the page folder.
        /// </summary>
        public string DefaultNativeURI { get; set; }
        /// <summary>
        /// 默认显示图片的URl
        /// </summary>
        public string DefaultOnlineURL { get; set; }
        /// <summary>
        /// 链接名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 文件扩展名
        /// </summary>
        public string Extension { get; set; }
        /// <summary>
        /// 图片组链接
        /// </summary>
        public List<string> AdOnlineUrls { get; set; }
        /// <summary>
        /// 本地元图片组链接
        /// </summary>
        public List<string> AdNativeUrls { get; set; }
        /// <summary>
        /// Id号
        /// </summary>
        public long ID { get; set; }
        /// <summary>
        /// 页码
        /// </summary>
        public int PageNumber { get; set; }
        /// <summary>
        /// 广告宽度组合
        /// </summary>
        public List<int> AdWidths { get; set; }
        /// <summary>
        /// 广告高度组合
        /// </summary>
        public List<int> AdHeights { get; set; }
        /// <summary>
        /// 宽度
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// 高度
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Copies only the URL lists, the preview paths, the extension and the name; ID, page
        /// number and sizes are left unchanged. The two lists are assigned by reference, so both
        /// objects then share the same list instances.
        /// </summary>
        public void CopyTo(AdThumbnail ad)
        {
            ad.AdNativeUrls = this.AdNativeUrls;
            ad.AdOnlineUrls = this.AdOnlineUrls;
            ad.DefaultNativeURI = DefaultNativeURI;
            ad.DefaultOnlineURL = DefaultOnlineURL;
            ad.Extension = Extension;
            ad.Name = Name;
        }
    }
}
