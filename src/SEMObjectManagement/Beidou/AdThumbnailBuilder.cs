/*
 * Builds AdThumbnail objects from the service's JSON entries and starts downloads of their images
 * into a per-account cache folder. Build picks a default preview size and reserves a local file
 * name that is not yet on disk. FillNativeUris starts one downloader for every size variant and
 * records the target paths at once, while DownloadThumbnails downloads only the preview. The
 * completion checks report on the last downloader that this builder instance started, so progress
 * must be polled on the same builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.OnlineService.Util;
using System.IO;
using System.ComponentModel;
using GarveRel.Beidou;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.Beidou
{
    public class AdThumbnailBuilder
    {
        const string IMG_DIC = "Image";
        SEMAccountBase _account;
        /// <summary>
        /// Filled on first access, so the Image folder is checked and created once per builder.
        /// </summary>
        string _cacheImgDirectory;
        ImageDownloaderBuilder.ImageDownloader _adThumbnailDownloader;
        ImageDownloaderBuilder.ImageDownloader _imageDownloader;

        public AdThumbnailBuilder(SEMAccountBase account)
        {
            _account = account;
        }
        
        /// <summary>
        /// 账户级缓存目录
        /// </summary>
        public string CacheAccountDirectory
        {
            get
            {
                return CacheDirectoryManager.GetCacheDirectory(_account);
            }
        }

        /// <summary>
        /// 缓存图片目录
        /// </summary>
        private string CacheImgDirectory
        {
            get
            {
                if (string.IsNullOrEmpty(_cacheImgDirectory))
                {
                    _cacheImgDirectory = Path.Combine(CacheAccountDirectory, IMG_DIC);
                    if (!Directory.Exists(_cacheImgDirectory))
                    {
                        Directory.CreateDirectory(_cacheImgDirectory);
                    }
                }

                return _cacheImgDirectory;
            }
        }

        /// <summary>
        /// 获取缓存图片目录
        /// </summary>
        /// <param name="PageNumber">页码</param>
        private string GetCacheImgDirectory(int PageNumber)
        {
            // Each block page gets its own subfolder, which is created on demand.
            string tempPath = Path.Combine(CacheImgDirectory, PageNumber.ToString());
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }

            return tempPath;
        }

        /// <summary>
        /// 根据json建立thumb实体
        /// </summary>
        /// <param name="adtype"></param>
        /// <returns></returns>
        public AdThumbnail Build(AdTypeForJson adtype, int pageNumber)
        {
            return Build(adtype, false, pageNumber);
        }

        /// <summary>
        /// 根据json建立thumb实体
        /// </summary>
        /// <param name="adtype"></param>
        /// <returns></returns>
        public AdThumbnail Build(AdTypeForJson adtype, bool needImages, int pageNumber)
        {
            // Clears the preview downloader, so HasBuildCompleted returns false until
            // DownloadThumbnails runs again.
            _adThumbnailDownloader = null;

            AdThumbnail thumb = new AdThumbnail();
            thumb.Name = adtype.amName + string.Format("({0}种尺寸)", adtype.suite.Count);
            thumb.ID = adtype.amId;
            AdSuite suite;
            // The default size is chosen in this order: 200×200, then 250×200, then 400×300, and
            // otherwise the first variant. The suite list must therefore be non-empty.
            if (adtype.suite.Exists(x => x.width == 200 && x.height == 200))
            {
                suite = adtype.suite.First(x => x.width == 200 && x.height == 200);
            }
            else if (adtype.suite.Exists(x => x.width == 250 && x.height == 200))
            {
                suite = adtype.suite.First(x => x.width == 250 && x.height == 200);
            }
            else if (adtype.suite.Exists(x => x.width == 400 && x.height == 300))
            {
                suite = adtype.suite.First(x => x.width == 400 && x.height == 300);
            }
            else
            {
                suite = adtype.suite[0];
            }

            thumb.DefaultOnlineURL = suite.url;
            thumb.Width = suite.width;
            thumb.Height = suite.height;

            thumb.AdOnlineUrls = adtype.suite.Select(x => x.url).ToList();
            thumb.AdHeights = adtype.suite.Select(x => x.height).ToList();
            thumb.AdWidths = adtype.suite.Select(x => x.width).ToList();
            thumb.PageNumber = pageNumber;

            //设置文件扩展名
            string extension = thumb.DefaultOnlineURL.Substring(thumb.DefaultOnlineURL.LastIndexOf('.'));
            thumb.Extension = extension;

            //设置文件名
            string imageName = thumb.DefaultOnlineURL.Substring(thumb.DefaultOnlineURL.LastIndexOf('/') + 1);
            // The file name becomes ID_lastSegment, e.g. "77_a.jpg".
            imageName = thumb.ID.ToString() + "_" + imageName;

            string nativeUri = Path.Combine(GetCacheImgDirectory(pageNumber), imageName);

            int i = 0;
            // While the name is taken on disk, a counter is prefixed: "1_77_a.jpg", then
            // "2_77_a.jpg", and so on.
            while (File.Exists(nativeUri))
            {
                i++;
                nativeUri = Path.Combine(GetCacheImgDirectory(pageNumber), i + "_" + imageName);
            }

            thumb.DefaultNativeURI = nativeUri;

            return thumb;
        }

        public bool HasBuildCompleted()
        {
            // Returns false both when no download has been started and while one is still running.
            if (_adThumbnailDownloader == null)
            {

                return false;
            }
            return _adThumbnailDownloader.HasCompleted;
        }

        public bool HasFillNativeUrisCompleted()
        {
            if (_imageDownloader == null)
            {
                return false;
            }
            return _imageDownloader.HasCompleted;
        }

        public void FillNativeUris(AdThumbnail ad)
        {
            // Resets the downloader so HasFillNativeUrisCompleted reports false until the new
            // downloader is assigned.
            _imageDownloader = null;
            List<DownloadParameter> downloads = new List<DownloadParameter>();
            for (int i = 0; i < ad.AdOnlineUrls.Count; i++)
            {
                var url = ad.AdOnlineUrls[i];
                // Each name is built as ID_W×H plus the extension, e.g. "77_200×200.jpg". AdWidths
                // and AdHeights are indexed in step with AdOnlineUrls, so all three lists must
                // have the same length, as Build makes them.
                var imageName = ad.ID.ToString() + "_" +
                    ad.AdWidths[i] + "×" + ad.AdHeights[i] + ad.Extension;

                var download = GetDownloadParameter(url, imageName, ad.PageNumber, ad);
                downloads.Add(download);
            }
            this._imageDownloader = ImageDownloaderBuilder.GetOne(downloads, DownloadImagesCompleted);
            this._imageDownloader.Start();
            // These are the planned paths, set right after Start and before any file has been
            // written.
            ad.AdNativeUrls = downloads.Select(x => x.FilePath).ToList();
        }


        /// <summary>
        /// 清空账户缓存
        /// </summary>
        public void Clear()
        {
            // Recursively deletes the whole account folder, including all images.
            Directory.Delete(CacheAccountDirectory, true);
        }

        /// <summary>
        /// 清除账户图片缓存
        /// </summary>
        public void ClearImages()
        {
            // Reading CacheImgDirectory here may create the folder just before it is deleted.
            Directory.Delete(CacheImgDirectory, true);
        }

        /// <summary>
        /// 下载广告工具缩略图
        /// </summary>
        public void DownloadThumbnails(AdThumbnail maker)
        {
            var download = GetDownloadParameter(maker);

            this._adThumbnailDownloader = ImageDownloaderBuilder.GetOne(new List<DownloadParameter>() { download }, DownloadDefaultImageCompleted);
            this._adThumbnailDownloader.Start();
        }

        /// <summary>
        /// 获取下载文件的线程参数
        /// </summary>
        /// <param name="maker"></param>
        /// <returns></returns>
        private DownloadParameter GetDownloadParameter(AdThumbnail maker)
        {
            return new DownloadParameter() { FilePath = maker.DefaultNativeURI, Url = maker.DefaultOnlineURL, UserState = maker };
        }

        /// <summary>
        /// 获取下载的参数对象，构建文件名
        /// </summary>
        /// <param name="onlineURL"></param>
        /// <param name="name"></param>
        /// <param name="pageNumber"></param>
        /// <param name="userstate"></param>
        /// <returns></returns>
        private DownloadParameter GetDownloadParameter(string onlineURL, string name, int pageNumber, object userstate)
        {
            var imageName = name;

            string nativeUri = Path.Combine(GetCacheImgDirectory(pageNumber), imageName);
            int i = 0;
            // Uses the same counter-prefix scheme as Build to avoid overwriting an existing file.
            while (File.Exists(nativeUri))
            {
                i++;
                nativeUri = Path.Combine(GetCacheImgDirectory(pageNumber), i + "_" + imageName);
            }

            return new DownloadParameter() { FilePath = nativeUri, Url = onlineURL, UserState = userstate };
        }

        /// <summary>
        /// 下载广告工具缩略图列表完毕
        /// </summary>
        /// <param name="e"></param>
        void DownloadImagesCompleted(AsyncCompletedEventArgs e)
        {

        }

        /// <summary>
        /// 下载广告工具预览图完成
        /// </summary>
        /// <param name="e"></param>
        void DownloadDefaultImageCompleted(AsyncCompletedEventArgs e)
        {

        }
    }
}
