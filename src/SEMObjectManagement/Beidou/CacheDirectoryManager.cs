/*
 * Resolves per-account image cache folders under the ad maker cache path, creating each folder at
 * most once and remembering it for the life of the process. It also defines a download job
 * description and ImageDownloader, which starts one asynchronous download per parameter from the
 * calling thread and holds back while too many are in flight. Completion events update shared
 * counters with Interlocked and pass each result to one callback unless Cancel is set.
 * HasCompleted compares the number of completions with the number of parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// 图片备份文件夹管理
    /// </summary>
    public class CacheDirectoryManager
    {
        /// <summary>
        /// Maps account ID to its cache folder. Entries are only ever added, never removed or
        /// replaced, and it is read and written under syncObj.
        /// </summary>
        private static Dictionary<long, string> s_cacheDirs = new Dictionary<long, string> { };
        private static object syncObj = new object();

        /// <summary>
        /// 取某账户的备份文件夹，无则创建
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static string GetCacheDirectory(SEMAccountBase account)
        {
            string dir = "";
            // The lookup and the Add run under one lock, so no read meets an Add in progress and
            // two threads never both call Add for the same ID, which would throw.
            lock (syncObj)
            {
                // An empty cached value is treated as missing. Once a path is cached, later calls
                // return it without checking that the folder still exists.
                if (!s_cacheDirs.TryGetValue(account.ID, out dir) || string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(FileCacheLocation.BeidouAdMakerPath, account.ID.ToString());
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    s_cacheDirs.Add(account.ID, dir);
                }
            }
            return dir;
        }

        /// <summary>
        /// 获取备份目录
        /// </summary>
        /// <returns></returns>
        public static string GetCacheDirectory()
        {
            return FileCacheLocation.BeidouAdMakerPath;
        }
    
    }

    /// <summary>
    /// One download job: the source URL, the target file path, and a caller value passed along with
    /// the download.
    /// </summary>
    public class DownloadParameter
    {
        public string Url { get; set; }

        public string FilePath { get; set; }

        public object UserState { get; set; }
    }

    public class ImageDownloaderBuilder
    {
        private static ImageDownloader CreateDownloader(List<DownloadParameter> paras, Action<System.ComponentModel.AsyncCompletedEventArgs> completedHandler)
        {
            return new ImageDownloader(paras, completedHandler);
        }


        /// <summary>
        /// Only wraps the constructor; each call returns a new, unstarted downloader.
        /// </summary>
        public static ImageDownloader GetOne(List<DownloadParameter> paras, Action<System.ComponentModel.AsyncCompletedEventArgs> completedHandler)
        {
            ImageDownloader downloader = CreateDownloader(paras, completedHandler);
            return downloader;
        }

        public class ImageDownloader
        {
            /// <summary>
            /// Downloads started but not yet completed: Start increments it and the completion
            /// handler decrements it.
            /// </summary>
            private int _threadCnt;
            /// <summary>
            /// Completion events seen since the last Start, whether or not they carried an error.
            /// </summary>
            private int _downloadCnt;
            /// <summary>
            /// Start waits only while more than 10 are in flight, so an 11th can begin when exactly
            /// 10 are running.
            /// </summary>
            private int _threadMaxCnt = 10;
            private List<DownloadParameter> _paramList;
            private Action<System.ComponentModel.AsyncCompletedEventArgs> _completedAction;
            /// <summary>
            /// Number of parameters taken when the list was set; HasCompleted compares it with
            /// DownloadCount.
            /// </summary>
            private int count;


            /// <summary>
            /// With this constructor, set ParamList and CompletedAction before Start; without a
            /// list, Start does nothing.
            /// </summary>
            public ImageDownloader()
            {
            }

            public ImageDownloader(List<DownloadParameter> paras, Action<System.ComponentModel.AsyncCompletedEventArgs> completedHandler)
            {
                _paramList = paras;
                _completedAction = completedHandler;
                count = _paramList.Count;
            }

            public List<DownloadParameter> ParamList
            {
                set
                {
                    _paramList = value;
                    count = _paramList.Count;
                }
            }

            public Action<System.ComponentModel.AsyncCompletedEventArgs> CompletedAction
            {
                set
                {
                    _completedAction = value;
                }
            }


            private void DownloadImageCompleted(Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
            {
                // The counters change before the Cancel check, so DownloadCount and HasCompleted
                // stay correct after cancelling; only the callback is skipped.
                Interlocked.Decrement(ref _threadCnt);
                Interlocked.Increment(ref _downloadCnt);

                if (this.Cancel)
                {
                    return;
                }

                this.OnCompleted(e);
            }

            private void OnCompleted(System.ComponentModel.AsyncCompletedEventArgs e)
            {
                if (_completedAction != null)
                {
                    _completedAction(e);
                }
            }

            public int DownloadCount
            {
                get
                {
                    return _downloadCnt;
                }
            }

            /// <summary>
            /// True once one completion event has arrived for each parameter.
            /// </summary>
            public bool HasCompleted
            {
                get
                {
                    return count == this.DownloadCount;
                }
            }

            public bool Cancel { get; set; }

         

            /// <summary>
            /// Runs on the calling thread and returns once the last download has been started, not
            /// once it has finished. It sleeps in 20 ms steps while too many are in flight, and
            /// resets both counters, so a second Start counts from zero.
            /// </summary>
            public void Start()
            {
                if (_paramList == null)
                {
                    return;
                }
                _threadCnt = 0;
                _downloadCnt = 0;
                foreach (var param in _paramList)
                {
                    while (_threadCnt > _threadMaxCnt)
                    {
                        System.Threading.Thread.Sleep(20);
                    }

                    using (BeidouWebClient downloader = new BeidouWebClient())
                    {
                        downloader.Timeout = 20;
                        downloader.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(DownloadImageCompleted);
                        downloader.DownloadFileAsyncWithTimeout(new Uri(param.Url), param.FilePath, param.UserState);

                        // Marks this download as in flight; DownloadImageCompleted decrements the
                        // count when the download completes.
                        Interlocked.Increment(ref _threadCnt);
                    }
                }
            }
        }
    }
}
