/*
 * Fetches and caches pages of ad template thumbnails for an account and manages their local image
 * files. The online service is asked for three display pages at a time, and that block is cached
 * under the key "accountID_block", where block is the display page number divided by three and
 * rounded up. GetAdThumbnailList then slices one display page out of the block. SaveAdThumbnail
 * and FillAdImageListAsync write local image paths back into the cached block.
 * RemoveCacheImageFile deletes the image files of blocks that are no longer cached, once for the
 * shared manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Manager;
using GarveRel.Beidou.OnlineService.Util;
using GarveRel.Shared;
using System.IO;
using GarveRel.Beidou;
using System.Threading;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// 广告工具管理类
    /// </summary>
    public class AdMakerManager
    {
        /// <summary>
        /// Holds one entry per account and block, keyed as "accountID_block".
        /// </summary>
        private BeidouAdMakerCache<AdThumbnailSuite> _cache;
        private static AdMakerManager instance;

        private AdMakerManager() { _cache = BeidouAdMakerCache<AdThumbnailSuite>.CreateInstance(); }

        public static AdMakerManager Manager
        {
            get
            {
                if (instance == null)
                {
                    instance = new AdMakerManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// 获取下载文件的线程参数
        /// </summary>
        /// <param name="maker"></param>
        /// <returns></returns>
        public DownloadParameter GetDownloadParameter(AdThumbnail maker)
        {
            // Pairs the preview image's online URL with its local path and carries the thumbnail
            // as user state.
            return new DownloadParameter() { FilePath = maker.DefaultNativeURI, Url = maker.DefaultOnlineURL, UserState = maker };
        }

        /// <summary>
        /// 获取某账户的创意广告图样
        /// </summary>
        /// <param name="account"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageNum"></param>
        /// <param name="refresh">是否强制重新拉取</param>
        /// <returns></returns>
        public AdThumbnailSuite GetAdThumbnailList(SEMAccountBase account, int pageSize, int pageNum, bool refresh)
        {
           AdThumbnailSuite suite= null;

            // Worked example: for pageNum 5, the block is ceil(5/3.0) = 2 and the key is "ID_2";
            // lastpageIndex is 5 % 3 = 2, so one page of the block is skipped. For pageNum 6 the
            // block is also 2 and lastpageIndex is 3.
            int indexpage=(int)Math.Ceiling(pageNum/3.0);
            string key = account.ID.ToString()+"_"+indexpage.ToString();

            int lastpageIndex=pageNum%3==0?3:pageNum%3;
            if (!refresh && _cache.TryGet(key, out suite) && suite != null)
            {
                suite.AdThumbnailList=suite.AdThumbnailList.Skip(pageSize * (lastpageIndex - 1)).Take(pageSize).ToList();
                // An empty slice, such as a page past the end of the cached block, falls through
                // to a fresh fetch.
                if (suite.AdThumbnailList.Count> 0)
                {
                    return suite;
                }
            }

            suite = new AdThumbnailSuite();
            string errorMessage = "";
            // Asks for 3 * pageSize entries for the block, so one request fills three display
            // pages.
            MaterSuiteResultPlus json = BeidouAdMakerOnlineService.GetAdSuite(account, 3 * pageSize, indexpage, out errorMessage);

            suite.ErrorMessage = errorMessage;

            if (json != null)
            {
                suite.Total = json.count;
                var builder = new AdThumbnailBuilder(account);
                foreach (var temp in json.list)
                {
                    // The block index is stored as each thumbnail's page number, so the image
                    // folder names match the cache key suffixes that RemoveCacheImageFile checks.
                    suite.AdThumbnailList.Add(builder.Build(temp, indexpage));
                }

                if (refresh)
                {
                    // On a forced refresh, every cached block of this account is dropped before
                    // the new block is saved, so the other blocks are fetched again later.
                    _cache.ClearAccountCache(account.ID);
                }

                SaveCache(_cache, key, suite);
            }
            else
            {
                // When the fetch fails, cached data is used only on a refresh whose key is cached.
                // Without a refresh, the && stops before TryGet runs, so the result is empty with
                // Total 0.
                var cachesuite = new AdThumbnailSuite();
                if (refresh && !_cache.TryGet(key, out cachesuite))
                {
                    cachesuite = new AdThumbnailSuite();
                }
                suite.AdThumbnailList = cachesuite.AdThumbnailList;
                suite.Total = cachesuite.Total;
            }

            // Both paths end with one display page, and ErrorMessage still reports the service
            // error.
            suite.AdThumbnailList = suite.AdThumbnailList.Skip(pageSize * (lastpageIndex - 1)).Take(pageSize).ToList();

            return suite;
        }

        /// <summary>
        /// 下载创意的全部本地图片并等待完成
        /// </summary>
        /// <param name="account"></param>
        /// <param name="adThumb"></param>
        /// <param name="pagenum"></param>
        public void FillAdImageList(SEMAccountBase account, AdThumbnail adThumb, int pagenum)
        {
            var builder = new AdThumbnailBuilder(account);
            builder.FillNativeUris(adThumb);

            // Blocks the calling thread, polling every 20 ms until the downloader reports
            // completion; the loop has no timeout.
            while (!builder.HasFillNativeUrisCompleted())
            {
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 开始下载创意的全部本地图片并缓存该创意
        /// </summary>
        /// <param name="account"></param>
        /// <param name="adThumb"></param>
        /// <param name="pagenum"></param>
        public void FillAdImageListAsync(SEMAccountBase account, AdThumbnail adThumb, int pagenum)
        {
            var builder = new AdThumbnailBuilder(account);
            builder.FillNativeUris(adThumb);

            // Saves right after the downloads start. FillNativeUris has already set the planned
            // local paths by then, but the files may not exist yet.
            SaveAdThumbnail(account, adThumb, pagenum);
        }

        /// <summary>
        /// 缓存特定的创意
        /// </summary>
        /// <param name="account"></param>
        /// <param name="adThumb"></param>
        /// <param name="pagenum"></param>
        public void SaveAdThumbnail(SEMAccountBase account, AdThumbnail adThumb, int pagenum)
        {
            AdThumbnailSuite suite = new AdThumbnailSuite();

            int indexpage = (int)Math.Ceiling(pagenum / 3.0);
            string key = account.ID.ToString() + "_" + indexpage.ToString();
            // The suite is saved back under the key whether or not a matching thumbnail is found.
            if (_cache.TryGet(key, out suite) && suite != null)
            {
                var cachedThumb=suite.AdThumbnailList.Find(x => x.ID == adThumb.ID);
                if (cachedThumb != null)
                {
                    // Copies the new paths, URLs and name into the cached entry that has the same
                    // ID.
                    adThumb.CopyTo(cachedThumb);
                }
            }

            SaveCache(_cache, key, suite);
        }

        /// <summary>
        /// 保存全部创意
        /// </summary>
        /// <param name="account"></param>
        public void SaveAll(SEMAccountBase account)
        {

            // The account argument is ignored, and the cached data of every account is persisted.
            _cache.PersistAllCacheData();
        }

        private void SaveCache(BeidouAdMakerCache<AdThumbnailSuite> cache, string key, AdThumbnailSuite result)
        {
            try
            {
                // An existing entry is removed before Set. Each save persists the whole cache, and
                // exceptions are only logged, so callers never see a failed save.
                if (cache.ContainsKey(key))
                {
                    cache.Remove(key, true);
                }
                cache.Set(key, result);
                cache.PersistAllCacheData();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }

        const string IMG_DIC = "Image";
        /// <summary>
        /// This is an instance flag on the shared manager, so the cleanup below runs only on the
        /// first call.
        /// </summary>
        private bool IsFirstOpenAdMaker = true;
        public void RemoveCacheImageFile()
        {
            if (!IsFirstOpenAdMaker)
            {
                return;
            }
            IsFirstOpenAdMaker = false;
            try
            {

                var RootImgCacheDir = CacheDirectoryManager.GetCacheDirectory();
                var AccountDirs = Directory.GetDirectories(RootImgCacheDir);

                if (AccountDirs == null || AccountDirs.Length == 0)//没有账户
                {
                    return;
                }

                foreach (var AccountDir in AccountDirs)
                {
                    // The folder name after the last backslash must parse as an integer account
                    // ID; any other folder is skipped.
                    var one = AccountDir.Substring(AccountDir.LastIndexOf('\\') + 1);
                    int acid;
                    if (!int.TryParse(one, out acid))
                    {
                        continue;
                    }

                    // The image folders sit at cacheRoot\accountID\Image\block.
                    var acimgdir = Path.Combine(CacheDirectoryManager.GetCacheDirectory(), Path.Combine(one, IMG_DIC));
                    var AcImgCacheDirs = Directory.GetDirectories(acimgdir);
                    if (AcImgCacheDirs == null || AcImgCacheDirs.Length == 0)//没有缓存目录
                    {
                        continue;
                    }

                    foreach (var tryacimgdir in AcImgCacheDirs)
                    {
                        var two = tryacimgdir.Substring(tryacimgdir.LastIndexOf('\\') + 1);
                        int pagenum;
                        if (!int.TryParse(two, out pagenum))
                        {
                            continue;
                        }

                        // Rebuilds the cache key from the folder names, e.g. "1234_2". If that
                        // block is not cached, its files are deleted but the folder is kept, and a
                        // failed delete is ignored for that folder.
                        string key = one + "_" + two;
                        if (!_cache.ContainsKey(key))//不包括在缓存中
                        {
                            try
                            {
                                //删除图片目录下所有文件
                                var files = Directory.GetFiles(Path.Combine(acimgdir, two));
                                foreach (var tryfile in files)
                                {
                                    File.Delete(tryfile);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // Errors here, such as Directory.GetDirectories throwing because an account has no
                // Image folder, are logged and stop the scan of any remaining accounts.
                ExceptionHandler.LogError(ex);
                return;
            }
        }
    }
}
